/// <summary>
/// Sets the default player checks that subclasses extend. The player must be alive, unblocked and
/// have a nonzero ability count, with negatives passing. A deferred-ability role must be past night
/// one, and a FullmoonAttack tag needs a full moon. The phase must match the role's ability tags.
/// </summary>
public class TargetBehavior
{
    public virtual bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        return !player.Tags.IsSet(PlayerTag.RoleBlocked) &&
               player.IsAlive &&
               (!player.CurrentRole.Tags.IsSet(RoleTag.DeferredAbilityUse) ||
                gameState.NightNumber > 1) &&
               (!player.Tags.IsSet(PlayerTag.FullmoonAttack) ||
                gameState.Tags.IsSet(GameTag.FullMoon)) &&
               player.AbilitiesRemaining != 0 &&
            (gameState.InNightAbilityPhase() && player.CurrentRole.Tags.IsSet(RoleTag.NightAbility) ||
             gameState.InDayAbilityPhase() && player.CurrentRole.Tags.IsSet(RoleTag.DayAbility));
    }
}
