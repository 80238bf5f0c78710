using System;

namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>
    /// A debug monitor that draws into one texture of its own. Each check and render step a
    /// monitor may override is declared here; a monitor that does not override one is neither
    /// supported nor drawn through it.
    /// </summary>
    [Serializable]
    public abstract class PostProcessMonitorBase
    {
        RenderTexture m_Output;

        /// <summary>
        /// The monitor's texture.
        /// </summary>
        public RenderTexture output
        {
            get { return m_Output; }
        }

        /// <summary>
        /// Makes the output anew when it is missing or of another size.
        /// </summary>
        protected void CheckOutput(int width, int height)
        {
            m_Output = CheckTarget(m_Output, width, height, RenderTextureFormat.ARGB32, GetType().Name);
        }

        /// <summary>
        /// Gives back <paramref name="target"/>, or a new texture in its place when it is missing
        /// or of another size.
        /// </summary>
        internal static RenderTexture CheckTarget(RenderTexture target, int width, int height, RenderTextureFormat format, string name)
        {
            if (target != null && target.width == width && target.height == height)
                return target;

            if (target != null)
                target.Release();

            return new RenderTexture(width, height, 0, format) { name = name };
        }

        internal virtual bool IsEnabledByDefault() { return false; }
        internal virtual bool NeedsDepthTexture() { return false; }
        internal virtual bool IsSupported(PostProcessRenderContext context) { return false; }
        internal virtual void RenderLightMeterMonitor(PostProcessRenderContext context) { }
        internal virtual void RenderHistogram(PostProcessRenderContext context) { }
        internal virtual void RenderWaveform(PostProcessRenderContext context) { }

        internal virtual void Release()
        {
            if (m_Output != null)
                m_Output.Release();

            m_Output = null;
        }
    }
}
