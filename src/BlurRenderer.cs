namespace UnityEngine.Rendering.PostProcessing
{
    public sealed class BlurRenderer : EffectRendererBase<MotionBlur>
    {
        public override void Render(PostProcessRenderContext context)
        {
            var sheet = context.uberSheet;
            sheet.EnableKeyword("MOTION_BLUR");
            // The shutter angle reaches the shader as a fraction of a full turn, so 270 gives 0.75.
            sheet.properties.SetFloat(ShaderIds.MotionBlurShutter, settings.shutterAngle.value / 360f);
            sheet.properties.SetFloat(ShaderIds.MotionBlurSampleCount, settings.sampleCount.value);
        }
    }
}
