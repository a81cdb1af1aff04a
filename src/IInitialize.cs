/// <summary>
/// A pair of setup and teardown calls for the types that implement it.
/// </summary>
public interface IInitialize
{
    void Initialize();
    void UnInitialize();
}
