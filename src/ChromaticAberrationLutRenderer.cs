/*
 * Turns on the chromatic aberration keyword of the shared uber sheet and sets its amount and, when
 * one is given, its spectral texture. Nothing is drawn here; the layer's final uber blit applies
 * it.
 */
namespace UnityEngine.Rendering.PostProcessing
{
    public sealed class ChromaticAberrationLutRenderer : EffectRendererBase<ChromaticAberration>
    {
        public override void Render(PostProcessRenderContext context)
        {
            var sheet = context.uberSheet;
            sheet.EnableKeyword(settings.fastMode.value ? "CHROMATIC_ABERRATION_LOW" : "CHROMATIC_ABERRATION");
            sheet.properties.SetFloat(ShaderIds.ChromaticAberrationAmount, settings.intensity.value);

            // Without a spectral LUT the shader keeps its own default hue shift.
            if (settings.spectralLut.value != null)
                sheet.properties.SetTexture(ShaderIds.ChromaticAberrationSpectralLut, settings.spectralLut.value);
        }
    }
}
