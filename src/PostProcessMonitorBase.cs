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
        protected RenderTexture m_Output;

        /// <summary>
        /// The monitor's texture, the same as <see cref="texture"/>.
        /// </summary>
        public RenderTexture output
        {
            get { return m_Output; }
        }

        public RenderTexture texture
        {
            get { return m_Output; }
        }

        /// <summary>
        /// Makes the output anew when it is missing or of another size.
        /// </summary>
        protected void CheckOutput(int width, int height)
        {
            if (m_Output != null && m_Output.width == width && m_Output.height == height)
                return;

            if (m_Output != null)
                m_Output.Release();

            m_Output = new RenderTexture(width, height, 0, RenderTextureFormat.ARGB32) { name = GetType().Name };
        }

        protected void InitMonitorSize(int width, int height)
        {
            CheckOutput(width, height);
        }

        internal virtual bool IsEnabledByDefault() { return false; }
        internal virtual bool NeedsDepthTexture() { return false; }
        internal virtual bool IsShaderAvailableA(PostProcessRenderContext context) { return false; }
        internal virtual bool IsSupported24(PostProcessRenderContext context) { return false; }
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
