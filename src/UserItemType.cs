/// <summary>
/// Kinds of user item; login replies add theirs as AccountItem.
/// </summary>
public enum UserItemType
{
    Character,
    House,
    Background,
    Pet,
    LobbyIcon,
    Taunt,
    AccountItem
}
