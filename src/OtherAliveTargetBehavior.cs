/// <summary>
/// After the base checks, accepts any living target other than the acting player.
/// </summary>
public class OtherAliveTargetBehavior : TargetBehavior
{
    public override bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        return base.IsValidAbilityTarget(gameState, player, target) &&
               target.IsAlive && target != player;
    }
}
