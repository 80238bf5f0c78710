using System;

namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>
    /// The untyped base of every parameter, so that one parameter can be handed to another
    /// without knowing its value type.
    /// </summary>
    [Serializable]
    public abstract class ParameterOverride
    {
    }

    /// <summary>
    /// A parameter of an effect's settings, holding a value of type <typeparamref name="T"/>.
    /// </summary>
    [Serializable]
    public class ParameterOverride<T> : ParameterOverride
    {
        /// <summary>
        /// The value stored in this parameter.
        /// </summary>
        public T value;

        /// <summary>
        /// Takes <paramref name="to"/> once <paramref name="t"/> is above 0, else
        /// <paramref name="from"/>; a value that can't be interpolated switches at once.
        /// </summary>
        public virtual void BlendSplineBase(T from, T to, float t)
        {
            value = t > 0f ? to : from;
        }

        public virtual void BlendSplineGamma(T from, T to, float t)
        {
            BlendSplineBase(from, to, t);
        }

        public virtual void BlendSplineOverride(T from, T to, float t)
        {
            BlendSplineBase(from, to, t);
        }

        public virtual void BlendSplineMix(T from, T to, float t)
        {
            BlendSplineBase(from, to, t);
        }

        /// <summary>
        /// Takes the value of the given parameter, which holds the same type.
        /// </summary>
        internal virtual void ApplyFrameOverride(ParameterOverride parameter)
        {
            value = ((ParameterOverride<T>)parameter).value;
        }

        internal virtual void SyncFrameCore(ParameterOverride parameter)
        {
            ApplyFrameOverride(parameter);
        }

        /// <summary>
        /// A plain value has nothing to reset.
        /// </summary>
        protected internal virtual void ResetSplineOverride()
        {
        }
    }

    [Serializable] public sealed class FloatParameter : ParameterOverride<float> {}
    [Serializable] public sealed class IntParameter : ParameterOverride<int> {}
    [Serializable] public sealed class BoolParameter : ParameterOverride<bool> {}
    [Serializable] public sealed class ColorParameter : ParameterOverride<Color> {}
    [Serializable] public sealed class Vector2Parameter : ParameterOverride<Vector2> {}
    [Serializable] public sealed class TextureParameter : ParameterOverride<Texture> {}
}
