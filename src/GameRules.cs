/*
 * Lookup tables for loaded game rule data, keyed by id or name, plus a check for whether a
 * finished game counts as a draw for one role.
 */
using System.Collections.Generic;

public class GameRules
{
    public class Faction
    {
        public int Id;
        public string Name;
        public string Icon;
    }

    public Dictionary<int, GameMode> GameModes = new Dictionary<int, GameMode>();
    public List<GameType> GameTypes = new List<GameType>();
    public Dictionary<int, Role> Roles = new Dictionary<int, Role>();
    public Dictionary<string, Catalog> Catalogs = new Dictionary<string, Catalog>();
    public Dictionary<string, List<Role>> RoleLists = new Dictionary<string, List<Role>>();
    public Dictionary<string, Dictionary<string, int>> TimingProfiles = new Dictionary<string, Dictionary<string, int>>();
    public Dictionary<string, Rules.RuleSet> RuleSets = new Dictionary<string, Rules.RuleSet>();
    public List<string> Flags = new List<string>();
    public Dictionary<int, RatingTier> RatingTiers = new Dictionary<int, RatingTier>();
    public List<WinningGroup> WinningGroups = new List<WinningGroup>();
    public Dictionary<int, Killer> Killers = new Dictionary<int, Killer>();
    public Dictionary<int, Role> RoleConversions = new Dictionary<int, Role>();
    public Dictionary<int, Faction> Factions = new Dictionary<int, Faction>();

    /// <summary>
    /// A draw needs winningGroupId to match the first group flagged IsDraw and the role to lack
    /// IndependentWinCondition; e.g. with draw group 5 and a role without the tag, winningGroupId 5
    /// gives true and winningGroupId 3 gives false.
    /// </summary>
    public bool IsDraw(int winningGroupId, int roleId)
    {
        var isDraw = false;

        var groupDraw = WinningGroups.Find(x => x.IsDraw == true);

        if (groupDraw != null && winningGroupId == groupDraw.Id)
        {
            // The dictionary indexer throws KeyNotFoundException for an unknown roleId instead of
            // returning null.
            var role = Roles[roleId];

            if (role != null && role.Tags.IsSet(RoleTag.IndependentWinCondition) == false)
            {
                isDraw = true;
            }
        }

        return isDraw;
    }
}
