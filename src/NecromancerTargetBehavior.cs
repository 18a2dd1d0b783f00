/// <summary>
/// After the base checks, accepts another player whose role lacks RestfulDead and whose tags pass
/// Matches, with Dead first and Cleaned, Stoned and Rotten third. A Necronomicon holder may also
/// target themselves.
/// </summary>
public class NecromancerTargetBehavior : TargetBehavior
{
    override public bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        return base.IsValidAbilityTarget(gameState, player, target) &&
            (target != player && target.CurrentRole != null &&
            target.CurrentRole.Tags.IsSet(RoleTag.RestfulDead) == false &&
            target.Tags.Matches(new[] { PlayerTag.Dead }, null,
            new[] {
                PlayerTag.Cleaned,
                PlayerTag.Stoned,
                PlayerTag.Rotten}) ||
            target == player && player.Tags.IsSet(PlayerTag.Necronomicon));
    }
}
