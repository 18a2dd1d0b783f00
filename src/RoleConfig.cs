/// <summary>
/// A role configuration as a plain pair of numeric id and name.
/// </summary>
public class RoleConfig
{
    public int Id;
    public string Name;
}
