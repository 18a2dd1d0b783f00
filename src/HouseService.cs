/// <summary>
/// An XmlDataService subclass that adds no members of its own.
/// </summary>
public class HouseService : XmlDataService
{
}
