/*
 * Turns the lens distortion settings into two vectors on the shared uber sheet and enables its
 * DISTORT keyword, so the combined post-processing shader applies the distortion.
 */
using System;

namespace UnityEngine.Rendering.PostProcessing
{
    public sealed class LensDistortionRenderer : EffectRendererBase<LensDistortion>
    {
        public override void Render(PostProcessRenderContext context)
        {
            MaterialPropertySheet sheet = context.uberSheet;
            // The intensity magnitude is clamped to at least 1 before scaling, so amount never
            // falls below 1.6; intensity 50 gives 80.
            float amount = 1.6f * Math.Max(Mathf.Abs(settings.intensity.value), 1f);
            // Capped at 160 degrees, so 80 becomes about 1.396 radians.
            float theta = Mathf.Deg2Rad * Math.Min(160f, amount);
            float twoTanHalfTheta = 2f * Mathf.Tan(theta * 0.5f);
            Vector4 centerScale = new Vector4(settings.centerX.value, settings.centerY.value, Mathf.Max(settings.intensityX.value, 0.0001f), Mathf.Max(settings.intensityY.value, 0.0001f));
            // A negative intensity sends the reciprocal of theta instead of theta.
            Vector4 parameters = new Vector4(settings.intensity.value >= 0f ? theta : 1f / theta, twoTanHalfTheta, 1f / settings.scale.value, settings.intensity.value);
            sheet.EnableKeyword("DISTORT");
            sheet.properties.SetVector(ShaderIds.DistortionCenterScale, centerScale);
            sheet.properties.SetVector(ShaderIds.DistortionAmount, parameters);
        }
    }
}
