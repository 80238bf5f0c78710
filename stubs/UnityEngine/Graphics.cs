// Stand-in for the game engine, which is not available here: textures, shaders, buffers and
// materials hold their names and values only, since nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public enum RenderTextureFormat
    {
        ARGB32,
        ARGBHalf,
        RGHalf
    }

    public enum FilterMode
    {
        Point,
        Bilinear
    }

    public enum MeshTopology
    {
        Triangles
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            this.format = format;
        }

        public RenderTextureFormat format { get; private set; }

        /// <summary>
        /// The render target the next drawing goes to; null is the screen.
        /// </summary>
        public static RenderTexture active { get; set; }

        public void Release()
        {
            // No GPU memory is held here, so there is nothing to free.
        }
    }

    public sealed class Shader : Object
    {
        static readonly List<string> s_PropertyNames = new List<string>();

        public Shader(string name)
        {
            this.name = name;
        }

        public bool isSupported { get; set; } = true;

        /// <summary>
        /// Gives each property name one id, the same on every call.
        /// </summary>
        public static int PropertyToID(string name)
        {
            int id = s_PropertyNames.IndexOf(name);
            if (id < 0)
            {
                id = s_PropertyNames.Count;
                s_PropertyNames.Add(name);
            }

            return id;
        }

        internal static string IDToPropertyName(int id)
        {
            return s_PropertyNames[id];
        }
    }

    public sealed class ComputeShader : Object
    {
        readonly List<string> m_Kernels = new List<string>();

        public ComputeShader(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Gives each kernel name of this shader one index, the same on every call.
        /// </summary>
        public int FindKernel(string name)
        {
            int index = m_Kernels.IndexOf(name);
            if (index < 0)
            {
                index = m_Kernels.Count;
                m_Kernels.Add(name);
            }

            return index;
        }

        internal string KernelName(int index)
        {
            return m_Kernels[index];
        }
    }

    public sealed class ComputeBuffer
    {
        public ComputeBuffer(int count, int stride)
        {
            this.count = count;
            this.stride = stride;
        }

        public int count { get; private set; }
        public int stride { get; private set; }

        public void Release()
        {
            // No GPU memory is held here, so there is nothing to free.
        }

        public override string ToString()
        {
            return "ComputeBuffer(" + count + "x" + stride + ")";
        }
    }

    public sealed class Material : Object
    {
        List<string> m_Keywords = new List<string>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Shader shader { get; private set; }

        public string[] shaderKeywords
        {
            get { return m_Keywords.ToArray(); }
            set { m_Keywords = new List<string>(value); }
        }

        public void EnableKeyword(string keyword)
        {
            if (!m_Keywords.Contains(keyword))
                m_Keywords.Add(keyword);
        }
    }

    /// <summary>
    /// Values set for one draw, kept by property id in the order they were first set.
    /// </summary>
    public sealed class MaterialPropertyBlock
    {
        readonly Dictionary<int, object> m_Values = new Dictionary<int, object>();
        readonly List<int> m_Order = new List<int>();

        void Set(int nameID, object value)
        {
            if (!m_Values.ContainsKey(nameID))
                m_Order.Add(nameID);
            m_Values[nameID] = value;
        }

        public void SetVector(int nameID, Vector4 value)
        {
            Set(nameID, value);
        }

        public void SetFloat(int nameID, float value)
        {
            Set(nameID, value);
        }

        public void SetBuffer(int nameID, ComputeBuffer value)
        {
            Set(nameID, value);
        }

        public void SetTexture(int nameID, Texture value)
        {
            Set(nameID, value);
        }

        public override string ToString()
        {
            return string.Join(" ", m_Order.Select(id => Shader.IDToPropertyName(id) + "=" + Describe(m_Values[id])));
        }

        internal static string Describe(object value)
        {
            var texture = value as Texture;
            if (texture != null)
                return texture.name;
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
