/// <summary>
/// Keeps the rows of MenpaiLevelAttrCfg.json by id and answers lookups by id, by predicate or for
/// all rows. The dictionary is empty until the callback passed to AssetManager in init has stored
/// the parsed rows.
/// </summary>
public class MenpaiLevelAttrProvider : Singleton<MenpaiLevelAttrProvider>
{
    private System.Collections.Generic.Dictionary<int, MenpaiLevelAttrCfg> MenpaiLevelAttrCfgs = new System.Collections.Generic.Dictionary<int, MenpaiLevelAttrCfg>();

    public void init()
    {
        System.Action<string> load_json_str = null;
        load_json_str = delegate (string jsonString) {
            MenpaiLevelAttrCfg[] array = null;
            // The file must contain a JSON array of MenpaiLevelAttrCfg-shaped objects.
            array = LitJson.JsonMapper.ToObject<MenpaiLevelAttrCfg[]>(jsonString);
            foreach (MenpaiLevelAttrCfg MenpaiLevelAttrCfg in array)
            {
                // A row whose id was already seen replaces the earlier row.
                MenpaiLevelAttrCfgs[MenpaiLevelAttrCfg.id] = MenpaiLevelAttrCfg;
            }
        };
        AssetManager.instance.LoadTextAssetSync("MenpaiLevelAttrCfg.json", load_json_str);
    }

    public MenpaiLevelAttrCfg GetConfById(int id)
    {
        if (!MenpaiLevelAttrCfgs.ContainsKey(id))
        {
            return null;
        }
        return MenpaiLevelAttrCfgs[id];
    }

    public MenpaiLevelAttrCfg GetConfByCondition(System.Func<MenpaiLevelAttrCfg, bool> func)
    {

        // Only the first passing row is returned, taken in dictionary enumeration order.
        foreach (MenpaiLevelAttrCfg config in MenpaiLevelAttrCfgs.Values)
        {
            if (func(config))
            {
                return config;
            }
        }

        return null;
    }

    public System.Collections.Generic.List<MenpaiLevelAttrCfg> GetConfListByCondition(System.Func<MenpaiLevelAttrCfg, bool> func)
    {
        System.Collections.Generic.List<MenpaiLevelAttrCfg> ret = new System.Collections.Generic.List<MenpaiLevelAttrCfg>();

        foreach (MenpaiLevelAttrCfg config in MenpaiLevelAttrCfgs.Values)
        {
            if (func(config))
            {
                ret.Add(config);
            }
        }

        return ret;
    }

    public System.Collections.Generic.List<MenpaiLevelAttrCfg> GetAllConfig()
    {
        // Copies the values, so callers can reorder or trim the list without touching the store.
        return System.Linq.Enumerable.ToList(MenpaiLevelAttrCfgs.Values);
    }
}
