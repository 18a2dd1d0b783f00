/// <summary>
/// Flags a role can carry, kept in Role.Tags through a TagSet.
/// </summary>
public enum RoleTag
{
    NightAbility,
    DayAbility,
    DeferredAbilityUse,
    IndependentWinCondition,
    RestfulDead,
    Forgettable
}
