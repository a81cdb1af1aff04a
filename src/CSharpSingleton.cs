/// <summary>
/// Lazily creates one shared instance per type T on first access, and never resets it.
/// </summary>
public class CSharpSingleton<T> where T : class, new()
{
    private static T instance;

    public static T GetInstance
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
