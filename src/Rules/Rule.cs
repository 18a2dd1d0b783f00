/*
 * Forms a tree of rules. Each Rule carries a name, MatchType and count, child Rules, and named
 * conditions that map to string pairs. Both lists start empty, not null.
 */
using System;
using System.Collections.Generic;

namespace Rules
{
    public class Rule {
        public string Name;
        public MatchType Type;
        public int Count;
        public List<Rule> Rules = new List<Rule>();
        public List<KeyValuePair<string, Dictionary<string, string>>> Conditions = new List<KeyValuePair<string, Dictionary<string, string>>>();
    }
}
