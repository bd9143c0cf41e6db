/*
 * Shows a read-only view of the player's equipped wugong slots, with a title built from `args[0]`.
 * OnStart binds nine slot objects: six formation slots and then three "zhen" slots. OnShow walks
 * the entity ids returned by PlayerManager.GetUserWugongs and fills slot i from entry i.
 */
using UnityEngine;
using view;
using UnityEngine.UI;

public class WgFormationDetailPanel : PanelBase
{
    
    private Text titleText;
    /// <summary>
    /// Indices 0–5 are the formation slots and 6–8 the "zhen" slots. This order must match the
    /// array returned by GetUserWugongs.
    /// </summary>
    private GameObject[] itemsList = new GameObject[9];
    
    public override void OnStart()
    {
        titleText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/title/name");
        
        for (int i = 0; i < 6; i++)
        {
            itemsList[i] = CommonGameObject.GetChild(rootObj , "bg/formation/item" + (i+1));
            
        }
        for (int i = 0; i < 3; i++)
        {
            itemsList[i+6] = CommonGameObject.GetChild(rootObj , "bg/zhen/item" + (i+1));
        }
        
        AddBackButtonClick();
    }

    public override void OnShow()
    {
        titleText.text = "武学组合" + args[0];

        var weizhis = Singleton<PlayerManager>.Instance.GetUserWugongs();
        // Each entry i writes into itemsList[i], so the returned array must hold no more than nine
        // entries.
        for (int i = 0; i < weizhis.Length; i++)
        {
            var weizhi = weizhis[i];
            var name = CommonGameObject.GetChildComponent<Text>(itemsList[i], "name");
            var level = CommonGameObject.GetChildComponent<Text>(itemsList[i], "level");
            var wugong = Singleton<PlayerManager>.Instance.GetWugongByEntityId(weizhi);
            // The level is cleared first so an empty slot shows no stale level text.
            level.text = "";
            if (wugong == null)
            {
                // An empty slot shows the 1-based slot number from StringConst.numInfo.
                name.text = StringConst.numInfo[i + 1];
            }
            else
            {
                var conf = Singleton<WugongProvider>.Instance.GetConfById(wugong.ConfId);
                name.text = conf.name;
                // The name is colored by the config's quality through StringConst.colorInfo.
                name.color = StringConst.colorInfo[conf.quality];
                level.text = "LV." + wugong.Level;
            }
        }
    }
}
