/*
 * Shows a wugong's jingjie (0 to 10) with its attributes now and at the next jingjie, plus the
 * cost of the next step. btnOk sends WugongStarUp for the wugong's entity id. The
 * GEWugongJingjieUp event refetches the wugong and redraws the level, the cost and the attributes.
 */
using Protobuf;
using UnityEngine;
using view;
using UnityEngine.UI;

public class WugongJingjiePanel : PanelBase
{
    private Button btnOk;

    private Text levelText;
    private Text costText;
    
    private Text currentAttrText;
    
    private Text targetAttrText;

    private GameObject currentObj;
    
    private GameObject targetObj;

    private PBWugong wugong;
    
    public override void OnStart()
    {
        levelText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/level");
        costText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/cost");
        this.btnOk = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnOk");
        
        currentObj = CommonGameObject.GetChild(rootObj, "bg/attrs/current");
        targetObj = CommonGameObject.GetChild(rootObj, "bg/attrs/target");
        
        currentAttrText = CommonGameObject.GetChildComponent<Text>(currentObj, "effect");
        targetAttrText = CommonGameObject.GetChildComponent<Text>(targetObj, "effect");
        AddBackButtonClick();

        AddButtonClick(btnOk, OnJingjieLevelUpClick);
    }
    
    void OnJingjieLevelUpClick(GameObject go)
    {
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.WugongStarUp, PBUtil.Long(wugong.EntityId));
    }

    public override void OnShow()
    {
        // Unlike the zhaoshi panel, this panel receives the PBWugong object itself in args[0].
        wugong = (PBWugong) args[0];
        UpdateAttribute();
        UpdateLevelAndCost();
        
        RegisterEvent(GameEventID.GEWugongJingjieUp, OnWugongJingjieUp);
    }

    private void OnWugongJingjieUp(ClientEvent e)
    {
        // Refetches by entity id so Jingjie reflects the completed step.
        wugong = Singleton<PlayerManager>.Instance.GetWugongByEntityId(wugong.EntityId);
        UpdateLevelAndCost();

        UpdateAttribute();
    }


    void UpdateAttribute()
    {
        // Attributes and weili are computed from config id, level and jingjie, so the target
        // column differs only by jingjie + 1.
        var current = GameUtil.GetWugongAttrs(wugong.ConfId , wugong.Level , wugong.Jingjie);
        currentAttrText.text =
            string.Format("威力：{0}\n{1}",
                GameUtil.GetWugongWeiLi(wugong.ConfId, wugong.Level, wugong.Jingjie),
                GameUtil.GetAttrDescNotInline(current));
        
        currentAttrText.text =
            string.Format("威力：{0}\n{1}",
                GameUtil.GetWugongWeiLi(wugong.ConfId, wugong.Level, wugong.Jingjie),
                GameUtil.GetAttrDescNotInline(current));
        // At jingjie 10 there is no next step, so the target column is hidden.
        if (wugong.Jingjie == 10)
        {
            targetObj.SetActive(false);
        }
        else
        {
            targetObj.SetActive(true);
            var target = GameUtil.GetWugongAttrs(wugong.ConfId, wugong.Level, wugong.Jingjie + 1);
            targetAttrText.text =
                string.Format("威力：{0}\n{1}",
                    GameUtil.GetWugongWeiLi(wugong.ConfId, wugong.Level, wugong.Jingjie + 1),
                    GameUtil.GetAttrDescNotInline(target));
        }
    }

    void UpdateLevelAndCost()
    {
        var levelStr = string.Format("等级：{0} / 10", wugong.Jingjie);
        levelText.text = levelStr;
        // At jingjie 10 the cost reads "已满级" and the button is disabled.
        if (wugong.Jingjie == 10)
        {
            costText.text = "已满级";
            btnOk.interactable = false;
        }
        else
        {
            var wugongConf = Singleton<WugongProvider>.Instance.GetConfById(wugong.ConfId);
            var costconf = Singleton<WugongJJCostProvider>.Instance.GetConfById(wugongConf.jj_cost);
            // The entry at the current jingjie prices the next step; for example, jingjie 3 reads
            // cost[3]. cost and cost_coin therefore need indices 0–9.
            var cost = costconf.cost[wugong.Jingjie];
            
            // The cost item id is derived as the wugong config id plus 20000.
            int costimpId = wugongConf.id + 20000;
            
            var impconf = Singleton<ItemProvider>.Instance.GetConfById(costimpId);
            var have = Singleton<PlayerManager>.Instance.GetItemCountById(costimpId);
            // Button state depends only on the item count; the copper line below is colored but
            // does not disable the button.
            if (have < cost)
            {
                this.btnOk.interactable = false;
            }
            else
            {
                this.btnOk.interactable = true;
            }

            string coststr = "";
            if (have >= cost)
            {
                // Shown as item name, then required/owned, green when enough is owned.
                coststr += string.Format("{0}: <color=green>{1}/{2}</color>\n", impconf.name, cost, have);
            }
            else
            {
                coststr += string.Format("{0}: <color=red>{1}/{2}</color>\n", impconf.name, cost, have);
            }
            var cost2 = costconf.cost_coin[wugong.Jingjie];
            if (Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN) >= cost2)
            {
                coststr += string.Format("铜币：<color=green>{0}/{1}</color>", GameUtil.TranslateItemCount( cost2 ) , Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN));
            }
            else
            {
                coststr += string.Format("铜币：<color=red>{0}/{1}</color>", GameUtil.TranslateItemCount( cost2 ) , Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN));
            }

            costText.text = coststr;
        }
    }
}
