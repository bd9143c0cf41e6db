/// <summary>
/// Keeps MenpaiXiulianCostCfg.json rows by id and offers lookup by id, first or all predicate
/// matches, and a full list. init has to run first; its callback is the only code here that writes
/// the dictionary.
/// </summary>
public class MenpaiXiulianCostProvider : Singleton<MenpaiXiulianCostProvider>
{
    private System.Collections.Generic.Dictionary<int, MenpaiXiulianCostCfg> MenpaiXiulianCostCfgs = new System.Collections.Generic.Dictionary<int, MenpaiXiulianCostCfg>();

    public void init()
    {
        System.Action<string> load_json_str = null;
        load_json_str = delegate (string jsonString) {
            MenpaiXiulianCostCfg[] array = null;
            // The JSON text must be an array whose elements map onto MenpaiXiulianCostCfg fields.
            array = LitJson.JsonMapper.ToObject<MenpaiXiulianCostCfg[]>(jsonString);
            foreach (MenpaiXiulianCostCfg MenpaiXiulianCostCfg in array)
            {
                // Later rows with an already used id overwrite earlier ones, and a repeated init
                // never clears old entries.
                MenpaiXiulianCostCfgs[MenpaiXiulianCostCfg.id] = MenpaiXiulianCostCfg;
            }
        };
        AssetManager.instance.LoadTextAssetSync("MenpaiXiulianCostCfg.json", load_json_str);
    }

    public MenpaiXiulianCostCfg GetConfById(int id)
    {
        if (!MenpaiXiulianCostCfgs.ContainsKey(id))
        {
            return null;
        }
        return MenpaiXiulianCostCfgs[id];
    }

    public MenpaiXiulianCostCfg GetConfByCondition(System.Func<MenpaiXiulianCostCfg, bool> func)
    {

        // Func is called on each row until one passes. Nothing is called when the dictionary is
        // empty, and then the result is null.
        foreach (MenpaiXiulianCostCfg config in MenpaiXiulianCostCfgs.Values)
        {
            if (func(config))
            {
                return config;
            }
        }

        return null;
    }

    public System.Collections.Generic.List<MenpaiXiulianCostCfg> GetConfListByCondition(System.Func<MenpaiXiulianCostCfg, bool> func)
    {
        System.Collections.Generic.List<MenpaiXiulianCostCfg> ret = new System.Collections.Generic.List<MenpaiXiulianCostCfg>();

        foreach (MenpaiXiulianCostCfg config in MenpaiXiulianCostCfgs.Values)
        {
            if (func(config))
            {
                ret.Add(config);
            }
        }

        return ret;
    }

    public System.Collections.Generic.List<MenpaiXiulianCostCfg> GetAllConfig()
    {
        return System.Linq.Enumerable.ToList(MenpaiXiulianCostCfgs.Values);
    }
}
