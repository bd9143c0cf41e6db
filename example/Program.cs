using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The player: builds what the game's scene holds, starts the game, runs its frames at 30 a second
/// and plays the touches read from standard input, one a line:
/// click PATH, input PATH TEXT, drag PATH X Y, wait SECONDS, screen, quit.
/// PATH starts with the window's name; the rest is a Transform.Find path inside it. A name may end in #N to
/// take the Nth of the children with that name (list items cloned from one template share it).
/// </summary>
public static class Program
{
    private const float FrameTime = 1 / 30f;

    private static Transform uiRoot;
    private static System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

    public static void Main()
    {
        GameObject ui = new GameObject("UIRoot");
        ui.AddComponent<CanvasScaler>();
        foreach (string layer in new[] { "BackgroundLayer", "PanelLayer", "TopPanel" })
        {
            new GameObject(layer).transform.SetParent(ui.transform, false);
        }
        ui.AddComponent<UIManager>();
        uiRoot = ui.transform;
        new GameObject("AssetManager").AddComponent<AssetManager>();
        new GameObject("AudioManager").AddComponent<AudioManager>();
        new GameObject("NetworkManager").AddComponent<NetworkManager>();
        new GameObject("CorountineCaller").AddComponent<CorountineCaller>();
        new GameObject("ActionBridge").AddComponent<ActionBridge>();

        HotFacade.Main();
        Frames(3);

        BlockingCollection<string> lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string read;
            while ((read = Console.ReadLine()) != null)
            {
                lines.Add(read);
            }
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        while (!lines.IsCompleted)
        {
            string line;
            if (!lines.TryTake(out line))
            {
                Frame();
                continue;
            }
            Console.WriteLine("> " + line);
            if (line.Trim() == "quit")
            {
                break;
            }
            try
            {
                Play(line.Trim().Split(' ', 3));
            }
            catch (Exception e)
            {
                Console.WriteLine("! " + e.Message);
                Debug.LogError(e.ToString());
            }
            Frames(3);
        }
    }

    private static void Play(string[] words)
    {
        switch (words[0])
        {
            case "click":
                Interactable(Usable(words[1]).GetComponent<Button>(), words[1]).onClick.Invoke();
                break;
            case "input":
                InputField field = Interactable(Usable(words[1]).GetComponent<InputField>(), words[1]);
                field.text = words.Length > 2 ? words[2] : "";
                field.onEndEdit.Invoke(field.text);
                break;
            case "drag":
                string[] point = words[2].Split(' ');
                PointerEventData data = new PointerEventData(EventSystem.current);
                data.position = new Vector2(float.Parse(point[0], CultureInfo.InvariantCulture), float.Parse(point[1], CultureInfo.InvariantCulture));
                Usable(words[1]).GetComponent<UGUIForDrag>().OnEndDrag(data);
                break;
            case "wait":
                Frames((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime));
                break;
            case "screen":
                for (int i = 0; i < uiRoot.childCount; i++)
                {
                    Transform layer = uiRoot.GetChild(i);
                    for (int j = 0; j < layer.childCount; j++)
                    {
                        Print(layer.GetChild(j), layer.GetChild(j).name);
                    }
                }
                break;
            default:
                throw new Exception("unknown command " + words[0]);
        }
    }

    /// <summary>
    /// The object at PATH, if it is active in the hierarchy; it is looked up without making the
    /// blank children a placeholder's Find would make.
    /// </summary>
    private static GameObject Usable(string path)
    {
        string[] names = path.Split('/');
        Transform found = null;
        for (int i = 0; i < uiRoot.childCount && found == null; i++)
        {
            found = Child(uiRoot.GetChild(i), names[0]);
        }
        for (int i = 1; i < names.Length && found != null; i++)
        {
            found = Child(found, names[i]);
        }
        if (found == null)
        {
            throw new Exception(path + " not found");
        }
        if (!found.gameObject.activeInHierarchy)
        {
            throw new Exception(path + " is not active");
        }
        return found.gameObject;
    }

    private static T Interactable<T>(T selectable, string path) where T : Selectable
    {
        if (!selectable.interactable)
        {
            throw new Exception(path + " is not interactable");
        }
        return selectable;
    }

    private static Transform Child(Transform parent, string name)
    {
        int hash = name.LastIndexOf('#');
        int nth = hash < 0 ? 1 : int.Parse(name.Substring(hash + 1), CultureInfo.InvariantCulture);
        name = hash < 0 ? name : name.Substring(0, hash);
        for (int i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i).name == name && --nth == 0)
            {
                return parent.GetChild(i);
            }
        }
        return null;
    }

    /// <summary>
    /// One line for the object and each active object under it, with the text it shows.
    /// </summary>
    private static void Print(Transform t, string path)
    {
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        Text text;
        InputField field;
        string shown = t.TryGetComponent(out field) ? field.text : t.TryGetComponent(out text) ? text.text : null;
        Console.WriteLine(string.IsNullOrEmpty(shown) ? path : path + " \"" + shown.Replace("\r", "").Replace("\n", "\\n") + "\"");
        for (int i = 0; i < t.childCount; i++)
        {
            Print(t.GetChild(i), path + "/" + t.GetChild(i).name);
        }
    }

    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Frame();
        }
    }

    /// <summary>
    /// One frame, then sleep for the rest of its 1/30 s.
    /// </summary>
    private static void Frame()
    {
        long start = clock.ElapsedMilliseconds;
        try
        {
            EngineLoop.Tick(FrameTime);
            HotFacade.Update();
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
        int rest = (int)(FrameTime * 1000 - (clock.ElapsedMilliseconds - start));
        if (rest > 0)
        {
            Thread.Sleep(rest);
        }
    }
}
