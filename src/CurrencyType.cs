/// <summary>
/// Two currency kinds; TownPoints is 0 and MeritPoints is 1.
/// </summary>
public enum CurrencyType
{
    TownPoints,
    MeritPoints
}
