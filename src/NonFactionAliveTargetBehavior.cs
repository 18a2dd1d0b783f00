/// <summary>
/// After the base checks, accepts living targets that have no role or belong to a faction other
/// than the player's.
/// </summary>
public class NonFactionAliveTargetBehavior : TargetBehavior
{
    override public bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        return base.IsValidAbilityTarget(gameState, player, target) &&
            (target.CurrentRole == null || target.CurrentRole.Faction != player.CurrentRole.Faction) &&
            target.IsAlive;
    }
}
