/*
 * Turns on the vignette keyword of the shared uber sheet and fills in its colour, plus either the
 * Classic shape values or the Masked texture and opacity. The layer's final uber blit does the
 * drawing.
 */
namespace UnityEngine.Rendering.PostProcessing
{
    public sealed class VignetteRenderer : EffectRendererBase<Vignette>
    {
        public override void Render(PostProcessRenderContext context)
        {
            var sheet = context.uberSheet;
            var color = settings.color.value;
            sheet.EnableKeyword("VIGNETTE");
            sheet.properties.SetVector(ShaderIds.VignetteColor, new Vector4(color.r, color.g, color.b, color.a));

            // Classic mode is drawn from its parameters, Masked mode from the mask texture.
            if (settings.mode.value == VignetteMode.Classic)
            {
                sheet.properties.SetVector(ShaderIds.VignetteCenter, new Vector4(settings.center.value.x, settings.center.value.y, 0f, 0f));
                // Rounded is passed as 1 or 0 in the w component because the vector holds only
                // floats.
                sheet.properties.SetVector(ShaderIds.VignetteSettings, new Vector4(settings.intensity.value, settings.smoothness.value, settings.roundness.value, settings.rounded.value ? 1f : 0f));
            }
            else
            {
                sheet.properties.SetTexture(ShaderIds.VignetteMask, settings.mask.value);
                sheet.properties.SetFloat(ShaderIds.VignetteOpacity, settings.opacity.value);
            }
        }
    }
}
