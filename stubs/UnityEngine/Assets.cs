// Stand-in for the Unity engine: the asset types (Sprite, Texture2D, AudioClip, TextAsset) and AudioType.
using System;
using System.Buffers.Binary;

namespace UnityEngine {
    public enum AudioType { UNKNOWN = 0, MPEG = 13 }

    public class Texture2D : Object {
        static readonly byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public int width { get; private set; }
        public int height { get; private set; }

        // Reads the size from a PNG's IHDR chunk; anything else is refused.
        public bool LoadImage(byte[] data) {
            // Unity's LoadImage also takes JPG and loads the pixels; this stub keeps only a PNG's
            // size.
            if (data == null || data.Length < 24 || !data.AsSpan(0, 8).SequenceEqual(png)) return false;
            width = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16));
            height = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20));
            return true;
        }
    }

    public class Sprite : Object {
        public Texture2D texture { get; private set; }
        /// <summary>
        /// Unity keeps the rect and pivot; this stub drops them.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
    }

    public class AudioClip : Object {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
            return new AudioClip { name = name };
        }
    }

    public class TextAsset : Object {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }
}
