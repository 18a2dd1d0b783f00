/// <summary>
/// Contract for a type that takes in a value of T through Load.
/// </summary>
public interface ILoaded<T>
{
    void Load(T data);
}
