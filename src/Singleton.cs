/// <summary>
/// Base for the hot-update managers and providers. The single instance is created on first use
/// with the parameterless constructor and lives for the rest of the run.
/// </summary>
public class Singleton<T> where T : new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }

    /// <summary>
    /// Same instance as Instance.
    /// </summary>
    public static T GetInstance()
    {
        return Instance;
    }
}
