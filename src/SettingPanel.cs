/*
 * Runs the settings view. It shows the player id, toggles music and sound flags stored in
 * PlayerPrefs, and opens the notice, register and GM views, closing itself each time. The GM
 * button appears only in plat state 0 or for admins, and the bind button only when AccountType is
 * 1. Switching account returns the game state to login. Each toggle writes PlayerPrefs, updates
 * AudioManager, then refreshes the labels from the stored values.
 */
using UnityEngine;
using UnityEngine.UI;
using view;

public class SettingPanel : PanelBase
{
    private GameObject btnNotice;
    private GameObject btnVoice;
    private GameObject btnSound;
    private GameObject btnAccount;
    private GameObject btnBind;
    private GameObject btnQQ;
    private GameObject btnGm;
    private Text playerIdText;

    public override void OnStart()
    {
        btnNotice = CommonGameObject.GetChild(rootObj, "content/list/Viewport/Content/btnNotice");
        btnVoice = CommonGameObject.GetChild(rootObj, "content/list/Viewport/Content/btnVoice");
        btnSound = CommonGameObject.GetChild(rootObj, "content/list/Viewport/Content/btnSound");
        btnAccount = CommonGameObject.GetChild(rootObj, "content/list/Viewport/Content/btnAccount");
        btnBind = CommonGameObject.GetChild(rootObj, "content/list/Viewport/Content/btnBind");
        btnQQ = CommonGameObject.GetChild(rootObj, "content/list/Viewport/Content/btnQQ");
        btnGm = CommonGameObject.GetChild(rootObj, "content/list/Viewport/Content/btnGm");
        playerIdText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/playerId");
        AddButtonClick(btnNotice, o => {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUINotice, true, null, null);
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUISetting, false, null, null);
        });
        AddButtonClick(btnAccount, ChangeAccountClick);
        AddButtonClick(btnVoice, ChangeVoiceClick);
        AddButtonClick(btnSound, ChangeSoundClick);
        AddButtonClick(btnQQ, JoinQQ);
        AddButtonClick(btnBind, o => {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIRegister, true, null, null);
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUISetting, false, null, null);
        });
        AddButtonClick(btnGm, o => {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIGm, true, null, null);
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUISetting, false, null, null);
        });
        AddBackButtonClick();
    }

    public override void OnShow()
    {
        playerIdText.text = string.Format("玩家ID：{0}", Singleton<PlayerManager>.Instance.GetPlayerId());
        // GM is shown when plat state is 0 or the player is an admin.
        if (Util.GetPlatState() == 0 || Singleton<PlayerManager>.Instance.GetIsAdmin())
        {
            btnGm.SetActive(true);
        }
        else
        {
            btnGm.SetActive(false);
        }
        // Bind is offered only when AccountType equals 1.
        btnBind.SetActive(Singleton<PlayerManager>.Instance.AccountType == 1);
        UpdateTextInfo();
    }

    private void UpdateTextInfo()
    {
        Text voiceText = CommonGameObject.GetChildComponent<Text>(btnVoice, "Text");
        Text soundText = CommonGameObject.GetChildComponent<Text>(btnSound, "Text");
        // A stored 0 means on and 1 means off; an unset key reads as 0, so both start as on.
        if (PlayerPrefs.GetInt("voice") == 0)
        {
            voiceText.text = "背景音乐：开";
        }
        else
        {
            voiceText.text = "背景音乐：关";
        }
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            soundText.text = "音效：开";
        }
        else
        {
            soundText.text = "音效：关";
        }
    }

    private void ChangeAccountClick(GameObject go)
    {
        // Moves to the login state and drops non-panel updates before hiding this view.
        Singleton<GameStateManager>.Instance.SetActiveState(GameStateType.ELogin);
        Singleton<GameStateManager>.GetInstance().RemoveAllNoPanelUpdate();
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUISetting, false, null, null);
    }

    private void ChangeVoiceClick(GameObject go)
    {
        // Flips the stored flag and sets AudioManager to match, so a stored 1 becomes 0 and
        // enables music.
        int off = PlayerPrefs.GetInt("voice");
        if (off == 1)
        {
            off = 0;
            AudioManager.instance.enableAudio = true;
        }
        else
        {
            off = 1;
            AudioManager.instance.enableAudio = false;
        }
        PlayerPrefs.SetInt("voice", off);
        UpdateTextInfo();
    }

    private void ChangeSoundClick(GameObject go)
    {
        int off = PlayerPrefs.GetInt("sound");
        if (off == 1)
        {
            off = 0;
            AudioManager.instance.enableSound = true;
        }
        else
        {
            off = 1;
            AudioManager.instance.enableSound = false;
        }
        PlayerPrefs.SetInt("sound", off);
        UpdateTextInfo();
    }

    private void JoinQQ(GameObject go)
    {
        // Plat state 1 opens one URL scheme and any other state opens another, both through
        // Application.OpenURL.
        if (Util.GetPlatState() == 1)
        {
            Application.OpenURL("mqqopensdkapi://bizAgent/qm/qr?url=http%3A%2F%2Fqm.qq.com%2Fcgi-bin%2Fqm%2Fqr%3Ffrom%3Dapp%26p%3Dandroid%26jump_from%3Dwebapi%26k%3DGROUP_KEY");
        }
        else
        {
            Application.OpenURL("mqqapi://card/show_pslcard?src_type=internal&version=1&uin=GROUP_NUMBER&key=GROUP_KEY&card_type=group&source=external&jump_from=webapi");
        }
    }
}
