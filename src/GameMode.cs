/*
 * Plain data record for one game mode: its id and display text, lobby type, player count bounds,
 * permission level, catalog, role list, flags, timing profile and role list rule sets, plus two
 * restriction name constants.
 */
using System.Collections.Generic;

public class GameMode
{
    public int Id;
    public string Name;
    public string Label;
    public string Summary;
        
    public LobbyType LobbyType;
    public bool IsRapid;
    public int MinimumPlayers;
    public int MaximumPlayers;

    public Catalog Catalog;

    public PermissionLevel PermissionLevel;

    public List<Role> RoleList;
    public List<string> Flags;
    public Dictionary<string, int> TimingProfile;
    public List<Rules.RuleSet> RoleListRuleSets;
    public int DefaultForBrand;
    public int TrialCount;

    public const string RESTRICTION_NoParty = "NoParty";
    public const string RESTRICTION_RankedPlay = "RankedPlay";
}
