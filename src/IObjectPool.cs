public interface IObjectPool
{
    /// <summary>
    /// 初始化对象池
    /// </summary>
    /// <param name="objType">对象类型</param>
    /// <param name="cArgs">构造函数参数</param>
    /// <param name="minNum">池中对象数量下界</param>
    /// <param name="maxNum">池中对象数量上界</param>
    bool Initialize(System.Type objType, object[] cArgs, int minNum, int maxNum);

    /// <summary>
    /// Returns object, so callers must cast to the type passed to Initialize.
    /// </summary>
    object RentObject();

    /// <summary>
    /// Objects are handed back by hash code rather than by reference, so each rented object's hash
    /// code has to stay stable and distinct while it is out.
    /// </summary>
    void GiveBackObject(int objHashCode);

    void Dispose();

    int MinObjCount { get; }
    int MaxObjCount { get; }

    int CurObjCount { get; }
    int IdleObjCount { get; }

    event CallBackObjPool PoolShrinked;
    event CallBackObjPool MemoryUseOut;
}//end IObjectPool
