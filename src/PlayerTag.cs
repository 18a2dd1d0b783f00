/// <summary>
/// Flags a player can carry, kept in Player.Tags through a TagSet.
/// </summary>
public enum PlayerTag
{
    Dead,
    RoleBlocked,
    Revealed,
    CanConvert,
    FullmoonAttack,
    Necronomicon,
    Cleaned,
    Stoned,
    Rotten,
    RecentlyDueled,
    Infected,
    TrapReady,
    TrapSet,
    VigilanteKilledTown
}
