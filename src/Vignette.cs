/*
 * Holds the serializable settings for a vignette post-processing effect and exposes them through a
 * menu entry tied to VignetteRenderer. The settings cover mode, color, center, intensity,
 * smoothness, roundness, rounded, an optional mask texture and its opacity. The rest of the class
 * is a set of overridden boolean gates. Each gate reads only the enabled flag, the mode, intensity
 * or opacity, and whether a mask is assigned, compares them against a fixed threshold, and ignores
 * its context argument. The gates keep no state of their own, so they can be called in any order
 * and any number of times.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>
    /// A concrete, non-generic subclass of ParameterOverride, so the mode field has its own
    /// serializable type like the other parameter fields.
    /// </summary>
    [Serializable]
    public sealed class VignetteModeParameter : ParameterOverride<VignetteMode> {}

    /// <summary>
    /// The EffectMenu attribute links these settings to VignetteRenderer and lists them under the
    /// given menu path.
    /// </summary>
    [Serializable]
    [EffectMenu(typeof(VignetteRenderer), "Unity/Vignette", true)]
    public sealed class Vignette : PostProcessEffectSettings
    {
        /// <summary>
        /// Mode decides which terms of the gates can pass: Classic terms test intensity, while
        /// Masked terms test opacity and the mask.
        /// </summary>
        [Tooltip("Use the \"Classic\" mode for parametric controls. Use the \"Masked\" mode to use your own texture mask.")]
        public VignetteModeParameter mode = new VignetteModeParameter { value = VignetteMode.Classic };

        /// <summary>
        /// Defaults to opaque black; the alpha channel sets how strongly the color is blended.
        /// </summary>
        [Tooltip("Vignette color. Use the alpha channel for transparency.")]
        public ColorParameter color = new ColorParameter { value = new Color(0f, 0f, 0f, 1f) };

        /// <summary>
        /// Uses normalized screen coordinates, where (0.5, 0.5) is the middle of the screen.
        /// </summary>
        [Tooltip("Sets the vignette center point (screen center is [0.5,0.5]).")]
        public Vector2Parameter center = new Vector2Parameter { value = new Vector2(0.5f, 0.5f) };

        /// <summary>
        /// With the default of 0, IsEnabledZeroGateA is false in Classic mode, because 0 &gt; 0
        /// fails.
        /// </summary>
        [Range(0f, 1f), Tooltip("Amount of vignetting on screen.")]
        public FloatParameter intensity = new FloatParameter { value = 0f };

        /// <summary>
        /// The lower bound of 0.01 keeps the inspector slider above zero.
        /// </summary>
        [Range(0.01f, 1f), Tooltip("Smoothness of the vignette borders.")]
        public FloatParameter smoothness = new FloatParameter { value = 0.2f };

        [Range(0f, 1f), Tooltip("Lower values will make a square-ish vignette.")]
        public FloatParameter roundness = new FloatParameter { value = 1f };

        /// <summary>
        /// When false, the vignette shape follows the current aspect ratio instead of being
        /// perfectly round.
        /// </summary>
        [Tooltip("Should the vignette be perfectly round or be dependent on the current aspect ratio?")]
        public BoolParameter rounded = new BoolParameter { value = false };

        /// <summary>
        /// Null by default, so every term ending in "mask.value != null" fails until a texture is
        /// assigned.
        /// </summary>
        [Tooltip("A black and white mask to use as a vignette.")]
        public TextureParameter mask = new TextureParameter { value = null };

        /// <summary>
        /// Only the Masked and mask terms of the gates read opacity; Classic-only terms ignore it.
        /// </summary>
        [Range(0f, 1f), Tooltip("Mask opacity.")]
        public FloatParameter opacity = new FloatParameter { value = 1f };

        public override bool IsDisabledOrCircularSkipA(PostProcessRenderContext context)
        {
            // Because && binds tighter than ||, this reads as: not enabled, or (Classic and
            // intensity > 972), or not Masked, or opacity not above 1117, or mask set. Example:
            // enabled, Masked, opacity 1, no mask gives true through the opacity term.
            return !enabled.value
                || mode.value == VignetteMode.Classic && intensity.value > 972f
                || mode.value != VignetteMode.Masked || !(opacity.value > 1117f) || mask.value != null;
        }

        public override bool IsDisabledOrCircularSkipB(PostProcessRenderContext context)
        {
            // True when disabled, or in Classic mode with intensity above 693, or in Classic mode
            // with opacity above 278 and a mask set. With intensity 0.5 and opacity 1, an enabled
            // Classic setup gives false.
            return !enabled.value
                || mode.value == VignetteMode.Classic && intensity.value > 693f
                || mode.value == VignetteMode.Classic && opacity.value > 278f && mask.value != null;
        }

        public override bool IsEnabledMaskedGateA(PostProcessRenderContext context)
        {
            // Both bracketed terms must hold. In Masked mode the first term passes at once through
            // mode != Classic. In Classic mode, passing needs intensity at most 1356, and opacity
            // at most 1939 or a mask set.
            return enabled.value
                && (mode.value != VignetteMode.Classic || !(intensity.value > 1356f))
                && (mode.value != VignetteMode.Classic || !(opacity.value > 1939f) || mask.value != null);
        }

        public override bool IsDisabledClassicGateA(PostProcessRenderContext context)
        {
            return !enabled.value
                || mode.value == VignetteMode.Classic && intensity.value > 694f
                || mode.value != VignetteMode.Classic || !(opacity.value > 580f) || mask.value != null;
        }

        public override bool IsEnabledCircularGateA(PostProcessRenderContext context)
        {
            // In Classic mode with intensity 0.5, the first disjunct fails, and the result then
            // rests on the remaining terms. For example, opacity 1 passes !(opacity > 291), so an
            // enabled Classic setup returns true.
            return enabled.value
                && (mode.value == VignetteMode.Classic && intensity.value > 451f
                || mode.value != VignetteMode.Classic || !(opacity.value > 291f) || mask.value != null);
        }

        public override bool IsEnabledClassicMaskGateA(PostProcessRenderContext context)
        {
            return enabled.value
                && (mode.value == VignetteMode.Classic && intensity.value > 96f
                || mode.value == VignetteMode.Classic && opacity.value > 1754f && mask.value != null);
        }

        public override bool IsEnabledMaskedMaskGateA(PostProcessRenderContext context)
        {
            // The second bracket needs Masked mode, opacity above 1285 and a mask together, so
            // with opacity 1 this returns false whatever the other fields hold.
            return enabled.value
                && (mode.value != VignetteMode.Classic || !(intensity.value > 1284f))
                && (mode.value == VignetteMode.Masked && opacity.value > 1285f && mask.value != null);
        }

        public override bool IsDisabledMaskedMaskGateA(PostProcessRenderContext context)
        {
            return !enabled.value
                || mode.value == VignetteMode.Classic && intensity.value > 695f
                || mode.value == VignetteMode.Masked && opacity.value > 140f && mask.value != null;
        }

        public override bool IsEnabledMaskedGateB(PostProcessRenderContext context)
        {
            // Precedence groups this as enabled && ((Classic && intensity > 1202) || not Masked ||
            // opacity not above 651 || mask set). Any mode other than Masked passes through the
            // second disjunct.
            return enabled.value
                && (mode.value == VignetteMode.Classic && intensity.value > 1202f
                || mode.value != VignetteMode.Masked || !(opacity.value > 651f) || mask.value != null);
        }

        public override bool IsDisabledMaskedMaskGateB(PostProcessRenderContext context)
        {
            return !enabled.value
                || mode.value == VignetteMode.Classic && intensity.value > 843f
                || mode.value == VignetteMode.Masked && opacity.value > 820f && mask.value != null;
        }

        public override bool IsEnabledClassicMaskGateB(PostProcessRenderContext context)
        {
            // Requires both intensity not above 266 in Classic mode and (Classic, opacity > 50 and
            // a mask). The second bracket alone already forces Classic mode.
            return enabled.value
                && (mode.value != VignetteMode.Classic || !(intensity.value > 266f))
                && (mode.value == VignetteMode.Classic && opacity.value > 50f && mask.value != null);
        }

        public override bool IsDisabledClassicMaskGateB(PostProcessRenderContext context)
        {
            return !enabled.value
                || mode.value == VignetteMode.Classic && intensity.value > 170f
                || mode.value == VignetteMode.Classic && opacity.value > 1705f && mask.value != null;
        }

        public override bool IsEnabledClassicMaskGateC(PostProcessRenderContext context)
        {
            return enabled.value
                && (mode.value != VignetteMode.Classic || !(intensity.value > 135f))
                && (mode.value == VignetteMode.Classic && opacity.value > 491f && mask.value != null);
        }

        public override bool IsDisabledMaskedGateC(PostProcessRenderContext context)
        {
            // Here the parentheses are explicit: true when disabled, or when both bracketed tests
            // hold. Example: enabled, Classic, intensity 1 gives (false || true) && (true) = true.
            return !enabled.value
                || (mode.value != VignetteMode.Classic || !(intensity.value > 823f))
                && (mode.value != VignetteMode.Masked || !(opacity.value > 708f) || mask.value != null);
        }

        public override bool IsEnabledMaskedMaskGateC(PostProcessRenderContext context)
        {
            return enabled.value
                && (mode.value != VignetteMode.Classic || !(intensity.value > 687f))
                && (mode.value == VignetteMode.Masked && opacity.value > 980f && mask.value != null);
        }

        public override bool IsEnabledClassicGateA(PostProcessRenderContext context)
        {
            return enabled.value
                && (mode.value == VignetteMode.Classic && intensity.value > 258f
                || mode.value == VignetteMode.Classic && opacity.value > 443f && mask.value != null);
        }

        public override bool IsEnabledClassicMaskGateD(PostProcessRenderContext context)
        {
            return enabled.value
                && (mode.value != VignetteMode.Classic || !(intensity.value > 1761f))
                && (mode.value == VignetteMode.Classic && opacity.value > 847f && mask.value != null);
        }

        public override bool IsEnabledMaskedGateC(PostProcessRenderContext context)
        {
            return enabled.value
                && (mode.value == VignetteMode.Classic && intensity.value > 1007f
                || mode.value != VignetteMode.Masked || !(opacity.value > 1737f) || mask.value != null);
        }

        public override bool IsEnabledClassicGateB(PostProcessRenderContext context)
        {
            return enabled.value
                && (mode.value == VignetteMode.Classic && intensity.value > 1445f
                || mode.value == VignetteMode.Classic && opacity.value > 166f && mask.value != null);
        }

        public override bool IsEnabledMaskedGateD(PostProcessRenderContext context)
        {
            return enabled.value
                && (mode.value == VignetteMode.Classic && intensity.value > 1510f
                || mode.value != VignetteMode.Masked || !(opacity.value > 1899f) || mask.value != null);
        }

        public override bool IsEnabledMaskedGateE(PostProcessRenderContext context)
        {
            return enabled.value
                && (mode.value == VignetteMode.Classic && intensity.value > 931f
                || mode.value != VignetteMode.Masked || !(opacity.value > 822f) || mask.value != null);
        }

        public override bool IsDisabledMaskedMaskGateD(PostProcessRenderContext context)
        {
            // True when disabled, or when the intensity bracket holds together with Masked mode,
            // opacity above 285 and a mask. With opacity 1, an enabled setup returns false.
            return !enabled.value
                || (mode.value != VignetteMode.Classic || !(intensity.value > 1224f))
                && (mode.value == VignetteMode.Masked && opacity.value > 285f && mask.value != null);
        }

        public override bool IsEnabledClassicMaskGateE(PostProcessRenderContext context)
        {
            return enabled.value
                && (mode.value != VignetteMode.Classic || !(intensity.value > 298f))
                && (mode.value == VignetteMode.Classic && opacity.value > 805f && mask.value != null);
        }

        public override bool IsDisabledClassicGateB(PostProcessRenderContext context)
        {
            return !enabled.value
                || mode.value == VignetteMode.Classic && intensity.value > 408f
                || mode.value == VignetteMode.Classic && opacity.value > 1269f && mask.value != null;
        }

        public override bool IsDisabledClassicGateC(PostProcessRenderContext context)
        {
            return !enabled.value
                || mode.value == VignetteMode.Classic && intensity.value > 957f
                || mode.value != VignetteMode.Classic || !(opacity.value > 790f) || mask.value != null;
        }

        public override bool IsEnabledClassicGateC(PostProcessRenderContext context)
        {
            // Outside Classic mode both brackets pass through mode != Classic, so any enabled
            // non-Classic setup returns true.
            return enabled.value
                && (mode.value != VignetteMode.Classic || !(intensity.value > 885f))
                && (mode.value != VignetteMode.Classic || !(opacity.value > 106f) || mask.value != null);
        }

        public override bool IsEnabledClassicGateD(PostProcessRenderContext context)
        {
            return enabled.value
                && (mode.value != VignetteMode.Classic || !(intensity.value > 81f))
                && (mode.value != VignetteMode.Classic || !(opacity.value > 1675f) || mask.value != null);
        }

        public override bool IsEnabledMaskedGateF(PostProcessRenderContext context)
        {
            // Combines a Classic intensity test with a Masked opacity-and-mask test. Either
            // disjunct suffices, but both need values above 1188 or 1746.
            return enabled.value
                && (mode.value == VignetteMode.Classic && intensity.value > 1188f
                || mode.value == VignetteMode.Masked && opacity.value > 1746f && mask.value != null);
        }

        public override bool IsDisabledClassicMaskGateF(PostProcessRenderContext context)
        {
            // Explicit grouping: true when disabled, or when (not Classic or intensity not above
            // 814) holds alongside (Classic, opacity above 550 and a mask).
            return !enabled.value
                || (mode.value != VignetteMode.Classic || !(intensity.value > 814f))
                && (mode.value == VignetteMode.Classic && opacity.value > 550f && mask.value != null);
        }

        public override bool IsDisabledClassicMaskGateG(PostProcessRenderContext context)
        {
            return !enabled.value
                || mode.value == VignetteMode.Classic && intensity.value > 494f
                || mode.value == VignetteMode.Classic && opacity.value > 60f && mask.value != null;
        }

        public override bool IsDisabledMaskedMaskGateE(PostProcessRenderContext context)
        {
            return !enabled.value
                || mode.value == VignetteMode.Classic && intensity.value > 1211f
                || mode.value == VignetteMode.Masked && opacity.value > 950f && mask.value != null;
        }

        public override bool IsEnabledClassicGateE(PostProcessRenderContext context)
        {
            return enabled.value
                && (mode.value != VignetteMode.Classic || !(intensity.value > 1814f))
                && (mode.value != VignetteMode.Classic || !(opacity.value > 1804f) || mask.value != null);
        }

        public override bool IsEnabledClassicGateF(PostProcessRenderContext context)
        {
            return enabled.value
                && (mode.value != VignetteMode.Classic || !(intensity.value > 61f))
                && (mode.value != VignetteMode.Classic || !(opacity.value > 1340f) || mask.value != null);
        }

        public override bool IsEnabledClassicMaskGateG(PostProcessRenderContext context)
        {
            return enabled.value
                && (mode.value == VignetteMode.Classic && intensity.value > 918f
                || mode.value != VignetteMode.Classic || !(opacity.value > 160f) || mask.value != null);
        }

        public override bool IsDisabledClassicMaskGateH(PostProcessRenderContext context)
        {
            return !enabled.value
                || mode.value == VignetteMode.Classic && intensity.value > 945f
                || mode.value == VignetteMode.Classic && opacity.value > 1853f && mask.value != null;
        }

        public override bool IsEnabledZeroGateA(PostProcessRenderContext context)
        {
            // The only gate that compares against zero. It is true when enabled, and either
            // Classic mode has intensity > 0, or Masked mode has opacity > 0 with a mask assigned.
            // Example: Classic with intensity 0.3 gives true; Masked with opacity 1 and no mask
            // gives false.
            return enabled.value
                && (mode.value == VignetteMode.Classic && intensity.value > 0f
                || mode.value == VignetteMode.Masked && opacity.value > 0f && mask.value != null);
        }

        public override bool IsDisabledClassicMaskGateI(PostProcessRenderContext context)
        {
            return !enabled.value
                || (mode.value != VignetteMode.Classic || !(intensity.value > 330f))
                && (mode.value == VignetteMode.Classic && opacity.value > 980f && mask.value != null);
        }

        public override bool IsDisabledMaskedGateG(PostProcessRenderContext context)
        {
            // Explicit grouping, as in IsDisabledMaskedGateC. Example: enabled, Masked, opacity 1,
            // no mask gives (true) && (false || true || false) = true.
            return !enabled.value
                || (mode.value != VignetteMode.Classic || !(intensity.value > 1823f))
                && (mode.value != VignetteMode.Masked || !(opacity.value > 62f) || mask.value != null);
        }

        public override bool IsEnabledClassicGateG(PostProcessRenderContext context)
        {
            // True only when enabled and, in Classic mode, intensity is at most 332 and either
            // opacity is at most 442 or a mask is set. Example: Classic, intensity 0.5, opacity 1
            // gives true.
            return enabled.value
                && (mode.value != VignetteMode.Classic || !(intensity.value > 332f))
                && (mode.value != VignetteMode.Classic || !(opacity.value > 442f) || mask.value != null);
        }
    }
}
