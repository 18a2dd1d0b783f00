/// <summary>
/// Implements IPlatformService with an empty constructor and no members of its own.
/// </summary>
public class SteamPlatformService : IPlatformService
{
    public SteamPlatformService()
    {
    }
}
