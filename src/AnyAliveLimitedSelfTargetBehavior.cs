/// <summary>
/// Decides whether a player may use an ability on a target without the base checks. The player must
/// be alive and not role-blocked, the target must be alive, and the phase must match a night or day
/// ability tag.
/// </summary>
public class AnyAliveLimitedSelfTargetBehavior : TargetBehavior
{
    override public bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        // Targeting oneself needs a nonzero AbilitiesRemaining, while any other living target
        // needs no uses left.
        return !player.Tags.IsSet(PlayerTag.RoleBlocked) &&
               player.IsAlive &&
               (player != target || player.AbilitiesRemaining != 0) &&
               target.IsAlive &&
            (gameState.InNightAbilityPhase() && player.CurrentRole.Tags.IsSet(RoleTag.NightAbility) ||
             gameState.InDayAbilityPhase() && player.CurrentRole.Tags.IsSet(RoleTag.DayAbility));
    }
}
