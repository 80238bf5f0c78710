namespace UnityEngine.Rendering.PostProcessing
{
    public sealed class ChromaticAberrationLutRenderer : EffectRendererBase<ChromaticAberration>
    {
        public override void Render(PostProcessRenderContext context)
        {
            var sheet = context.uberSheet;
            // The keyword has to be set on every render, because the layer clears the uber sheet's
            // keywords at the start of each frame.
            sheet.EnableKeyword(ChromaticAberrationSettings.fastMode.value ? "CHROMATIC_ABERRATION_LOW" : "CHROMATIC_ABERRATION");
            sheet.properties.SetFloat(ShaderIds.ChromaticAberrationAmount, ChromaticAberrationSettings.intensity.value);

            // Without a spectral LUT the shader keeps its own default hue shift.
            if (ChromaticAberrationSettings.spectralLut.value != null)
                sheet.properties.SetTexture(ShaderIds.ChromaticAberrationSpectralLut, ChromaticAberrationSettings.spectralLut.value);
        }
    }
}
