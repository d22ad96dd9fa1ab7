/// <summary>
/// A plain singleton, made on first use.
/// </summary>
public class SingletonNoMono<T> where T : class, new()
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
}
