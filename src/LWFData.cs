using UnityEngine;

namespace Salem.Loading {
    /// <summary>
    /// An LWF animation's data file and its texture, as read by UIController.GetLWFData.
    /// </summary>
    public class LWFData {
        public Texture2D Texture;
        public byte[] Data;
    }
}
