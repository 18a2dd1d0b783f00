/// <summary>
/// Store contract with no members; GooglePlayStore implements it.
/// </summary>
public interface IStore
{
}
