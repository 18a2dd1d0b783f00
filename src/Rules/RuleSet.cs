/*
 * A named list of Rule objects, which starts empty rather than null.
 */
using System.Collections.Generic;

namespace Rules
{
    public class RuleSet {
        public string Name;
        public List<Rule> Rules = new List<Rule>();
    }
}
