/*
 * A four-part version number; Serializable lets Unity serialize its public fields.
 */
using System;

namespace Services
{
    [Serializable]
    public class VersionInfo
    {
        public int major;
        public int minor;
        public int patch;
        public int build;
    }
}
