/*
 * Holds serializable motion blur settings, a shutter angle and a sample count, registered in the
 * effect menu with BlurRenderer, and decides from them and platform capabilities whether the blur
 * should be applied.
 */
using System;

namespace UnityEngine.Rendering.PostProcessing
{
    [Serializable]
    [EffectMenu(typeof(BlurRenderer), "Unity/Motion Blur", false)]
    public sealed class MotionBlur : PostProcessEffectSettings
    {
        [Tooltip("The angle of rotary shutter. Larger values give longer exposure."), Range(0f, 360f)]
        public FloatParameter shutterAngle = new FloatParameter { value = 270f };

        [Tooltip("The amount of sample points, which affects quality and performances."), Range(4, 32)]
        public IntParameter sampleCount = new IntParameter { value = 10 };

        public override bool ShouldApplyBlur(PostProcessRenderContext context)
        {
            // All five checks must pass: a zero shutter angle, missing motion vector support, no
            // RGHalf render texture support, or VR being enabled each skips the blur even when it
            // is enabled.
            return enabled.value
                && shutterAngle.value > 0f
                && SystemInfo.supportsMotionVectors
                && RenderTextureSupport.IsSupported(RenderTextureFormat.RGHalf)
                && !BuildConfig.isVREnabled;
        }
    }
}
