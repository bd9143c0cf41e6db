/// <summary>
/// Signature shared by the pool's PoolShrinked and MemoryUseOut events; it takes no arguments, so
/// handlers learn nothing about which pool raised it.
/// </summary>
public delegate void CallBackObjPool();

public enum LogLevel
{
    DEVELOP = 0, // 开发
    PRODUCT, // 产品
}
