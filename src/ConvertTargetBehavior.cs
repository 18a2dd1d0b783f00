/// <summary>
/// After the base checks, accepts a living target that has no role or belongs to another faction,
/// and only when the player carries the CanConvert tag.
/// </summary>
public class ConvertTargetBehavior : TargetBehavior
{
    override public bool IsValidAbilityTarget(GameState gameState, Player player, Player target)
    {
        return base.IsValidAbilityTarget(gameState, player, target) &&
            (target.CurrentRole == null || target.CurrentRole.Faction != player.CurrentRole.Faction) &&
            target.IsAlive && 
            player.Tags.IsSet(PlayerTag.CanConvert);
    }
}
