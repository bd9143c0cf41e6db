/*
 * Shows one equipment entity passed in args[0] and offers actions on it. Each OnShow fills the
 * name, description, price and slot text, builds the base and extra attribute rows, and rebuilds
 * the action buttons. The button set depends on whether the entity id is among the player's worn
 * equipment. Each action either sends a request with the entity id and closes this panel, or opens
 * the operation, select or prompt view. Those views either close this panel or send the request
 * from a callback.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using view;

public class EquipDetailPanel : PanelBase
{
    /// <summary>
    /// The equipment being shown, set in OnShow; every handler reads its ids and Level.
    /// </summary>
    Protobuf.PBEquip entity;

    Text nameText;
    Text descText;
    Text priceText;
    Text posText;

    GameObject btnContent;
    GameObject btnPrefab;

    GameObject baseContent;
    GameObject basePrefab;
    
    GameObject extContent;
    GameObject extPrefab;

    public override void OnStart()
    {
        btnContent = CommonGameObject.GetChild(rootObj, "bg/btns");
        btnPrefab = CommonGameObject.GetChild(btnContent, "btn");

        baseContent = CommonGameObject.GetChild(rootObj, "bg/baseAttr/attrs");
        basePrefab = CommonGameObject.GetChild(baseContent, "Text");
        
        extContent = CommonGameObject.GetChild(rootObj, "bg/extAttr/attrs");
        extPrefab = CommonGameObject.GetChild(baseContent, "Text");

        
        nameText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/name");
        descText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/desc");
        priceText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/price");
        posText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/pos");

        AddBackButtonClick();
    }
    
    public override void OnShow()
    {
        entity = (Protobuf.PBEquip)args[0];

        UpdateButtonFunctions();
        UpdateBaseAttr();
        UpdateExtAttr();
    }

    void UpdateExtAttr()
    {
        // Removes rows from a previous showing before adding one row per extra attribute.
        destoryAllPerfabItems("attrItem");

        foreach (var item in entity.ExtAttr)
        {
            GameUtil.InitPrefabItem(extContent, getListItemPerfab("attrItem", extPrefab), (o) => {
                o.GetComponent<Text>().text = GameUtil.getAttrDesc(item.Key, (int)item.Value, false, false);
            });
        }
    }
    
    void UpdateBaseAttr()
    {
        // 100 + Lv*10 / 100

        EquipCfg conf = Singleton<EquipProvider>.Instance.GetConfById(entity.EquipId);

        // Without an equipment config, the whole base section, including name, price and slot
        // text, keeps its previous content.
        if (conf == null)
            return;

        ItemCfg ic = Singleton<ItemProvider>.Instance.GetConfById(entity.EquipId);

        nameText.text = ic.name;
        if (ic.quality == 1)
        {
            nameText.color = Color.black;
        }
        else
        {
            // Quality 1 uses black; any other quality indexes the colorInfo table.
            nameText.color = StringConst.colorInfo[ic.quality];
        }

        descText.text = ic.desc;
        // The label combines the name of item config 101 with sell_coin.
        priceText.text = string.Format("售价：{0}x{1}", Singleton<ItemProvider>.Instance.GetConfById(101).name, ic.sell_coin);
        // conf.level and conf.pos index the numeral and slot-name tables directly.
        posText.text = StringConst.numInfo[conf.level] + "阶" + StringConst.equipName[(int)conf.pos];
        
        destoryAllPerfabItems("baseItem");
        Singleton<EquipStrenAttrProvider>.Instance.GetBaseAttrByConf(conf).ForEach(e => {
            GameUtil.InitPrefabItem(baseContent, getListItemPerfab("baseItem", basePrefab), (o) => {
                // Scales the base value by 10% per level: value 50 at level 3 gives 50 * 130 / 100
                // = 65.
                o.GetComponent<Text>().text = GameUtil.getAttrDesc((int)e.key, e.value * (100 + entity.Level * 10) / 100);
            });
        });
    }

    void OnChangeEquipClick(GameObject o)
    {
        EquipCfg conf = Singleton<EquipProvider>.Instance.GetConfById(entity.EquipId);

        if (conf == null)
            return;

        // Runs when the select view returns a chosen entity id: it wears that entity and closes
        // this panel.
        Action<long> callback = (data) => {
            IL_NetManager.Instance.SendMessage2Server(RequestCode.WearEquip, PBUtil.Long(data));
            IL_UIManager.Instance.ShowView(GameSetting.NameUIEquipDetail, false);
        };

        // conf.pos is one above the slot index the select view takes, so pos 1 opens slot 0.
        IL_UIManager.GetInstance().ShowView(GameSetting.NameUIEquipSelect, true, new object[] { (int)conf.pos - 1, callback });
    }

    void OnStrongEquipClick(GameObject o)
    {
        // The first argument sets the operation view's mode: 0 here, 1 from OnExtendEquipClick and
        // 2 from OnRonglianEquipClick.
        IL_UIManager.Instance.ShowView(GameSetting.NameUIEquipOperation, true, new object[] { 0, entity });
        IL_UIManager.Instance.ShowView(GameSetting.NameUIEquipDetail, false);
    }

    void OnRonglianEquipClick(GameObject o)
    {
        IL_UIManager.Instance.ShowView(GameSetting.NameUIEquipOperation, true, new object[] { 2, entity });
        IL_UIManager.Instance.ShowView(GameSetting.NameUIEquipDetail, false);
    }

    void OnExtendEquipClick(GameObject o)
    {
        IL_UIManager.Instance.ShowView(GameSetting.NameUIEquipOperation, true, new object[] { 1, entity });
        IL_UIManager.Instance.ShowView(GameSetting.NameUIEquipDetail, false);
    }

    void OnUnEquipEquipClick(GameObject o)
    {
        IL_NetManager.Instance.SendMessage2Server(RequestCode.UnWearEquip, PBUtil.Long(entity.EntityId));
        IL_UIManager.Instance.ShowView(GameSetting.NameUIEquipDetail, false);
    }

    void OnSellEquipClick(GameObject o)
    {
        // Above level 1, a confirmation prompt opens and the sell request is sent only if its
        // callback receives true. At level 1 or below the item sells at once.
        if(entity.Level > 1)
        {
            Action<bool> f = (sure) => {
                if (!sure)
                    return;
                IL_NetManager.Instance.SendMessage2Server(RequestCode.SellEquip, PBUtil.Long(entity.EntityId));
                IL_UIManager.Instance.ShowView(GameSetting.NameUIEquipDetail, false);
            };
            IL_UIManager.Instance.ShowView(GameSetting.NameUIPrompt, true, new object[] { "出售装备", "该装备有强化等级是否继续出售?", false, f });
        }
        else
        {
            IL_NetManager.Instance.SendMessage2Server(RequestCode.SellEquip, PBUtil.Long(entity.EntityId));
            IL_UIManager.Instance.ShowView(GameSetting.NameUIEquipDetail, false);
        }
    }

    void OnEquipClick(GameObject go)
    {
        IL_NetManager.Instance.SendMessage2Server(RequestCode.WearEquip, PBUtil.Long(entity.EntityId));
        IL_UIManager.Instance.ShowView(GameSetting.NameUIEquipDetail, false);
    }

    void UpdateButtonFunctions()
    {
        // Clears earlier buttons; the new buttons appear in the order of the AddFuncButton calls.
        destoryAllPerfabItems("btnItem");

        if (Singleton<PlayerManager>.Instance.GetWearEquips().Contains(entity.EntityId))
        {
            // The change button is added first because the hot tips registration below takes
            // getListItems("btnItem")[0] as its target.
            AddFuncButton("更换", OnChangeEquipClick);

            EquipCfg conf = Singleton<EquipProvider>.Instance.GetConfById(entity.EquipId);

            ClientEvent hotTipsEvent = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips);
            hotTipsEvent.AddParameter(this);
            hotTipsEvent.AddParameter(getListItems("btnItem")[0]);
            hotTipsEvent.AddParameter(StringKey.FORMATION_EQUIP_ONE_TIPS, 5f, 5f);
            // Uses the same one-lower slot conversion as OnChangeEquipClick.
            hotTipsEvent.AddParameter((EquipPos)((int)conf.pos - 1));

            AddFuncButton("强化", OnStrongEquipClick);
            // The inherit button appears only for items above level 1, in both button sets.
            if (entity.Level > 1)
            {
                AddFuncButton("传承", OnExtendEquipClick);
            }
            AddFuncButton("熔炼", OnRonglianEquipClick);
            AddFuncButton("卸下", OnUnEquipEquipClick);
        }
        else
        {
            AddFuncButton("强化", OnStrongEquipClick);
            if (entity.Level > 1)
            {
                AddFuncButton("传承", OnExtendEquipClick);
            }
            AddFuncButton("熔炼", OnRonglianEquipClick);
            AddFuncButton("出售", OnSellEquipClick);
            AddFuncButton("装备", OnEquipClick);
        }
    }

    void AddFuncButton(string name, Action<GameObject> btnAction)
    {
        // Each cloned button gets its label and click handler inside the init callback.
        GameUtil.InitPrefabItem(btnContent, getListItemPerfab("btnItem", btnPrefab), (o) => {
            GameUtil.SetButtonText(o, name);

            AddButtonClick(o, btnAction);
        });
    }
}
