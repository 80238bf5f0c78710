/*
 * Builds a 256-bin histogram of the frame on the GPU and draws it into the monitor's output
 * texture of width by height. Each render reuses one compute buffer in three ordered steps: a
 * clear kernel zeros it, a gather kernel fills it from a half-resolution copy of the final frame,
 * and a fullscreen draw reads it to paint the graph. The buffer is created on first render and
 * freed by Release.
 */
using System;

namespace UnityEngine.Rendering.PostProcessing
{
    [Serializable]
    public sealed class HistogramMonitor : PostProcessMonitorBase
    {
        public enum HistogramChannel
        {
            Red     = 0,
            Green   = 1,
            Blue    = 2,
            Master  = 3
        }

        public int width = 512;
        public int height = 256;
        /// <summary>
        /// Passed to the gather kernel as the w component of _Params, so the enum values 0 to 3
        /// select the channel.
        /// </summary>
        public HistogramChannel channel = HistogramChannel.Master;

        ComputeBuffer m_Data;
        const int k_NumBins = 256;
        const int k_ThreadGroupSizeX = 16;
        const int k_ThreadGroupSizeY = 16;

        internal override bool IsEnabledByDefault()
        {
            return true;
        }

        internal override void RenderHistogram(PostProcessRenderContext context)
        {
            CheckOutput(width, height);

            // Created lazily and kept across frames; Release nulls it so the next render allocates
            // a fresh one.
            if (m_Data == null)
            {
                m_Data = new ComputeBuffer(k_NumBins, sizeof(uint));
            }

            var compute = context.resources.computeShaders.gammaHistogram;
            var cmd = context.command;

            // Reset histogram for this frame
            cmd.BeginSample("GammaHistogram");
            int kernel = compute.FindKernel("KHistogramClear");
            cmd.SetComputeBufferParam(compute, kernel, "_HistogramBuffer", m_Data);
            // Integer division gives 256 / 16 = 16 groups exactly, so the ceiling changes nothing
            // here.
            cmd.DispatchCompute(compute, kernel, Mathf.CeilToInt(k_NumBins / k_ThreadGroupSizeX), 1, 1);
            // Gather
            kernel = compute.FindKernel("KHistogramGather");
            // The gather reads a half-resolution copy, so it covers half the frame size. For
            // 1920x1080 that is 960x540, and the dispatch below makes 60 x 34 groups (540/16 = 33.75,
            // rounded up). z flags VR; w is the channel index.
            var parameters = new Vector4(context.width / 2, context.height / 2, BuildConfig.isVREnabled ? 1f : 0f, (int)channel);
            cmd.SetComputeVectorParam(compute, "_Params", parameters);
            cmd.SetComputeTextureParam(compute, kernel, "_Source", ShaderIds.HalfResFinalCopy);
            cmd.SetComputeBufferParam(compute, kernel, "_HistogramBuffer", m_Data);
            cmd.DispatchCompute(compute, kernel, Mathf.CeilToInt(parameters.x / k_ThreadGroupSizeX), Mathf.CeilToInt(parameters.y / k_ThreadGroupSizeY), 1);
            // Display
            var sheet = context.propertySheets.Get(context.resources.shaders.gammaHistogram);
            sheet.properties.SetVector(ShaderIds.Size, new Vector4(width, height, 0f, 0f));
            sheet.properties.SetBuffer(ShaderIds.HistogramBuffer, m_Data);
            // No source texture is bound; the display shader reads only the histogram buffer and
            // the size vector.
            BuildConfig.BlitFullscreenTriangle(cmd, BuiltinRenderTextureType.None, output, sheet, 0, false);
            cmd.EndSample("GammaHistogram");
        }

        internal override bool IsSupported(PostProcessRenderContext context)
        {
            // A ComputeShader converts to bool through Unity's object check, so this is false when
            // the shader is unassigned.
            return context.resources.computeShaders.gammaHistogram;
        }

        internal override void Release()
        {
            base.Release();
            if (m_Data != null)
                m_Data.Release();
            m_Data = null;
        }
    }
}
