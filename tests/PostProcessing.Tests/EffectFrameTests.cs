/*
 * Drives a Host camera through whole frames with lens distortion, chromatic aberration, vignette
 * and motion blur settings. It then reads back the recorded command buffer to check which keywords
 * and shader values reach the single Uber draw. Settings change between frames on the same
 * objects, and each later Frame call passes a higher frame number.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using Xunit;

namespace PostProcessing.Tests
{
    public class EffectFrameTests
    {
        [Fact]
        public void LensDistortionWritesItsAmountForBothSignsOfIntensity()
        {
            var distortion = new LensDistortion { intensity = { value = 30f }, centerX = { value = 0.25f } };
            var host = new Host(distortion);

            host.Frame();
            var uber = host.Draw("Uber");
            Assert.Contains("[DISTORT]", uber);
            // Only centerX was set, so the other three components keep their defaults.
            Assert.Contains("_Distortion_CenterScale=(0.25, 0, 1, 1)", uber);
            // 1.6 * 30 = 48 degrees, 0.83775806 radians; 2 * tan(24 degrees) = 0.8904574.
            Assert.Contains("_Distortion_Amount=(0.83775806, 0.8904574, 1, 30)", uber);

            distortion.intensity.value = -30f;
            distortion.scale.value = 2f;
            // The expected x is 1 / 0.83775806 = 1.193662, z becomes 1 / scale = 0.5, and w
            // carries the signed intensity. The second component stays the same.
            host.Frame(2);
            // A negative intensity takes the reciprocal of the angle.
            Assert.Contains("_Distortion_Amount=(1.193662, 0.8904574, 0.5, -30)", host.Draw("Uber"));
        }

        [Fact]
        public void LayerRendersEachActiveEffectIntoTheUberDrawOverTheCameraTarget()
        {
            var aberration = new ChromaticAberration { intensity = { value = 0.5f } };
            var vignette = new Vignette { intensity = { value = 0.4f } };
            var blur = new MotionBlur();
            var host = new Host(aberration, vignette, blur);

            host.Frame();
            var commands = host.Commands();
            // The source is copied at the camera's 1920x1080 size and bound as _MainTex, and the
            // effects are then drawn back onto the camera target.
            Assert.Equal("GetTemporaryRT _SourceCopy 1920 1080 0 Bilinear ARGB32", commands[0]);
            Assert.Equal("Blit CameraTarget _SourceCopy", commands[1]);
            Assert.Equal("SetGlobalTexture _MainTex _SourceCopy", commands[2]);
            Assert.Equal("SetRenderTarget CameraTarget", commands[3]);
            // All three effects share one three-vertex draw. The vignette's 0.4 intensity leads
            // its settings vector, while unset fields keep their defaults.
            Assert.Equal("DrawProcedural Uber 0 Triangles 3 1 [CHROMATIC_ABERRATION VIGNETTE MOTION_BLUR] _ChromaticAberration_Amount=0.5"
                + " _Vignette_Color=(0, 0, 0, 1) _Vignette_Center=(0.5, 0.5, 0, 0) _Vignette_Settings=(0.4, 0.2, 1, 0)"
                + " _MotionBlur_Shutter=0.75 _MotionBlur_SampleCount=10", commands[4]);
            Assert.Equal("ReleaseTemporaryRT _SourceCopy", commands[commands.Count - 1]);

            // Each effect whose own check fails leaves its keyword off in the next frame.
            aberration.intensity.value = 0f;
            // Masked mode with no mask texture counts as inactive, as does a zero shutter angle.
            vignette.mode.value = VignetteMode.Masked;
            blur.shutterAngle.value = 0f;
            host.Frame(2);
            // The empty brackets mean the Uber draw still happens with no effect keywords.
            Assert.Contains("[]", host.Draw("Uber"));

            aberration.intensity.value = 0.5f;
            // Fast mode swaps in the low-quality aberration keyword, and the supplied lookup
            // texture and mask are bound by their names.
            aberration.fastMode.value = true;
            aberration.spectralLut.value = new RenderTexture(3, 1, 0, RenderTextureFormat.ARGB32) { name = "Lut" };
            vignette.mask.value = new RenderTexture(4, 4, 0, RenderTextureFormat.ARGB32) { name = "Mask" };
            vignette.opacity.value = 0.5f;
            host.Frame(3);
            var uber = host.Draw("Uber");
            Assert.Contains("[CHROMATIC_ABERRATION_LOW VIGNETTE]", uber);
            Assert.Contains("_ChromaticAberration_SpectralLut=Lut", uber);
            Assert.Contains("_Vignette_Mask=Mask _Vignette_Opacity=0.5", uber);
        }
    }
}
