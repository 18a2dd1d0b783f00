/// <summary>
/// Lets a dead player with uses left act on a target not tagged Dead, in a phase their role's tags
/// allow. It skips the base checks, which demand a living player.
/// </summary>
public class DeadToAliveTargetBehavior : TargetBehavior
{
    override public bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        return !player.IsAlive &&
               player.AbilitiesRemaining != 0 &&
               (gameState.InNightAbilityPhase() && player.CurrentRole.Tags.IsSet(RoleTag.NightAbility) ||
                gameState.InDayAbilityPhase() && player.CurrentRole.Tags.IsSet(RoleTag.DayAbility)) &&
                !target.Tags.IsSet(PlayerTag.Dead);
    }
}
