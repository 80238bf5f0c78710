// Stand-in for the game engine, which is not available here: the scene objects the package and
// its host call, and nothing more.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Rendering;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine owns; it reads as false where it is null.
    /// </summary>
    public class Object
    {
        public string name { get; set; }

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null);
        }
    }

    public sealed class GameObject : Object
    {
        readonly List<Component> m_Components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            m_Components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var component in m_Components)
            {
                if (component is T found)
                    return found;
            }

            return null;
        }

        /// <summary>
        /// Calls the method of that name, public or not, on each component that has one. This is
        /// how the engine sends its messages (OnEnable, Update, OnPreRender, ...).
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var component in m_Components.ToArray())
            {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (method != null)
                    method.Invoke(component, null);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>
    /// A camera that renders nothing: it holds the command buffers attached at each event, so that
    /// what a frame asked for can be read.
    /// </summary>
    public sealed class Camera : Behaviour
    {
        readonly Dictionary<CameraEvent, List<CommandBuffer>> m_Buffers = new Dictionary<CameraEvent, List<CommandBuffer>>();

        public int pixelWidth { get; set; }
        public int pixelHeight { get; set; }

        public void AddCommandBuffer(CameraEvent evt, CommandBuffer buffer)
        {
            List<CommandBuffer> buffers;
            if (!m_Buffers.TryGetValue(evt, out buffers))
                m_Buffers.Add(evt, buffers = new List<CommandBuffer>());
            buffers.Add(buffer);
        }

        public void RemoveCommandBuffer(CameraEvent evt, CommandBuffer buffer)
        {
            List<CommandBuffer> buffers;
            if (m_Buffers.TryGetValue(evt, out buffers))
                buffers.Remove(buffer);
        }

        public CommandBuffer[] GetCommandBuffers(CameraEvent evt)
        {
            List<CommandBuffer> buffers;
            return m_Buffers.TryGetValue(evt, out buffers) ? buffers.ToArray() : new CommandBuffer[0];
        }
    }

    public static class Time
    {
        /// <summary>
        /// Set by whoever plays the engine, once a frame.
        /// </summary>
        public static int renderedFrameCount { get; set; }
    }

    public static class SystemInfo
    {
        public static bool supportsMotionVectors { get; set; } = true;

        /// <summary>
        /// Every format is supported but those listed here.
        /// </summary>
        public static readonly List<RenderTextureFormat> unsupportedRenderTextureFormats = new List<RenderTextureFormat>();

        public static bool SupportsRenderTextureFormat(RenderTextureFormat format)
        {
            return !unsupportedRenderTextureFormats.Contains(format);
        }
    }

    public static class GUI
    {
        /// <summary>
        /// What was drawn where, in order; the host clears it when a new frame's GUI starts.
        /// </summary>
        public static readonly List<(Rect rect, Texture texture)> drawn = new List<(Rect rect, Texture texture)>();

        public static void DrawTexture(Rect position, Texture image)
        {
            drawn.Add((position, image));
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public readonly string tooltip;

        public TooltipAttribute(string tooltip)
        {
            this.tooltip = tooltip;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public readonly string componentMenu;
        public readonly int componentOrder;

        public AddComponentMenu(string menuName, int order)
        {
            componentMenu = menuName;
            componentOrder = order;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute
    {
        public readonly string oldName;

        public FormerlySerializedAsAttribute(string oldName)
        {
            this.oldName = oldName;
        }
    }
}
