/*
 * A catalog groups numbered entries under a string Id, and each entry carries a label, a color and
 * role configurations.
 */
using System.Collections.Generic;
using UnityEngine;

public class Catalog
{
    public string Id;

    public List<Entry> Entries = new List<Entry>();

    public class Entry
    {
        public int Id;
        public string Label;
        public Color Color;
        public List<RoleConfig> RoleConfigs = new List<RoleConfig>();
    }
}
