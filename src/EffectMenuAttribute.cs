using System;

namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>
    /// Names the renderer of an effect's settings, its menu entry, and whether it shows in the
    /// scene view.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class EffectMenuAttribute : Attribute
    {
        public readonly Type renderer;
        public readonly string menuItem;
        public readonly bool allowInSceneView;

        public EffectMenuAttribute(Type renderer, string menuItem, bool allowInSceneView)
        {
            this.renderer = renderer;
            this.menuItem = menuItem;
            this.allowInSceneView = allowInSceneView;
        }
    }
}
