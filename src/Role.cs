public class Role
{
    public int Id;
    public string Name;
    /// <summary>
    /// The faction's id (GameRules.Faction.Id).
    /// </summary>
    public int Faction;
    public TagSet<RoleTag> Tags = new TagSet<RoleTag>();
}
