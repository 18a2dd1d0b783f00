namespace Rules
{
    /// <summary>
    /// How a rule's nested rules must match; AtLeast and AtMost compare with Rule.Count.
    /// </summary>
    public enum MatchType {
        All,
        Any,
        None,
        AtLeast,
        AtMost
    }
}
