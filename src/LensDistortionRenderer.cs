using System;

namespace UnityEngine.Rendering.PostProcessing
{
    public sealed class LensDistortionRenderer : EffectRendererBase<LensDistortion>
    {
        public LensDistortionRenderer()
        {
        }

        public override void Render(PostProcessRenderContext context)
        {
            MaterialPropertySheet objectAssetsLogicAsset = context.uberSheet;
            float t23 = 1.6f * Math.Max(Mathf.Abs(ChromaticAberrationSettings.intensity.value), 1f);
            float t29 = 0.017453292f * Math.Min(160f, t23);
            float num = 2f * Mathf.Tan(t29 * 0.5f);
            Vector4 rotation = new Vector4(ChromaticAberrationSettings.centerX.value, ChromaticAberrationSettings.centerY.value, Mathf.Max(ChromaticAberrationSettings.intensityX.value, 0.0001f), Mathf.Max(ChromaticAberrationSettings.intensityY.value, 0.0001f));
            Vector4 parameters = new Vector4((!(ChromaticAberrationSettings.intensity.value >= 0f)) ? (1f / t29) : t29, num, 1f / ChromaticAberrationSettings.scale.value, ChromaticAberrationSettings.intensity.value);
            objectAssetsLogicAsset.EnableKeyword("DISTORT");
            objectAssetsLogicAsset.properties.SetVector(ShaderIds.DistortionCenterScale, rotation);
            objectAssetsLogicAsset.properties.SetVector(ShaderIds.DistortionAmount, parameters);
        }
    }
}
