using System;

/// <summary>
/// Adds to the base checks that the target is not already in the player's AbilityTargets list, so a
/// repeat pick is refused.
/// </summary>
public class DistinctAliveTargetBehavior : TargetBehavior
{
    override public bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        return base.IsValidAbilityTarget(gameState, player, target) &&
               !player.AbilityTargets.Contains(target);
    }
}
