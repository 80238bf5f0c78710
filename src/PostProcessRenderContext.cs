namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>
    /// What one frame's effects and monitors render with, filled by the layer.
    /// </summary>
    public sealed class PostProcessRenderContext
    {
        public Camera camera;
        public int width;
        public int height;
        public CommandBuffer command;

        /// <summary>
        /// A copy of the camera target, taken before the effects run.
        /// </summary>
        public RenderTargetIdentifier source;
        public RenderTextureFormat sourceFormat;
        public RenderTargetIdentifier destination;

        public PostProcessResources resources;
        public MaterialPropertySheetFactory propertySheets;
        public MaterialPropertySheet uberSheet;

        public HistogramExposureEffect logHistogram;
        public RenderTexture logLut;
        public AutoExposure autoExposure;
    }
}
