/// <summary>
/// After the base checks, accepts any living player other than the actor who is not tagged
/// RecentlyDueled.
/// </summary>
public class PirateTargetBehavior : TargetBehavior
{
    public override bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        return base.IsValidAbilityTarget(gameState, player, target) &&
               target.IsAlive &&
                target != player &&
               !target.Tags.IsSet(PlayerTag.RecentlyDueled);
    }
}
