/*
 * Holds one layer's four monitors and its debug overlay, and records their passes into the layer's
 * command buffer after the final image is drawn. Callers ask for monitors with RequestDebug and
 * choose an overlay with EnableDebugOverlay. Render reads those requests, and EndFrame, which the
 * layer calls at the end of each frame, clears them, so they must be made again every frame.
 * Render takes a half-resolution copy of the destination only when a monitor that reads it is
 * requested, and frees it before returning. Release frees the monitors and the overlay target.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>
    /// The monitors and the debug overlay of one layer. Requests hold for the frame they are made
    /// in.
    /// </summary>
    [Serializable]
    public sealed class PostProcessDebugLayer
    {
        public readonly LightMeterMonitor lightMeter = new LightMeterMonitor();
        public readonly HistogramMonitor histogram = new HistogramMonitor();
        public readonly WaveformMonitor waveform = new WaveformMonitor();
        public readonly VectorscopeMonitor vectorscope = new VectorscopeMonitor();

        /// <summary>
        /// The overlay drawn in the last frame; it stays after the frame ends, so that it can be
        /// shown over the camera output.
        /// </summary>
        public RenderTexture debugOverlayTarget { get; private set; }

        public bool debugOverlayActive { get; private set; }

        /// <summary>
        /// A set, so requesting the same monitor twice in one frame counts once.
        /// </summary>
        readonly HashSet<MonitorType> m_Requested = new HashSet<MonitorType>();
        DebugOverlay m_Overlay;

        public void RequestDebug(MonitorType monitor)
        {
            m_Requested.Add(monitor);
        }

        public void EnableDebugOverlay(DebugOverlay overlay)
        {
            m_Overlay = overlay;
        }

        internal bool IsRequested(MonitorType monitor)
        {
            return m_Requested.Contains(monitor);
        }

        internal void Render(PostProcessRenderContext context)
        {
            var cmd = context.command;
            // Recomputed each frame from the overlay chosen since the last EndFrame, which resets
            // it to None.
            debugOverlayActive = m_Overlay != DebugOverlay.None;

            if (debugOverlayActive)
            {
                debugOverlayTarget = PostProcessMonitorBase.CheckTarget(debugOverlayTarget, context.width, context.height, context.sourceFormat, "DebugOverlay");
                var sheet = context.propertySheets.Get(context.resources.shaders.debugOverlays);
                // The source passed is None, and the pass index is the overlay's enum value minus
                // one; None itself never reaches this blit because of the check above.
                BuildConfig.BlitFullscreenTriangle(cmd, BuiltinRenderTextureType.None, debugOverlayTarget, sheet, (int)m_Overlay - 1, false);
            }

            // The histogram, the waveform and the vectorscope read a half-resolution copy of the
            // final frame.
            bool halfResCopy = IsRequested(MonitorType.Histogram) || IsRequested(MonitorType.Waveform) || IsRequested(MonitorType.Vectorscope);
            if (halfResCopy)
            {
                // Integer halving: a 1921 by 1081 frame gives a 960 by 540 copy. The copy is taken
                // from the destination, which the layer has already written with the uber pass
                // before calling Render.
                cmd.GetTemporaryRT(ShaderIds.HalfResFinalCopy, context.width / 2, context.height / 2, 0, FilterMode.Bilinear, context.sourceFormat);
                cmd.Blit(context.destination, ShaderIds.HalfResFinalCopy);
            }

            if (IsRequested(MonitorType.LightMeter) && lightMeter.IsSupported(context))
                lightMeter.RenderLightMeterMonitor(context);
            if (IsRequested(MonitorType.Histogram) && histogram.IsSupported(context))
                histogram.RenderHistogram(context);
            if (IsRequested(MonitorType.Waveform) && waveform.IsSupported(context))
                waveform.RenderWaveform(context);
            if (IsRequested(MonitorType.Vectorscope) && vectorscope.IsSupported(context))
                vectorscope.RenderVectorscope(context);

            if (halfResCopy)
                cmd.ReleaseTemporaryRT(ShaderIds.HalfResFinalCopy);
        }

        internal void EndFrame()
        {
            m_Requested.Clear();
            m_Overlay = DebugOverlay.None;
        }

        internal void Release()
        {
            lightMeter.Release();
            histogram.Release();
            waveform.Release();
            vectorscope.Release();

            if (debugOverlayTarget != null)
                debugOverlayTarget.Release();
            debugOverlayTarget = null;
        }
    }
}
