/*
 * Stores server flags as booleans by index and raises OnServerFlagChanged for each index that is
 * new or whose value differs from the stored one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class UserServerFlags {
    public const int FREE_COVEN = 0;

    /// <summary>
    /// Starts as a no-op delegate so SetFlags can invoke it without a null check.
    /// </summary>
    public Action<int, bool> OnServerFlagChanged = (ignored, ignoredButAgainUguu) => { };

    private List<bool> m_flags = new List<bool>();

    public void SetFlags(List<bool> flags)
    {
        for(int i = 0; i < flags.Count; i ++) {
            bool flag = flags[i];
            if(i >= m_flags.Count) {
                m_flags.Add( flag );
                OnServerFlagChanged(i, flag);
            } else if( m_flags[i] != flag) {
                m_flags[i] = flag;
                OnServerFlagChanged(i, flag);
            }
        }
        // The caller's list becomes the stored one, so later edits to it by the caller bypass the
        // callback. If the new list is shorter, the dropped indices are not reported.
        m_flags = flags;
    }

    public bool CheckFlag( int flagId ) {
        // An index past the end reads as false. A negative index throws
        // ArgumentOutOfRangeException.
        if( flagId >= m_flags.Count ) {
            return false;
	}
        return m_flags[flagId];
    }
}
