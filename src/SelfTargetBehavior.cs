/// <summary>
/// After the base checks, accepts only the acting player as target.
/// </summary>
public class SelfTargetBehavior : TargetBehavior
{
    override public bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        return base.IsValidAbilityTarget(gameState, player, target) && target == player;
    }
}
