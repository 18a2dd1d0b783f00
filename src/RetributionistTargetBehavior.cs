/// <summary>
/// After the base checks, accepts a connected target of the player's faction whose tags pass
/// Matches, with Dead first and Cleaned and Stoned third. Rotten is not listed here, and the
/// target's CurrentRole is read without a null check.
/// </summary>
public class RetributionistTargetBehavior : TargetBehavior
{
    override public bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        return base.IsValidAbilityTarget(gameState, player, target) &&
               target.Tags.Matches(new[] { PlayerTag.Dead }, null,
                                                                new[] {
                                                                    PlayerTag.Cleaned,
                                                                    PlayerTag.Stoned
                                                                }) &&
               target.CurrentRole.Faction == player.CurrentRole.Faction && target.IsConnected;
    }
}
