/*
 * Settings for lens distortion are six float parameters, and their Range attributes give the
 * slider limits. The EffectMenu attribute names LensDistortionRenderer as the renderer and keeps
 * the effect out of the scene view.
 */
using System;

namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>
    /// This class holds settings for the Lens Distortion effect.
    /// </summary>
    [Serializable]
    [EffectMenu(typeof(LensDistortionRenderer), "Unity/Lens Distortion", false)]
    public sealed class LensDistortion : PostProcessEffectSettings
    {
        /// <summary>
        /// The default of 0 means no distortion. The sign of the value picks one direction of
        /// bending or the other within ±100.
        /// </summary>
        [Range(-100f, 100f), Tooltip("Total distortion amount.")]
        public FloatParameter intensity = new FloatParameter { value = 0f };

        [Range(0f, 1f), Tooltip("Intensity multiplier on the x-axis.")]
        public FloatParameter intensityX = new FloatParameter { value = 1f };

        [Range(0f, 1f), Tooltip("Intensity multiplier on the y-axis.")]
        public FloatParameter intensityY = new FloatParameter { value = 1f };

        [Range(-1f, 1f), Tooltip("Distortion center point (x-axis).")]
        public FloatParameter centerX = new FloatParameter { value = 0f };

        [Range(-1f, 1f), Tooltip("Distortion center point (y-axis).")]
        public FloatParameter centerY = new FloatParameter { value = 0f };

        /// <summary>
        /// The lower bound is 0.01 rather than 0, so the scale stays positive within the slider
        /// range.
        /// </summary>
        [Range(0.01f, 5f), Tooltip("Global screen scaling.")]
        public FloatParameter scale = new FloatParameter { value = 1f };
    }
}
