public interface IStore
{
    bool Purchase(string productId);
}
