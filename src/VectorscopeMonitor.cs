/*
 * Draws a vectorscope in three steps. A clear kernel zeroes a square grid of counters, a gather
 * kernel fills it from the half-resolution frame copy, and a full-screen pass turns the counters
 * into the monitor's output texture. It relies on the debug layer having made that copy earlier in
 * the same command buffer.
 */
using System;

namespace UnityEngine.Rendering.PostProcessing
{
    [Serializable]
    public sealed class VectorscopeMonitor : PostProcessMonitorBase
    {
        public int size = 256;

        ComputeBuffer m_Data;
        const int k_ThreadGroupSizeX = 16;
        const int k_ThreadGroupSizeY = 16;

        internal override bool IsSupported(PostProcessRenderContext context)
        {
            // Converting the compute shader to bool gives false when none is assigned, which turns
            // the monitor off.
            return context.resources.computeShaders.vectorscope;
        }

        internal void RenderVectorscope(PostProcessRenderContext context)
        {
            CheckOutput(size, size);

            // One bin per pixel of the square output; made once, so the clear kernel runs
            // before each gather.
            if (m_Data == null)
                m_Data = new ComputeBuffer(size * size, sizeof(uint));

            var compute = context.resources.computeShaders.vectorscope;
            var cmd = context.command;
            cmd.BeginSample("Vectorscope");

            // Integer halving matches the copy's size: 1920 by 1080 gives 960 by 540. The w
            // component flags linear colour space.
            var parameters = new Vector4(context.width / 2, context.height / 2, size, BuildConfig.isLinearColorSpace ? 1 : 0);
            int kernel = compute.FindKernel("KVectorscopeClear");
            cmd.SetComputeBufferParam(compute, kernel, "_VectorscopeBuffer", m_Data);
            cmd.SetComputeVectorParam(compute, "_Params", parameters);
            // With the default size of 256, this dispatches 16 by 16 groups of 16 by 16 threads,
            // one thread per counter.
            cmd.DispatchCompute(compute, kernel, Mathf.CeilToInt(size / (float)k_ThreadGroupSizeX), Mathf.CeilToInt(size / (float)k_ThreadGroupSizeY), 1);

            // The gather reads the half-resolution copy of the frame.
            kernel = compute.FindKernel("KVectorscopeGather");
            cmd.SetComputeBufferParam(compute, kernel, "_VectorscopeBuffer", m_Data);
            cmd.SetComputeTextureParam(compute, kernel, "_Source", ShaderIds.HalfResFinalCopy);
            // For a 960 by 540 copy this is 60 by 34 groups, since 540 / 16 = 33.75 is rounded up.
            cmd.DispatchCompute(compute, kernel, Mathf.CeilToInt(parameters.x / k_ThreadGroupSizeX), Mathf.CeilToInt(parameters.y / k_ThreadGroupSizeY), 1);

            var sheet = context.propertySheets.Get(context.resources.shaders.vectorscope);
            sheet.properties.SetVector(ShaderIds.Size, new Vector4(size, size, 0f, 0f));
            sheet.properties.SetBuffer(ShaderIds.VectorscopeBuffer, m_Data);
            BuildConfig.BlitFullscreenTriangle(cmd, BuiltinRenderTextureType.None, output, sheet, 0, false);
            cmd.EndSample("Vectorscope");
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
