/// <summary>
/// An XmlDataService that declares no members of its own.
/// </summary>
public class CharacterService : XmlDataService
{
}
