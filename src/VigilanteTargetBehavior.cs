/// <summary>
/// After the base checks, accepts another living player. A VigilanteKilledTown tag on the actor
/// blocks every target.
/// </summary>
public class VigilanteTargetBehavior : TargetBehavior
{
    override public bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        return base.IsValidAbilityTarget(gameState, player, target) && 
               target.IsAlive &&
               !player.Tags.IsSet(PlayerTag.VigilanteKilledTown) &&
               player != target;
    }
}
