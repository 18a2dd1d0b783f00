/// <summary>
/// Accepts any target not tagged Dead, itself included, once the base TargetBehavior checks on the
/// acting player pass.
/// </summary>
public class AnyAliveTargetBehavior : TargetBehavior
{
    override public bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        return base.IsValidAbilityTarget(gameState, player, target) &&
               !target.Tags.IsSet(PlayerTag.Dead);
    }
}
