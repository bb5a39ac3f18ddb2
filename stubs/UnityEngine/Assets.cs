// Stand-in for Unity's engine: art assets (blank placeholders): Texture, Texture2D, Sprite, Material, TextAsset.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    /// <summary>
    /// Only a private constructor here, unlike Unity's public Texture2D(width, height).
    /// </summary>
    public class Texture2D : Texture
    {
        Texture2D()
        {
        }
    }

    // A blank placeholder of 100 by 100 pixels.
    public class Sprite : Object
    {
        /// <summary>
        /// The rect is fixed at 0,0,100,100; in Unity it is the sprite's area within its texture.
        /// </summary>
        public Rect rect
        {
            get { return new Rect(0f, 0f, 100f, 100f); }
        }
    }

    public class Material : Object
    {
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            textures = new Dictionary<string, Texture>(source.textures);
            colors = new Dictionary<string, Color>(source.colors);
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
    }

    public class TextAsset : Object
    {
        string content;

        internal TextAsset(string text)
        {
            content = text;
        }

        public string text
        {
            get { return content; }
        }
    }
}
