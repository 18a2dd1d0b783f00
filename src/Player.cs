using System.Collections.Generic;

public class Player
{
    public int Position;
    public bool IsAlive = true;
    public bool IsConnected = true;
    public Role CurrentRole;
    public int AbilitiesRemaining;
    public List<Player> AbilityTargets = new List<Player>();
    public Player GoalTarget;
    public Player FixedTarget;
    /// <summary>
    /// Positions of the players who voted against this player's innocence.
    /// </summary>
    public List<int> NonInnocentVoters = new List<int>();
    public TagSet<PlayerTag> Tags = new TagSet<PlayerTag>();
}
