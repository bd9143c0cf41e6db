using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The UI root of the scene. Its children are the UI layers, in order (see LayerEnum); every
/// window and every object moved with AddPerfabToLayer goes under one of them.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager instance;

    /// <summary>
    /// The scaler on the UI root; IL_UIManager sets its match from the screen ratio.
    /// </summary>
    public CanvasScaler CanvasScaler;

    void Awake()
    {
        instance = this;
        CanvasScaler = GetComponent<CanvasScaler>();
    }

    /// <summary>
    /// Makes the window of a view under the given layer. No prefabs ship, so the window is a blank
    /// placeholder named exactly after the view; its UIWindow reports Awake and the first show to
    /// the hot code at once.
    /// </summary>
    public void CreateWindow(string viewName, int layer)
    {
        GameObject window = new GameObject(viewName);
        window.placeholder = true;
        window.transform.SetParent(GetLayer(layer), false);
        window.AddComponent<UIWindow>();
    }

    /// <summary>
    /// Moves an object under a layer, keeping its local placement as a freshly added prefab does.
    /// </summary>
    public void AddPerfabToLayer(GameObject go, int layer)
    {
        go.transform.SetParent(GetLayer(layer), false);
    }

    public void AddPerfabToLayer(GameObject go, LayerEnum layer)
    {
        AddPerfabToLayer(go, (int)layer);
    }

    private Transform GetLayer(int layer)
    {
        return transform.GetChild(layer);
    }
}
