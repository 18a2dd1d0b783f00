/*
 * Holds a username and per-currency totals and multipliers, both seeded for TownPoints and
 * MeritPoints only.
 */
using System.Collections.Generic;

public class UserInformation
{
    public string Username;
    public int a;
    public Dictionary<CurrencyType, int> CurrencyTotal;
    public Dictionary<CurrencyType, float> CurrencyMultiplier;

    public UserInformation()
    {
        // Indexer reads for any other CurrencyType throw KeyNotFoundException until that key is
        // added.
        CurrencyTotal = new Dictionary<CurrencyType, int>
        {
            {CurrencyType.TownPoints, 0},
            {CurrencyType.MeritPoints, 0}
        };

        CurrencyMultiplier = new Dictionary<CurrencyType, float>
        {
            {CurrencyType.TownPoints, 0.0f},
            {CurrencyType.MeritPoints, 0.0f}
        };
    }
}
