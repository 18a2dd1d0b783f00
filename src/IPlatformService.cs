/// <summary>
/// Interface with no members; IServiceLocator keeps one in platformService_.
/// </summary>
public interface IPlatformService
{
}
