/// <summary>
/// Loads MenpaiMasterCfg.json into rows keyed by id and serves single rows by id or predicate, all
/// matching rows, or every row. Nothing is found until init's load callback has filled the
/// dictionary.
/// </summary>
public class MenpaiMasterProvider : Singleton<MenpaiMasterProvider>
{
    private System.Collections.Generic.Dictionary<int, MenpaiMasterCfg> MenpaiMasterCfgs = new System.Collections.Generic.Dictionary<int, MenpaiMasterCfg>();

    public void init()
    {
        System.Action<string> load_json_str = null;
        load_json_str = delegate (string jsonString) {
            MenpaiMasterCfg[] array = null;
            array = LitJson.JsonMapper.ToObject<MenpaiMasterCfg[]>(jsonString);
            foreach (MenpaiMasterCfg MenpaiMasterCfg in array)
            {
                // The indexer makes the last row with a given id win over earlier duplicates.
                MenpaiMasterCfgs[MenpaiMasterCfg.id] = MenpaiMasterCfg;
            }
        };
        AssetManager.instance.LoadTextAssetSync("MenpaiMasterCfg.json", load_json_str);
    }

    public MenpaiMasterCfg GetConfById(int id)
    {
        // Returns null for an id that is not loaded, so callers must check the result.
        if (!MenpaiMasterCfgs.ContainsKey(id))
        {
            return null;
        }
        return MenpaiMasterCfgs[id];
    }

    public MenpaiMasterCfg GetConfByCondition(System.Func<MenpaiMasterCfg, bool> func)
    {

        foreach (MenpaiMasterCfg config in MenpaiMasterCfgs.Values)
        {
            if (func(config))
            {
                return config;
            }
        }

        return null;
    }

    public System.Collections.Generic.List<MenpaiMasterCfg> GetConfListByCondition(System.Func<MenpaiMasterCfg, bool> func)
    {
        System.Collections.Generic.List<MenpaiMasterCfg> ret = new System.Collections.Generic.List<MenpaiMasterCfg>();

        // Each call builds and returns a fresh list; no matches gives an empty list.
        foreach (MenpaiMasterCfg config in MenpaiMasterCfgs.Values)
        {
            if (func(config))
            {
                ret.Add(config);
            }
        }

        return ret;
    }

    public System.Collections.Generic.List<MenpaiMasterCfg> GetAllConfig()
    {
        return System.Linq.Enumerable.ToList(MenpaiMasterCfgs.Values);
    }
}
