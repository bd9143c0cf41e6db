using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One buff shown on a fighter during battle playback: its instance id, config id, the rounds it
/// has left and its icon, whose "Text" child reads "name:rounds".
/// </summary>
public class BattleBuff
{
    private int buffCountId;
    private int buffId;
    private int rounds;
    private GameObject buffObj;

    public BattleBuff(int buffCountId, int buffId, int rounds, GameObject buffObj)
    {
        this.buffCountId = buffCountId;
        this.buffId = buffId;
        this.rounds = rounds;
        this.buffObj = buffObj;
    }

    public int BuffCountId
    {
        get { return buffCountId; }
    }

    public int BuffId
    {
        get { return buffId; }
    }

    public int Rounds
    {
        get { return rounds; }
    }

    public GameObject BuffObj
    {
        get { return buffObj; }
    }

    /// <summary>
    /// Counts one round down and shows the new count on the icon.
    /// </summary>
    public void ReduceRound()
    {
        rounds--;
        BuffCfg cfg = Singleton<BuffProvider>.Instance.GetConfById(buffId);
        Text text = CommonGameObject.GetChildComponent<Text>(buffObj, "Text");
        if (cfg != null && text != null)
        {
            text.text = cfg.name + ":" + rounds;
        }
    }
}
