/*
 * Checks the overridden gate conditions of chromatic aberration, vignette and motion blur
 * directly, with a null context, at and around their thresholds and in each mode. The two helpers
 * build settings with only the named parameters changed.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using Xunit;

namespace PostProcessing.Tests
{
    public class EffectCheckTests
    {
        static ChromaticAberration Aberration(bool enabled, float intensity)
        {
            // The nested initializers set value on the parameter objects the settings already
            // hold, rather than replacing those objects.
            return new ChromaticAberration { enabled = { value = enabled }, intensity = { value = intensity } };
        }

        static Vignette Vignette(VignetteMode mode, float intensity = 0f, float opacity = 1f, Texture mask = null, bool enabled = true)
        {
            return new Vignette { enabled = { value = enabled }, mode = { value = mode }, intensity = { value = intensity }, opacity = { value = opacity }, mask = { value = mask } };
        }

        [Fact]
        public void ChromaticAberrationEnabledAndFormNeedsTheEffectOnAndIntensityStrictlyAbove()
        {
            // The comparison is strict: an intensity of exactly 0 fails and 0.01 passes.
            Assert.False(Aberration(true, 0f).IsEnabledAndIntensityAbove0(null));
            Assert.True(Aberration(true, 0.01f).IsEnabledAndIntensityAbove0(null));
            Assert.False(Aberration(false, 0.5f).IsEnabledAndIntensityAbove0(null));
            // Every comparison with NaN is false, so a NaN intensity never counts as above a
            // threshold.
            Assert.False(Aberration(true, float.NaN).IsEnabledAndIntensityAbove0(null));
            Assert.False(Aberration(true, 1087f).IsEnabledAndIntensityAbove1087(null));
            Assert.True(Aberration(true, 1088f).IsEnabledAndIntensityAbove1087(null));
        }

        [Fact]
        public void ChromaticAberrationDisabledOrFormIsTrueWhenOffAndOtherwiseStrictlyAbove()
        {
            // The switch is tested first: with it off, the result is true even though the NaN
            // intensity would fail.
            Assert.True(Aberration(false, float.NaN).IsDisabledOrIntensityAbove499(null));
            Assert.False(Aberration(true, 499f).IsDisabledOrIntensityAbove499(null));
            Assert.True(Aberration(true, 499.5f).IsDisabledOrIntensityAbove499(null));
            // With the switch on and a NaN intensity, both parts fail, so the result is false.
            Assert.False(Aberration(true, float.NaN).IsDisabledOrIntensityAbove499(null));
            // The two forms are not each other's negation: disabled, one is false and the other true.
            Assert.False(Aberration(false, 600f).IsEnabledAndIntensityAbove562(null));
            Assert.True(Aberration(false, 600f).IsDisabledOrIntensityAbove997(null));
        }

        [Fact]
        public void VignetteZeroGateRunsClassicWithIntensityOrMaskedWithOpacityAndMask()
        {
            var mask = new RenderTexture(4, 4, 0, RenderTextureFormat.ARGB32);
            // The helper's defaults are intensity 0, opacity 1 and no mask, so a Classic vignette
            // with zero intensity does not run.
            Assert.False(Vignette(VignetteMode.Classic).IsEnabledZeroGateA(null));
            Assert.True(Vignette(VignetteMode.Classic, intensity: 0.4f).IsEnabledZeroGateA(null));
            Assert.False(Vignette(VignetteMode.Classic, intensity: 0.4f, enabled: false).IsEnabledZeroGateA(null));
            // Masked mode ignores intensity, and without a mask it stays off.
            Assert.False(Vignette(VignetteMode.Masked, intensity: 0.4f).IsEnabledZeroGateA(null));
            Assert.True(Vignette(VignetteMode.Masked, mask: mask).IsEnabledZeroGateA(null));
            // An opacity of 0 keeps a masked vignette off even with a mask.
            Assert.False(Vignette(VignetteMode.Masked, opacity: 0f, mask: mask).IsEnabledZeroGateA(null));
        }

        [Fact]
        public void VignetteGatesGroupAndTighterThanOr()
        {
            var mask = new RenderTexture(4, 4, 0, RenderTextureFormat.ARGB32);

            // !enabled || Classic && intensity > 972 || mode != Masked || !(opacity > 1117) || mask != null
            Assert.True(Vignette(VignetteMode.Classic).IsDisabledOrCircularSkipA(null));
            // Traced through the formula: enabled, not Classic, mode is Masked, 2000 > 1117 so the
            // negation is false, and the mask is null, so every term fails.
            Assert.False(Vignette(VignetteMode.Masked, opacity: 2000f).IsDisabledOrCircularSkipA(null));
            Assert.True(Vignette(VignetteMode.Masked, opacity: 2000f, mask: mask).IsDisabledOrCircularSkipA(null));

            // !enabled || (mode != Classic || !(intensity > 823)) && (mode != Masked || !(opacity > 708) || mask != null)
            Assert.False(Vignette(VignetteMode.Classic, intensity: 900f).IsDisabledMaskedGateC(null));
            Assert.True(Vignette(VignetteMode.Classic, intensity: 900f, enabled: false).IsDisabledMaskedGateC(null));
            // With intensity 0 the first group holds, and the mode is not Masked, so the second
            // group holds too.
            Assert.True(Vignette(VignetteMode.Classic).IsDisabledMaskedGateC(null));
            // Masked with 800 > 708 and no mask fails the second group.
            Assert.False(Vignette(VignetteMode.Masked, opacity: 800f).IsDisabledMaskedGateC(null));

            // enabled && (Classic && intensity > 451 || mode != Classic || ...): the parentheses keep
            // a disabled effect false.
            Assert.True(Vignette(VignetteMode.Masked).IsEnabledCircularGateA(null));
            Assert.False(Vignette(VignetteMode.Masked, enabled: false).IsEnabledCircularGateA(null));
            // An intensity of 400 does not pass the 451 threshold of the Classic term.
            Assert.False(Vignette(VignetteMode.Classic, intensity: 400f, opacity: 300f).IsEnabledCircularGateA(null));
        }

        [Fact]
        public void MotionBlurIsTurnedOffByEachOfItsConditions()
        {
            // SystemInfo and BuildConfig are static, so the test starts from reset switches and
            // restores each one after flipping it.
            Host.ResetEngineSwitches();
            var blur = new MotionBlur();
            Assert.True(blur.ShouldApplyBlur(null));

            blur.shutterAngle.value = 0f;
            Assert.False(blur.ShouldApplyBlur(null));
            blur.shutterAngle.value = 270f;
            blur.enabled.value = false;
            Assert.False(blur.ShouldApplyBlur(null));
            blur.enabled.value = true;

            SystemInfo.supportsMotionVectors = false;
            Assert.False(blur.ShouldApplyBlur(null));
            SystemInfo.supportsMotionVectors = true;

            SystemInfo.unsupportedRenderTextureFormats.Add(RenderTextureFormat.RGHalf);
            // Adding RGHalf to the unsupported formats is enough on its own to turn blur off.
            Assert.False(blur.ShouldApplyBlur(null));
            SystemInfo.unsupportedRenderTextureFormats.Clear();

            BuildConfig.isVREnabled = true;
            Assert.False(blur.ShouldApplyBlur(null));
            BuildConfig.isVREnabled = false;
            // With every switch restored, blur applies again, which shows that no single condition
            // was left changed.
            Assert.True(blur.ShouldApplyBlur(null));
        }
    }
}
