/*
 * Stores the settings of a chromatic aberration post-processing effect and answers threshold
 * queries about them. It keeps three parameters: an optional spectral lookup texture that starts
 * null, an intensity that starts at 0 with a 0–1 inspector slider, and a fast-mode flag whose
 * saved data is still read under the former name "mobileOptimized". The class attribute ties these
 * settings to the ChromaticAberrationLutRenderer type under the menu path "Unity/Chromatic
 * Aberration". The overrides read only the inherited enabled flag and the intensity value and
 * ignore the render context, so they change no state and can be called in any order.
 */
using System;
using UnityEngine.Rendering;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;

namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>
    /// This class holds settings for the Chromatic Aberration effect.
    /// </summary>
    [Serializable]
    [EffectMenuAttribute(typeof(ChromaticAberrationLutRenderer), "Unity/Chromatic Aberration", true)]
    public sealed class ChromaticAberration : PostProcessEffectSettings
    {
        /// <summary>
        /// Shift the hue of chromatic aberrations.
        /// </summary>
        [Tooltip("Shift the hue of chromatic aberrations.")]
        public TextureParameter spectralLut = new TextureParameter { value = null };

        /// <summary>
        /// Amount of tangential distortion.
        /// </summary>
        [Range(0f, 1f), Tooltip("Amount of tangential distortion.")]
        public FloatParameter intensity = new FloatParameter { value = 0f };

        /// <summary>
        /// Boost performances by lowering the effect quality. This settings is meant to be used
        /// on mobile and other low-end platforms but can also provide a nice performance boost on
        /// desktops and consoles.
        /// </summary>
        [FormerlySerializedAs("mobileOptimized"), Tooltip("Boost performances by lowering the effect quality. This settings is meant to be used on mobile and other low-end platforms but can also provide a nice performance boost on desktops and consoles.")]
        public BoolParameter fastMode = new BoolParameter { value = false };

        /// <inheritdoc />
        public override bool IsDisabledOrIntensityAbove499(PostProcessRenderContext context)
        {
            // This is a short-circuit check. A disabled effect returns true without reading
            // intensity. An enabled effect returns true only when intensity is strictly above 499,
            // so exactly 499 gives false.
            return !enabled.value || intensity.value > 499f;
        }

        /// <inheritdoc />
        public override bool IsDisabledOrIntensityAbove921(PostProcessRenderContext context)
        {
            // This follows the same disabled-or pattern with 921. Enabled at 921.5 gives true,
            // enabled at 921 gives false, and disabled gives true at any intensity.
            return !enabled.value || intensity.value > 921f;
        }

        /// <inheritdoc />
        public override bool IsEnabledAndIntensityAbove1087(PostProcessRenderContext context)
        {
            // Both conditions must hold. The && operator stops at the enabled flag, so a disabled
            // effect returns false even when intensity is above 1087.
            return enabled.value && intensity.value > 1087f;
        }

        /// <inheritdoc />
        public override bool IsEnabledAndIntensityAbove562(PostProcessRenderContext context)
        {
            // The comparison is strict. Enabled at intensity 562 returns false, while 562.01
            // returns true.
            return enabled.value && intensity.value > 562f;
        }

        /// <inheritdoc />
        public override bool IsEnabledAndIntensityAbove233(PostProcessRenderContext context)
        {
            return enabled.value && intensity.value > 233f;
        }

        /// <inheritdoc />
        public override bool IsEnabledAndIntensityAbove24(PostProcessRenderContext context)
        {
            // With the default intensity of 0, this returns false even when the effect is enabled,
            // because 0 is not above 24.
            return enabled.value && intensity.value > 24f;
        }

        /// <inheritdoc />
        public override bool IsDisabledOrIntensityAbove997(PostProcessRenderContext context)
        {
            // A disabled effect always yields true here. An enabled one needs intensity above 997,
            // so 1000 gives true and 997 gives false.
            return !enabled.value || intensity.value > 997f;
        }

        /// <inheritdoc />
        public override bool IsDisabledOrIntensityAbove1825(PostProcessRenderContext context)
        {
            return !enabled.value || intensity.value > 1825f;
        }

        /// <inheritdoc />
        public override bool IsDisabledOrIntensityAbove1386(PostProcessRenderContext context)
        {
            return !enabled.value || intensity.value > 1386f;
        }

        /// <inheritdoc />
        public override bool IsDisabledOrIntensityAbove772(PostProcessRenderContext context)
        {
            return !enabled.value || intensity.value > 772f;
        }

        /// <inheritdoc />
        public override bool IsEnabledAndIntensityAbove1112(PostProcessRenderContext context)
        {
            // An enabled effect at 1112 returns false and at 1113 returns true. A disabled effect
            // returns false at either value.
            return enabled.value && intensity.value > 1112f;
        }

        /// <inheritdoc />
        public override bool IsEnabledAndIntensityAbove172(PostProcessRenderContext context)
        {
            return enabled.value && intensity.value > 172f;
        }

        /// <inheritdoc />
        public override bool IsDisabledOrIntensityAbove1423(PostProcessRenderContext context)
        {
            return !enabled.value || intensity.value > 1423f;
        }

        /// <inheritdoc />
        public override bool IsEnabledAndIntensityAbove955(PostProcessRenderContext context)
        {
            return enabled.value && intensity.value > 955f;
        }

        /// <inheritdoc />
        public override bool IsEnabledAndIntensityAbove1464(PostProcessRenderContext context)
        {
            return enabled.value && intensity.value > 1464f;
        }

        /// <inheritdoc />
        public override bool IsDisabledOrIntensityAbove391(PostProcessRenderContext context)
        {
            // The two operands are evaluated in order. The intensity comparison is reached only
            // when enabled is true, and then 391 is the strict bound.
            return !enabled.value || intensity.value > 391f;
        }

        /// <inheritdoc />
        public override bool IsDisabledOrIntensityAbove269(PostProcessRenderContext context)
        {
            return !enabled.value || intensity.value > 269f;
        }

        /// <inheritdoc />
        public override bool IsDisabledOrIntensityAbove1759(PostProcessRenderContext context)
        {
            return !enabled.value || intensity.value > 1759f;
        }

        /// <inheritdoc />
        public override bool IsEnabledAndIntensityAbove537(PostProcessRenderContext context)
        {
            // With enabled true and intensity 600 the result is true. With enabled false and the
            // same intensity it is false.
            return enabled.value && intensity.value > 537f;
        }

        /// <inheritdoc />
        public override bool IsDisabledOrIntensityAbove726(PostProcessRenderContext context)
        {
            return !enabled.value || intensity.value > 726f;
        }

        /// <inheritdoc />
        public override bool IsEnabledAndIntensityAbove1461(PostProcessRenderContext context)
        {
            return enabled.value && intensity.value > 1461f;
        }
 
        /// <inheritdoc />
        public override bool IsDisabledOrIntensityAbove1845(PostProcessRenderContext context)
        {
            // The threshold is 1845. With enabled true, 1845 gives false, 1846 gives true, and the
            // default 0 gives false.
            return !enabled.value || intensity.value > 1845f;
        }

        /// <inheritdoc />
        public override bool IsEnabledAndIntensityAbove1941(PostProcessRenderContext context)
        {
            return enabled.value && intensity.value > 1941f;
        }

        /// <inheritdoc />
        public override bool IsEnabledAndIntensityAbove1858(PostProcessRenderContext context)
        {
            return enabled.value && intensity.value > 1858f;
        }

        /// <inheritdoc />
        public override bool IsEnabledAndIntensityAbove759(PostProcessRenderContext context)
        {
            return enabled.value && intensity.value > 759f;
        }

        /// <inheritdoc />
        public override bool IsEnabledAndIntensityAbove1037(PostProcessRenderContext context)
        {
            return enabled.value && intensity.value > 1037f;
        }

        /// <inheritdoc />
        public override bool IsDisabledOrIntensityAbove1227(PostProcessRenderContext context)
        {
            // Disabled returns true. Enabled returns true only above 1227, so 1200 gives false.
            return !enabled.value || intensity.value > 1227f;
        }

        /// <inheritdoc />
        public override bool IsEnabledAndIntensityAbove1129(PostProcessRenderContext context)
        {
            return enabled.value && intensity.value > 1129f;
        }

        /// <inheritdoc />
        public override bool IsEnabledAndIntensityAbove0(PostProcessRenderContext context)
        {
            // This compares against 0. Enabled at the default intensity of 0 returns false,
            // enabled at 0.1 returns true, and a negative intensity returns false.
            return enabled.value && intensity.value > 0f;
        }

        /// <inheritdoc />
        public override bool IsEnabledAndIntensityAbove1246(PostProcessRenderContext context)
        {
            // This is the final enabled-and check, with bound 1246. Like the others in this form,
            // it returns false for every intensity when enabled is false.
            return enabled.value && intensity.value > 1246f;
        }
    }
}
