using System;

/// <summary>
/// Lets a dead player target only players whose Position is listed in their NonInnocentVoters.
/// </summary>
public class JesterTargetBehavior : TargetBehavior
{
    override public bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        return !player.IsAlive &&
                player.NonInnocentVoters.Contains(target.Position);
    }
}
