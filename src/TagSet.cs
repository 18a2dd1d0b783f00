using System;
using System.Collections.Generic;

/// <summary>
/// The tags set on a player, role or game.
/// </summary>
public class TagSet<T> where T : struct, Enum
{
    private HashSet<T> tags_ = new HashSet<T>();

    public void Set(T tag) { tags_.Add(tag); }

    public bool IsSet(T tag) { return tags_.Contains(tag); }

    /// <summary>
    /// Every tag of all set, at least one of any (when any has tags) and none of none; null means
    /// no condition.
    /// </summary>
    public bool Matches(IEnumerable<T> all, IEnumerable<T> any, IEnumerable<T> none)
    {
        if (all != null)
            foreach (var t in all) if (!IsSet(t)) return false;
        if (none != null)
            foreach (var t in none) if (IsSet(t)) return false;
        if (any == null) return true;
        var given = false;
        foreach (var t in any) { if (IsSet(t)) return true; given = true; }
        return !given;
    }
}
