/// <summary>
/// Skips the base checks and allows night-phase targets for a living player, except those tagged
/// Revealed or Dead. Self-targeting needs AbilitiesRemaining above zero.
/// </summary>
public class DoctorTargetBehavior : TargetBehavior
{
    public override bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        return player.IsAlive &&
            gameState.InNightAbilityPhase() &&
                ((target == player && player.AbilitiesRemaining > 0) || target != player) &&
                !target.Tags.IsSet(PlayerTag.Revealed) &&
                !target.Tags.IsSet(PlayerTag.Dead);
    }
}
