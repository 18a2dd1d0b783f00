/// <summary>
/// After the base checks, accepts only dead targets whose role lacks Forgettable. The target's
/// CurrentRole is read without a null check.
/// </summary>
public class NonForgettableDeadTargetBehavior : TargetBehavior
{
    override public bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        return base.IsValidAbilityTarget(gameState, player, target) &&
               !target.IsAlive &&
               !target.CurrentRole.Tags.IsSet(RoleTag.Forgettable);
    }
}
