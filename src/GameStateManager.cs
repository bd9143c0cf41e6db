using System;
using System.Collections.Generic;
using System.Reflection;
using view;

/// <summary>
/// Holds the current game state and opens the screens that belong to it. It also runs the keyed
/// updates once a second: PlayerManager counts server seconds and the ping goes out every tenth
/// tick, so panels that register an update get the same one-second beat.
/// </summary>
public class GameStateManager : Singleton<GameStateManager>
{
    /// <summary>
    /// EMaxType until the first SetActiveState, so nothing counts as the main game before login.
    /// </summary>
    private GameStateType currentState = GameStateType.EMaxType;
    private Dictionary<string, Action> updateMap = new Dictionary<string, Action>();
    private float passTime;

    /// <summary>
    /// Screens that outlive a return to the login state: the background and the tools layer that
    /// HotFacade.Main opens once.
    /// </summary>
    private List<string> keepViews = new List<string>() { GameSetting.NameUIBackground, GameSetting.NameUITools };

    /// <summary>
    /// The login screen and the popups it opens; they are closed when the game leaves login.
    /// </summary>
    private List<string> loginViews = new List<string>() { GameSetting.NameUILogin, GameSetting.NameUIServer,
        GameSetting.NameUINotice, GameSetting.NameUIAccounts, GameSetting.NameUIRegister, GameSetting.NameUILoading };

    public GameStateType GetCurrentStateType()
    {
        return currentState;
    }

    /// <summary>
    /// Setting the state again, for example ELogin after a disconnect, runs its entry again.
    /// </summary>
    public void SetActiveState(GameStateType type)
    {
        currentState = type;
        IL_UIManager ui = Singleton<IL_UIManager>.Instance;
        switch (type)
        {
            case GameStateType.ELogin:
                // Coming back from the game closes every screen except the kept ones; the six
                // bottom-tab screens are only hidden by ShowView, and reopen on the next login.
                foreach (FieldInfo field in typeof(GameSetting).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    string name = field.GetValue(null) as string;
                    if (name != null && !keepViews.Contains(name))
                    {
                        ui.ShowView(name, false);
                    }
                }
                ui.ShowView(GameSetting.NameUILogin, true);
                break;
            case GameStateType.EChrCreate:
                CloseViews(loginViews);
                ui.ShowView(GameSetting.NameUICreateChar, true);
                break;
            case GameStateType.EMainGame:
                CloseViews(loginViews);
                ui.ShowView(GameSetting.NameUICreateChar, false);
                // The bottom bar opens the main tab itself when it is shown.
                ui.ShowView(GameSetting.NameUIMainBottom, true);
                ui.ShowView(GameSetting.NameUIMainTop, true);
                break;
        }
    }

    private void CloseViews(List<string> names)
    {
        foreach (string name in names)
        {
            Singleton<IL_UIManager>.Instance.ShowView(name, false);
        }
    }

    /// <summary>
    /// A second registration under the same key replaces the first.
    /// </summary>
    public void RegisterUpdate(string key, Action action)
    {
        updateMap[key] = action;
    }

    public void RemoveUpdate(string key)
    {
        updateMap.Remove(key);
    }

    /// <summary>
    /// Drops the updates not registered by a loaded panel (panels use their root name as the key),
    /// which stops the player timers and the ping after logout or a disconnect.
    /// </summary>
    public void RemoveAllNoPanelUpdate()
    {
        foreach (string key in new List<string>(updateMap.Keys))
        {
            if (Singleton<IL_UIManager>.Instance.GetPanelByName(key) == null)
            {
                updateMap.Remove(key);
            }
        }
    }

    /// <summary>
    /// Adds up the frame times and runs every registered update once per whole second passed. An
    /// update may register or remove updates while it runs; a removed one is not called again.
    /// </summary>
    public void OnUpdate(float deltaTime)
    {
        passTime += deltaTime;
        while (passTime >= 1f)
        {
            passTime -= 1f;
            foreach (string key in new List<string>(updateMap.Keys))
            {
                Action action;
                if (updateMap.TryGetValue(key, out action))
                {
                    action();
                }
            }
        }
    }
}
