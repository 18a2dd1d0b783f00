public enum TauntPhase
{
    Day,
    Night,
    Dead
}
