/// <summary>
/// Skips the base checks and requires a living player and a different living target. At night the
/// player also needs uses left, a night past the first and a target equal to FixedTarget. By day
/// DayAbility alone suffices.
/// </summary>
public class JailorTargetBehavior : TargetBehavior
{
    override public bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        return player != target && 
                player.IsAlive &&
                target.IsAlive &&
               (player.AbilitiesRemaining > 0 &&
                gameState.InNightAbilityPhase() && player.CurrentRole.Tags.IsSet(RoleTag.NightAbility) &&
                gameState.NightNumber > 1 && player.FixedTarget == target ||
                gameState.InDayAbilityPhase() && player.CurrentRole.Tags.IsSet(RoleTag.DayAbility));
    }
}
