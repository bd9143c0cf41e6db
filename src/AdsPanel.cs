/*
 * Shows the ad reward screen: a progress bar of ads watched out of 20 with four reward boxes, a
 * list of ad shop items, and a cooldown label driven through RegisterUpdate. Every number comes
 * from ShopManager. OnShow draws everything once and registers for the buy and progress-gain
 * events, which redraw the affected parts. Clicking an item must pass the 30-second cooldown check
 * and the item's purchase limit before ExtraInterfaceManager is asked to show an ad.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;

public class AdsPanel : PanelBase
{
    GameObject content;
    GameObject prefab;
    Slider process;
    Text processText;
    Text tickText;
    bool isWaitAdsCreate;
    /// <summary>
    /// Indexed 0 to 3, each slot matching config id i + 1 in AdProcessProvider.
    /// </summary>
    private Button[] btnBoxs = new Button[4];
    /// <summary>
    /// Item objects created by UpdateAdShopItems, kept so the next rebuild can destroy them first.
    /// </summary>
    private List<GameObject> items = new List<GameObject>();
    

    public override void OnStart()
    {
        var daily = CommonGameObject.GetChild(rootObj, "content/daily");
        content = CommonGameObject.GetChild(rootObj, "content/list/Viewport/Content");
        prefab = CommonGameObject.GetChild(content, "item");
        process = CommonGameObject.GetChildComponent<Slider>(daily, "process");
        processText = CommonGameObject.GetChildComponent<Text>(daily, "process/Text");
        tickText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/tickText");

        for (int i=0;i<4;i++)
        {
            btnBoxs[i] = CommonGameObject.GetChildComponent<Button>(daily, "process/reward" + (i + 1));
        }
        AddBackButtonClick();
    }

  

    public override void OnShow()
    {
        CommonDebugLog.Log(Singleton<ShopManager>.Instance.AdCdTimes);
        UpdateAdProcess();
        UpdateAdShopItems();
        RegisterEvent(GameEventID.GEAdShopBuy, OnAdShopBuy);
        RegisterEvent(GameEventID.GEAdShopProcessGain, OnAdProcessGain);
        RegisterUpdate(OnUpdate);
       
    }

    private void OnUpdate()
    {
        // AdCdTimes is compared as a second-stamp against the current second, and zero means no
        // cooldown. Example: AdCdTimes 1000 and current second 1012 give 12 elapsed, so the label
        // shows 30 - 12 = 18s.
        if(Singleton<ShopManager>.Instance.AdCdTimes>0 && Singleton<TimeManager>.Instance.GetCurrentSecond() - Singleton<ShopManager>.Instance.AdCdTimes < 30)
        {//30秒 等待
            tickText.text = string.Format("广告冷却倒计时还剩：{0}s", 30 - (Singleton<TimeManager>.Instance.GetCurrentSecond() - Singleton<ShopManager>.Instance.AdCdTimes));
        }
        else
        {
            tickText.text = "广告已准备就绪";
        }
    }

    private void OnAdProcessGain(ClientEvent e)
    {
        UpdateAdProcess();
    }

    private void OnAdShopBuy(ClientEvent e)
    {
        UpdateAdProcess();
        UpdateAdShopItems();
    }

    private void UpdateAdProcess()
    {
        // The 1f forces float division; plain AdTimes / 20 would be integer division and read 0
        // until 20 is reached. Example: AdTimes 5 gives 0.25 and the text 5/20.
        process.value = 1f * Singleton<ShopManager>.Instance.AdTimes / 20;
        processText.text = string.Format("{0}/{1}", Singleton<ShopManager>.Instance.AdTimes, 20);
        for (int i = 0; i < 4; i++)
        {
            AdProcessCfg boxCfg = Singleton<AdProcessProvider>.Instance.GetConfById(i + 1);
            if (boxCfg != null)
            {
             
                Text times = CommonGameObject.GetChildComponent<Text>(btnBoxs[i].gameObject, "Text");
                times.text = string.Format("观看<color=#A20000>{0}</color>个", boxCfg.need);

                // A box stays Lock until AdTimes reaches its need. Once reached, it is Empty if
                // its id is in AdGainList and Open otherwise. Example: need 10, AdTimes 12 and id
                // absent from AdGainList give Open.
                var status = BoxStatus.Lock;
                if(Singleton<ShopManager>.Instance.AdTimes >= boxCfg.need)
                {
                    times.text = string.Format("观看<color=#009600>{0}</color>个", boxCfg.need);
                    if (Singleton<ShopManager>.Instance.AdGainList.Contains(i + 1))
                    {
                        status = BoxStatus.Empty;
                    }
                    else
                    {
                        
                        status = BoxStatus.Open;
                    }
                }
                UpdateBoxStatus(btnBoxs[i].gameObject, status);
                // Copies the loop index so each click handler keeps its own box id, since a lambda
                // using i would see the single shared loop variable.
                var id = i + 1;
                AddButtonClick(btnBoxs[i], (o) => {
                    Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIDungeonBox, true, new object[] {"ad",id,status },null);
                });
            }
        }
    }

    /// <summary>
    /// Shows exactly one of the box's empty, lock and open children to match status; any other
    /// value leaves them untouched.
    /// </summary>
    private void UpdateBoxStatus(GameObject box,BoxStatus status)
    {
        GameObject empty = CommonGameObject.GetChild(box, "empty");
        GameObject lockObj = CommonGameObject.GetChild(box, "lock");
        GameObject open = CommonGameObject.GetChild(box, "open");
        switch (status)
        {
            case BoxStatus.Empty:
                empty.SetActive(true);
                lockObj.SetActive(false);
                open.SetActive(false);
                break;
            case BoxStatus.Lock:
                empty.SetActive(false);
                lockObj.SetActive(true);
                open.SetActive(false);
                break;
            case BoxStatus.Open:
                empty.SetActive(false);
                lockObj.SetActive(false);
                open.SetActive(true);
                break;
            default:
                break;
        }
    }

    void UpdateAdShopItems()
    {
        // Destroys the items from the previous build before making new ones, so repeated OnShow or
        // buy events don't stack duplicate rows.
        GameUtil.DestroyObjs(items);
        var adShopCfgs = Singleton<AdShopProvider>.Instance.GetAllConfig();
        // Sorts by id so items appear in ascending id order.
        GameUtil.SortByFunction(adShopCfgs,e=>e.id);
        for(int i=0;i<adShopCfgs.Count;i++)
        {
          
            GameUtil.CreateAndInitItem(content, prefab, o => {
                Text name = CommonGameObject.GetChildComponent<Text>(o, "Text");
                Text remain = CommonGameObject.GetChildComponent<Text>(o, "remain");
                name.text = GameUtil.GetNameByConfId(adShopCfgs[i].item_id) + "\nx" + GameUtil.TranslateItemCount(adShopCfgs[i].item_count);

                var times = Singleton<ShopManager>.Instance.GetAdShopBuyTimes(adShopCfgs[i].id);
                // Remaining count is limit minus times bought, shown green when above zero and red
                // otherwise. Example: limit 3 with 1 bought shows 2 in green.
                if (adShopCfgs[i].limit - times > 0)
                {
                    remain.text = string.Format("剩余<b><color=#009600>{0}</color></b>次", adShopCfgs[i].limit - times);
                }
                else
                {
                    remain.text = string.Format("剩余<b><color=#A20000>{0}</color></b>次", adShopCfgs[i].limit - times);
                }
                AddButtonClick(o, OnItemClick, adShopCfgs[i]);
                items.Add(o);
            });
        }
    }
    /// <summary>
    /// 看广告
    /// </summary>
    /// <param name="go"></param>
    /// <param name="conf"></param>
    private void OnItemClick(GameObject go, AdShopCfg conf)
    {
        // Uses the same 30-second window as OnUpdate, so clicks are refused while the label is
        // counting down.
        if (Singleton<ShopManager>.Instance.AdCdTimes > 0 && Singleton<TimeManager>.Instance.GetCurrentSecond() - Singleton<ShopManager>.Instance.AdCdTimes < 30)
        {
            GameUtil.ShowUIMessage("广告冷却中！请稍后");
            return;
        }

        if (Singleton<ShopManager>.Instance.GetAdShopBuyTimes(conf.id) >= conf.limit)
        {
            GameUtil.ShowUIMessage("已达到今日购买上限");
            return;
        }
        ExtraInterfaceManager.OnShowAds(conf.id);
    }

}
