/*
 * Collects a gender, a job and a name for a new character and sends them in a CreateChar request.
 * Job tab i maps to job id i + 1. Each pick looks up that job's MenpaiCfg and fills the two juexue
 * buttons from row 5 of its wugong table. OnShow preselects a random job and gender 0, so the
 * juexue panel is already filled when the panel first appears.
 */
using Protobuf;
using System;
using UnityEngine;
using UnityEngine.UI;
using view;

public class CreateCharPanel : PanelBase
{

    Button[] maleBtns = new Button[2];
    Button[] jobBtns = new Button[4];
    InputField nameFiled;
    Button btnCreate;
    int chooseGender;
    GameObject juexueObj;

    /// <summary>
    /// Stays -1 until a job is chosen. OnCreateClick refuses to send while the value is below 0.
    /// </summary>
    int chooseJob = -1;
    public override void OnStart()
    {
        maleBtns[0] = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/role_male");
        maleBtns[1] = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/role_female");
        btnCreate = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnCreate");
        nameFiled = CommonGameObject.GetChildComponent<InputField>(rootObj, "bg/role_name");
        juexueObj = CommonGameObject.GetChild(rootObj, "bg/juexue");
        for (int i = 0; i < 4; i++)
        {
            jobBtns[i] = CommonGameObject.GetChildComponent<Button>(RootObj, string.Format("bg/jobs/job{0}", i + 1));
            this.AddButtonClick(jobBtns[i], OnJobChooseClick, i);
        }
        this.AddButtonClick(maleBtns[0], OnMaleSelectClick, 0);
        this.AddButtonClick(maleBtns[1], OnMaleSelectClick, 1);
        AddButtonClick(btnCreate, OnCreateClick);
    }

    private void OnJobChooseClick(GameObject go, int index)
    {
        chooseJob = index + 1;
        GameUtil.SetTabStatusTextWhite(jobBtns, index, false);
        UpdateJueXueinfo();
    }

    void UpdateJueXueinfo()
    {
        MenpaiCfg mpCfg = Singleton<MenpaiProvider>.Instance.GetConfById(chooseJob);
        if (mpCfg == null)
        {
            return;
        }
        for (int i = 0; i < 2; i++)
        {            
            // Takes the first two ids from wugong row 5. An id with no config leaves that button's
            // text and click unchanged.
            int wgId = mpCfg.wugong[5][i];
            WugongCfg cfg = Singleton<WugongProvider>.Instance.GetConfById(wgId);
            if (cfg == null)
            {
                continue;
            }
            Button btn = CommonGameObject.GetChildComponent<Button>(juexueObj, "wugong" + (i + 1));
            GameUtil.SetButtonText(btn, cfg.name);
            AddButtonClick(btn, o =>
            {
                // wgId is declared inside the loop, so each closure keeps its own id. The detail
                // view receives the wugong id plus 20000, and false.
                Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIItemBookDetail, true, new object[] { wgId + 20000, false }, null);
            });
        }
        juexueObj.SetActive(true);

    }


    void OnCreateClick(GameObject go)
    {
        // Only the length is checked here: a name of 7 or more characters is refused.
        if (nameFiled.text.Length > 6)
        {
            GameUtil.ShowUIMessage("请输入6位以下的字符");
            return;
        }
        if (chooseJob < 0)
        {
            GameUtil.ShowUIMessage("请选择一个门派");
            return;
        }

        PBCreateChar msg = new PBCreateChar();
        msg.Gender = chooseGender;
        msg.Name = nameFiled.text;
        msg.Job = chooseJob;
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.CreateChar, msg);

    }

    private void OnMaleSelectClick(GameObject go, int index)
    {
        chooseGender = index;
    }

    public override void OnShow()
    {
        System.Random ran = new System.Random();
        // Next(1, 4) returns 1, 2 or 3, so the index is 0 to 2 and chooseJob becomes 1 to 3.
        OnJobChooseClick(null, ran.Next(1, 4) - 1);
        OnMaleSelectClick(null, 0);
    }
}
