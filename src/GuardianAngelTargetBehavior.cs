/// <summary>
/// Allows only the player's GoalTarget and skips the base checks, with no alive check on either
/// side. The player needs uses left, no RoleBlocked tag and a phase matching their role's tags.
/// </summary>
public class GuardianAngelTargetBehavior : TargetBehavior
{
    override public bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        return !player.Tags.IsSet(PlayerTag.RoleBlocked) &&
               player.GoalTarget == target &&
               player.AbilitiesRemaining != 0 &&
               (gameState.InNightAbilityPhase() && player.CurrentRole.Tags.IsSet(RoleTag.NightAbility) ||
                gameState.InDayAbilityPhase() && player.CurrentRole.Tags.IsSet(RoleTag.DayAbility));
    }
}
