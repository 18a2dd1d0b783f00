/// <summary>
/// After the base checks and with a living target, TrapReady allows any other player and TrapSet
/// allows only the player themselves.
/// </summary>
public class TrapperTargetBehavior : TargetBehavior
{
    public override bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        return base.IsValidAbilityTarget(gameState, player, target) && 
                target.IsAlive && 
                (player.Tags.IsSet(PlayerTag.TrapReady) && target != player ||
                player.Tags.IsSet(PlayerTag.TrapSet) && target == player);
    }
}
