/*
 * Shows the player's VIP level with a progress bar, plus a list of the perks for a VIP level that
 * can be browsed with next and previous buttons. OnStart finds the child objects and wires up the
 * buttons. OnShow sets the browsed level to the player's real level and then fills both parts.
 * currentLevel is shared between the click handlers and the list builder. vipObjs holds the rows
 * made for the list, so each rebuild can remove the old ones first.
 */
using Protobuf;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;

public class VipPanel : PanelBase
{
    /// <summary>
    /// Parent for the perk rows; prefab is its own "Text" child, used as the template for each row.
    /// </summary>
    private GameObject content;
    private GameObject prefab;
    private GameObject vipObj;
    private Button btnNext;
    private Button btnPre;
    /// <summary>
    /// Rows made by the last rebuild; they are destroyed at the start of the next one so pages do
    /// not stack up.
    /// </summary>
    private List<GameObject> vipObjs = new List<GameObject>();
    /// <summary>
    /// Level being browsed, held within 0 to 16 by the click handlers; it can differ from the
    /// player's real level.
    /// </summary>
    private int currentLevel;

    public override void OnStart()
    {
        content = CommonGameObject.GetChild(rootObj, "bg/list1/Viewport/Content");
        prefab = CommonGameObject.GetChild(content, "Text");
        vipObj = CommonGameObject.GetChild(rootObj, "bg/vip");
        btnNext = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnNext");
        btnPre = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnPre");
        AddButtonClick(btnNext, OnNextClick);
        AddButtonClick(btnPre, OnPreClick);
        AddBackButtonClick();
    }

    public override void OnShow()
    {
        // Each time the panel opens, browsing starts again at the player's own level.
        currentLevel = Singleton<VipManager>.Instance.VipInfo.VipLevel;
        UpdateVipInfo();
        UpdateVipPrivilegeInfo();
    }

    private void OnNextClick(GameObject go)
    {
        // 16 is the top of the browse range, the same bound that hides btnNext below; at 16 a
        // click does nothing.
        if (currentLevel >= 16)
        {
            return;
        }
        currentLevel++;
        UpdateVipPrivilegeInfo();
    }

    private void OnPreClick(GameObject go)
    {
        if (currentLevel <= 0)
        {
            return;
        }
        currentLevel--;
        UpdateVipPrivilegeInfo();
    }

    private void UpdateVipPrivilegeInfo()
    {
        // Clearing comes before the config lookup, so a level with no config leaves an empty list.
        GameUtil.DestroyObjs(vipObjs);
        VipCfg vipConf = Singleton<VipProvider>.Instance.GetConfById(currentLevel);
        // With no config the method returns before the button visibility block, so the buttons
        // keep their last state.
        if (vipConf == null)
        {
            return;
        }
        // Heading row naming the browsed level, added before any perk rows.
        AddPrivilegeInfo($"<size=25><b>【VIP<color=#009600>{currentLevel}级</color>拥有的特权：】</b></size>");
        // Perks with a count of 0 are left out, so lower tiers show shorter lists; a boss_times of
        // 0 means no limit and is listed as such.
        if (vipConf.fast_times > 0)
        {
            AddPrivilegeInfo($"快速战斗<color=#009600>{vipConf.fast_times}</color>次");
        }
        if (vipConf.buy_coin > 0)
        {
            AddPrivilegeInfo($"可购买铜币<color=#009600>{vipConf.buy_coin}</color>次");
        }
        if (vipConf.buy_xuexi > 0)
        {
            AddPrivilegeInfo($"可购买学习点<color=#009600>{vipConf.buy_xuexi}</color>次");
        }
        if (vipConf.daily_buy > 0)
        {
            AddPrivilegeInfo($"日常副本可购买<color=#009600>{vipConf.daily_buy}</color>次");
        }
        if (vipConf.wg_daily_buy > 0)
        {
            AddPrivilegeInfo($"武功副本可购买<color=#009600>{vipConf.wg_daily_buy}</color>次");
        }
        if (vipConf.husong_buy > 0)
        {
            AddPrivilegeInfo($"押镖护送可购买<color=#009600>{vipConf.husong_buy}</color>次");
        }
        if (vipConf.boss_times > 0)
        {
            AddPrivilegeInfo($"BOSS挑战可购买<color=#009600>{vipConf.boss_times}</color>次");
        }
        else
        {
            AddPrivilegeInfo("BOSS挑战<color=#009600>不限</color>次数");
        }
        if (vipConf.arena_times > 0)
        {
            AddPrivilegeInfo($"江湖录可购买<color=#009600>{vipConf.arena_times}</color>次挑战次数");
        }
        if (vipConf.menpai_pk > 0)
        {
            AddPrivilegeInfo($"门派比武购买<color=#009600>{vipConf.menpai_pk}</color>次");
        }
        if (vipConf.tower_reset > 0)
        {
            AddPrivilegeInfo($"巅峰可重置<color=#009600>{vipConf.tower_reset}</color>次");
        }
        // Each button is hidden at its end of the range, so at level 0 only next shows and at 16
        // only previous shows.
        if (currentLevel <= 0)
        {
            btnPre.gameObject.SetActive(false);
        }
        else
        {
            btnPre.gameObject.SetActive(true);
        }
        if (currentLevel >= 16)
        {
            btnNext.gameObject.SetActive(false);
        }
        else
        {
            btnNext.gameObject.SetActive(true);
        }
    }

    private void AddPrivilegeInfo(string privilegeStr)
    {
        // The callback fills in the row's text and records the row in vipObjs, so the next rebuild
        // removes it.
        GameUtil.CreateAndInitItem(content, prefab, (o) =>
        {
            o.GetComponent<Text>().text = privilegeStr;
            vipObjs.Add(o);
        });
    }

    /// <summary>
    /// 更新当前VIP信息
    /// </summary>
    private void UpdateVipInfo()
    {
        Text levelText = CommonGameObject.GetChildComponent<Text>(vipObj, "level");
        Text progressText = CommonGameObject.GetChildComponent<Text>(vipObj, "Text");
        Slider slider = vipObj.GetComponent<Slider>();
        PBVipInfo info = Singleton<VipManager>.Instance.VipInfo;
        // Uses the player's real level, not currentLevel, so browsing never changes the progress
        // bar.
        VipCfg conf = Singleton<VipProvider>.Instance.GetConfById(info.VipLevel);
        // An up_exp of 0 marks the top level and also keeps the division below from dividing by
        // zero.
        if (conf.up_exp == 0)
        {
            //已经是最高级
            slider.value = 1;
            progressText.text = "已满";
        }
        else
        {
            // Multiplying by 1.0f makes this a floating-point ratio, e.g. VipExp 300 and up_exp
            // 1000 give 0.3 and the label "300/1000".
            slider.value = 1.0f * info.VipExp / conf.up_exp;
            progressText.text = $"{info.VipExp}/{conf.up_exp}";
        }
        levelText.text = $"Vip.{info.VipLevel}";
    }
}
