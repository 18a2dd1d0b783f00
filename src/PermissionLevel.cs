/// <summary>
/// Permission levels with ordinals 0 to 2: Everyone, Moderator, Developer.
/// </summary>
public enum PermissionLevel
{
    Everyone,
    Moderator,
    Developer
}
