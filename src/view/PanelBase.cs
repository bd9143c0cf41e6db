/*
 * Base for UI panels built around one root GameObject: subclasses implement OnStart and OnShow,
 * wire buttons, toggles and drags through the helper methods, and register event handlers and
 * per-frame updates that OnClose later undoes. List items are pooled per string key, with
 * perfabMap holding items in use and cacherPerfabMap holding inactive ones ready for reuse.
 * getListItemPerfab draws from the pool and the destroy helpers return items to it. Most members
 * read rootObj, so it must be assigned before they run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace view
{
    public abstract class PanelBase
    {
        protected GameObject rootObj;
        /// <summary>
        /// Latest handler per event id as passed to ClientEventManager; OnClose removes each of
        /// these.
        /// </summary>
        protected Dictionary<GameEventID, Action<ClientEvent>> eventMap = new Dictionary<GameEventID, Action<ClientEvent>>();
        /// <summary>
        /// In-use list items per key; getListItemPerfab adds to it and the recycle helpers move
        /// items out to cacherPerfabMap.
        /// </summary>
        protected Dictionary<string, List<GameObject>> perfabMap = new Dictionary<string, List<GameObject>>();
        /// <summary>
        /// Pooled items per key, left inactive, named item and unparented by the recycle helpers,
        /// and reused from index 0 first.
        /// </summary>
        protected Dictionary<string, List<GameObject>> cacherPerfabMap = new Dictionary<string, List<GameObject>>();
        protected object[] args;
        private Action callBack;
        private List<KeyValuePair<GameEventID, Action<ClientEvent>>> replacedEvents = new List<KeyValuePair<GameEventID, Action<ClientEvent>>>();

        public Action CallBack
        {
            set { callBack = value; }
            get { return callBack; }
        }

        public object[] Args
        {
            set { args = value; }
        }

        public GameObject RootObj
        {
            get { return rootObj; }
            set { rootObj = value; }
        }

        public bool isActive()
        {
            // Reads activeSelf, so a panel whose parent is inactive still reports true; rootObj
            // must be assigned.
            return rootObj.activeSelf;
        }

        #region 生命周期

        /// <summary>
        /// 对主要元素的实例化操作,包括主要容器的初始化、修改和显示/隐藏
        /// </summary>
        public abstract void OnStart();

        /// <summary>
        /// 显示逻辑
        /// </summary>
        public abstract void OnShow();

        /// <summary>
        /// 点击关闭按钮
        /// </summary>
        public virtual void OnCloseButtonClick(GameObject go)
        {
            //改变UIManager中的状态
            Singleton<IL_UIManager>.Instance.ShowView(rootObj.name, false);
        }

        /// <summary>
        /// 选中
        /// </summary>
        protected void AddToggleClick<T>(Toggle btnScript, Action<GameObject, T> action, T t)
        {
            // Clearing first keeps repeated calls from stacking handlers; the listener runs on
            // every value change, both on and off, ignores the new value, and plays the click
            // sound before the action.
            btnScript.onValueChanged.RemoveAllListeners();
            btnScript.onValueChanged.AddListener((a) => {
                AudioManager.instance.PlayAudio("sound_click");
                action(btnScript.gameObject, t);
            });
        }

        protected void AddToggleClick(Toggle btnScript, Action<GameObject> action)
        {
            btnScript.onValueChanged.RemoveAllListeners();
            btnScript.onValueChanged.AddListener((bool a) => {
                AudioManager.instance.PlayAudio("sound_click");
                action(btnScript.gameObject);
            });
        }

        protected void AddButtonClick<T>(Button btnScript, Action<GameObject, T> action, T t)
        {
            // Same pattern as the toggles: old listeners are dropped, then the click sound plays
            // before action receives the button's GameObject and t.
            btnScript.onClick.RemoveAllListeners();
            btnScript.onClick.AddListener(() => {
                AudioManager.instance.PlayAudio("sound_click");
                action(btnScript.gameObject, t);
            });
        }

        protected void AddButtonClick(Button btnScript, Action<GameObject> action)
        {
            btnScript.onClick.RemoveAllListeners();
            btnScript.onClick.AddListener(() => {
                AudioManager.instance.PlayAudio("sound_click");
                action(btnScript.gameObject);
            });
        }

        protected void AddButtonClick(GameObject go, Action<GameObject> action)
        {
            Button btnScript = go.GetComponent<Button>();
            AddButtonClick(btnScript, action);
        }

        protected void AddButtonClick<T>(GameObject go, Action<GameObject, T> action, T t)
        {
            Button btnScript = go.GetComponent<Button>();
            btnScript.onClick.RemoveAllListeners();
            btnScript.onClick.AddListener(() => {
                AudioManager.instance.PlayAudio("sound_click");
                action(btnScript.gameObject, t);
            });
        }

        /// <summary>
        /// 为返回按钮添加点击事件
        /// </summary>
        protected void AddBackButtonClick()
        {
            // Looks for a child named btnBack first, and falls back to a child named mask only
            // when there is no btnBack and mask has a Button. Unlike AddButtonClick, existing
            // listeners are kept, so each call adds one more handler.
            GameObject closeButton = CommonGameObject.GetChild(rootObj, "btnBack");
            if (closeButton)
            {       
                closeButton.GetComponent<Button>().onClick.AddListener(() => {
                    AudioManager.instance.PlayAudio("sound_click");
                    OnCloseButtonClick(closeButton.gameObject);
                });
            }
            else
            {
                GameObject mask = CommonGameObject.GetChild(rootObj, "mask");
                if (mask && mask.GetComponent<Button>())
                {
                    mask.GetComponent<Button>().onClick.AddListener(() => {
                        AudioManager.instance.PlayAudio("sound_click");
                        OnCloseButtonClick(mask.gameObject);
                    });
                }
            }
        }

   

        protected void AddEndDrag<T>(GameObject obj, Action<GameObject, Vector2, T> action, T t)
        {
            // Without a UGUIForDrag component the call only logs and returns; otherwise it
            // replaces any earlier EndDragDelegate, passing the delegate's Vector2 through with
            // obj and t.
            UGUIForDrag dragScript = obj.GetComponent<UGUIForDrag>();
            if (dragScript == null)
            {
                UnityEngine.Debug.Log("the game object can;t drag ");
                return;
            }
            dragScript.EndDragDelegate = (Vector2 e) => {
                action(obj, e, t);
            };
        }

        /// <summary>
        /// 设置状态
        /// </summary>
        public void setActive(bool show)
        {
            // Sets only the root's own active flag, which isActive reads back.
            rootObj.SetActive(show);
        }

        #endregion

        #region 数据处理
        /// <summary>
        /// 添加ListItem数据
        /// </summary>
        protected void addListItem(string key, GameObject obj)
        {
            if (!perfabMap.ContainsKey(key))
            {
                perfabMap[key] = new List<GameObject>();
            }
            perfabMap[key].Add(obj);
        }

        protected List<GameObject> getListItems(string key)
        {
            // Unknown keys get an empty list stored, so callers never see null, and the returned
            // list is the live map entry.
            if (!perfabMap.ContainsKey(key))
            {
                perfabMap[key] = new List<GameObject>();
            }
            return perfabMap[key];
        }

        protected GameObject getItemByKeyAndNameInfo(string key, string name)
        {
            // Linear search returning the first item whose name matches exactly, or null; an
            // unknown key gets an empty list through getListItems.
            for (int i = 0; i < getListItems(key).Count; i++)
            {
                if (getListItems(key)[i].name.Equals(name))
                {
                    return getListItems(key)[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 获取
        /// </summary>
        protected GameObject getListItemPerfab(string key, GameObject perfab)
        {
            // Takes the oldest pooled item for the key if there is one, else instantiates perfab,
            // and in both cases records it as in use. A reused item comes back inactive,
            // unparented and named item, so the caller must reset those.
            if (!cacherPerfabMap.ContainsKey(key))
            {
                cacherPerfabMap[key] = new List<GameObject>();
            }
            GameObject obj = null;
            if (cacherPerfabMap[key].Count > 0)
            {
                obj = cacherPerfabMap[key][0];
                cacherPerfabMap[key].RemoveAt(0);
            }
            else
            {
                obj = GameUtil.CreateGameObject(perfab);
            }
            addListItem(key, obj);
            return obj;
        }

        /// <summary>
        /// 释放容器中的东西（缓存）
        /// </summary>
        protected void destoryAllPerfabItems(string key)
        {
            // Delegates with release false, so the key's items are pooled, not destroyed.
            destoryAllPerfabItems(key, false);
        }

        /// <summary>
        /// 释放容器中某一个Item
        /// </summary>
        protected void destoryOneItemByItem(string key, GameObject go)
        {
            // Moves each entry equal to go from in-use to the pool after deactivating, renaming
            // and unparenting it. cacherPerfabMap[key] is read directly, so the key must already
            // have a pool list, such as getListItemPerfab creates.
            for (int i = 0; i < getListItems(key).Count; i++)
            {
                if (go == getListItems(key)[i])
                {
                    go.SetActive(false);
                    go.name = "item";
                    go.transform.SetParent(null);
                    perfabMap[key].Remove(go);
                    cacherPerfabMap[key].Add(go);
                }
            }
        }

        protected void destoryOneItemByLength(string key, int length)
        {
            // Recycles at most one item per call, the oldest in use: with 5 items and length 3,
            // one call leaves 4, so callers loop to trim fully.
            if (getListItems(key).Count > length)
            {
                var go = getListItems(key)[0];
                go.SetActive(false);
                go.name = "item";
                go.transform.SetParent(null);
                perfabMap[key].RemoveAt(0);
                cacherPerfabMap[key].Add(go);
            }
        }

        /// <summary>
        /// 释放容器中的东西
        /// </summary>
        /// <param name="release">释放</param>
        protected void destoryAllPerfabItems(string key, bool release)
        {
            // With release true the key is ignored, and every object in both maps, under all keys,
            // is destroyed and the lists emptied; OnClose relies on this when it passes an empty
            // key.
            if (release)
            {
                foreach (KeyValuePair<string, List<GameObject>> item in perfabMap)
                {
                    if (item.Value.Count > 0)
                    {
                        for (int i = 0; i < item.Value.Count; i++)
                        {
                            GameObject.Destroy(item.Value[i]);
                        }
                        item.Value.Clear();
                    }
                }
                foreach (KeyValuePair<string, List<GameObject>> item in cacherPerfabMap)
                {
                    if (item.Value.Count > 0)
                    {
                        for (int i = 0; i < item.Value.Count; i++)
                        {
                            GameObject.Destroy(item.Value[i]);
                        }
                        item.Value.Clear();
                    }
                }
            }
            else
            {
                #region 清除正在使用的
                if (perfabMap.ContainsKey(key) && perfabMap[key].Count > 0)
                {
                    for (int i = 0; i < perfabMap[key].Count; i++)
                    {
                        // In-use items are appended to the pool, then every pooled item for the
                        // key, old and new, is deactivated, renamed and unparented.
                        cacherPerfabMap[key].Add(perfabMap[key][i]);
                    }
                }
                #endregion
                #region 清除已经缓存但是没有使用的
                if (cacherPerfabMap.ContainsKey(key) && cacherPerfabMap[key].Count > 0)
                {
                    for (int i = 0; i < cacherPerfabMap[key].Count; i++)
                    {
                        cacherPerfabMap[key][i].name = "item";
                        cacherPerfabMap[key][i].SetActive(false);
                        cacherPerfabMap[key][i].transform.SetParent(null);
                    }
                #endregion
                    // The in-use list is cleared only inside this block, which runs whenever the
                    // pool is nonempty, including after items were just copied in.
                    perfabMap[key].Clear();
                }
            }
        }
        #endregion
        #region 界面管理器注册
        /// <summary>
        /// eventMap keeps the latest action per id; earlier ones are kept aside so OnClose removes them all.
        /// </summary>
        protected void RegisterEvent(GameEventID id, Action<ClientEvent> action)
        {
            Action<ClientEvent> previous;
            if (eventMap.TryGetValue(id, out previous))
            {
                replacedEvents.Add(new KeyValuePair<GameEventID, Action<ClientEvent>>(id, previous));
            }
            // The previous handler is not removed from ClientEventManager here; it only moves to
            // replacedEvents.
            Singleton<ClientEventManager>.Instance.AddProcessFunction(id, action);
            eventMap[id] = action;
        }

        protected void RegisterUpdate(Action action)
        {
            // Updates are keyed by rootObj.name, so UnRegisterUpdate removes the same entry only
            // if the name is unchanged, and panels whose roots share a name share one key.
            Singleton<GameStateManager>.Instance.RegisterUpdate(rootObj.name, action);
        }

        protected void UnRegisterUpdate()
        {
            Singleton<GameStateManager>.Instance.RemoveUpdate(rootObj.name);
        }

        public void Destroy()
        {
            // Destroys only the root object and does not run the unregistration done in OnClose.
            GameObject.Destroy(rootObj);
        }
        public virtual void OnClose()
        {
            // Teardown order: stop the update, post GEUnRegisterHotTips with this panel, destroy
            // all pooled and in-use items, then remove the current handlers and those displaced by
            // RegisterEvent.
            CommonDebugLog.Log("close name " + rootObj.name);
            UnRegisterUpdate();
            Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEUnRegisterHotTips).AddParameter(this);
            destoryAllPerfabItems("", true);
            //注销事件
            foreach(KeyValuePair<GameEventID, Action<ClientEvent>> item in eventMap)
            {
                Singleton<ClientEventManager>.Instance.RemoveProcessFunction(item.Key, item.Value);
            }
            eventMap.Clear();
            foreach (KeyValuePair<GameEventID, Action<ClientEvent>> item in replacedEvents)
            {
                Singleton<ClientEventManager>.Instance.RemoveProcessFunction(item.Key, item.Value);
            }
            replacedEvents.Clear();
        }
        public virtual void OnDestroy()
        {

        }
        #endregion
    }
}
