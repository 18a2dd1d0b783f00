/// <summary>
/// After the base checks, accepts any living player other than the actor who does not yet carry the
/// Infected tag.
/// </summary>
public class PlaguebearerTargetBehavior : TargetBehavior
{
    public override bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        return base.IsValidAbilityTarget(gameState, player, target) &&
                target.IsAlive &&
                target != player &&
                !target.Tags.IsSet(PlayerTag.Infected);
    }
}
