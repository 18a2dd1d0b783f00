/// <summary>
/// Skips the base checks. A living, unblocked player may target themselves while uses remain, or,
/// with the Necronomicon tag, any target with no role or of another faction. The target's life is
/// not checked.
/// </summary>
public class MedusaTargetBehavior : TargetBehavior
{
    override public bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        return !player.Tags.IsSet(PlayerTag.RoleBlocked) &&
               player.IsAlive &&
               (player == target && player.AbilitiesRemaining != 0 ||
                player.Tags.IsSet(PlayerTag.Necronomicon) &&
               (target.CurrentRole == null || target.CurrentRole.Faction != player.CurrentRole.Faction)) &&
               (gameState.InNightAbilityPhase() && player.CurrentRole.Tags.IsSet(RoleTag.NightAbility) ||
                gameState.InDayAbilityPhase() && player.CurrentRole.Tags.IsSet(RoleTag.DayAbility));
    }
}
