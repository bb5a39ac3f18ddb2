// Stand-in for Unity's engine: art assets (blank placeholders): Texture, Texture2D, Sprite, Material, AudioClip, TextAsset.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width
        {
            get { return 100; }
        }

        public virtual int height
        {
            get { return 100; }
        }
    }

    public class Texture2D : Texture
    {
        int w = 100, h = 100;

        public Texture2D(int width, int height)
        {
            w = width;
            h = height;
        }

        Texture2D()
        {
        }

        public override int width
        {
            get { return w; }
        }

        public override int height
        {
            get { return h; }
        }
    }

    public class Sprite : Object
    {
        Texture2D tex = new Texture2D(100, 100);

        public Texture2D texture
        {
            get { return tex; }
        }

        public Rect rect
        {
            get { return new Rect(0f, 0f, tex.width, tex.height); }
        }
    }

    public class Material : Object
    {
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            textures = new Dictionary<string, Texture>(source.textures);
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public void SetTexture(string propertyName, Texture value)
        {
            textures[propertyName] = value;
        }

        public Texture GetTexture(string propertyName)
        {
            Texture t;
            return textures.TryGetValue(propertyName, out t) ? t : null;
        }

        public void SetColor(string propertyName, Color value)
        {
            colors[propertyName] = value;
        }

        public Color GetColor(string propertyName)
        {
            Color c;
            return colors.TryGetValue(propertyName, out c) ? c : Color.white;
        }

        public void SetFloat(string propertyName, float value)
        {
            floats[propertyName] = value;
        }

        public float GetFloat(string propertyName)
        {
            float f;
            return floats.TryGetValue(propertyName, out f) ? f : 0f;
        }
    }

    public class AudioClip : Object
    {
    }

    public class TextAsset : Object
    {
        string content;
        byte[] data;

        public TextAsset() : this("")
        {
        }

        public TextAsset(string text)
        {
            content = text;
            data = System.Text.Encoding.UTF8.GetBytes(text);
        }

        internal TextAsset(string text, byte[] bytes)
        {
            content = text;
            data = bytes;
        }

        public string text
        {
            get { return content; }
        }

        public byte[] bytes
        {
            get { return data; }
        }
    }
}
