/*
 * Draws a waveform monitor for the post-processing stack. Each frame it sizes an output to the
 * source aspect ratio, then records three passes on the context's command buffer: a compute clear
 * of a Vector4 buffer, a compute gather that reads a w by height copy of
 * ShaderIds.HalfResFinalCopy into that buffer, and a fullscreen blit that draws the buffer into
 * the output using exposure. The buffer lives across frames and is freed in Release.
 */
using System;
using System.Runtime.InteropServices;

namespace UnityEngine.Rendering.PostProcessing
{
    [Serializable]
    public sealed class WaveformMonitor : PostProcessMonitorBase
    {
        public float exposure = 0.12f;
        public int height = 256;
        ComputeBuffer m_Data;

        const int k_ThreadGroupSize = 256;
        const int k_ThreadGroupSizeX = 16;
        const int k_ThreadGroupSizeY = 16;

        internal override bool IsSupported(PostProcessRenderContext context)
        {
            return context.resources.computeShaders.waveform;
        }

        internal override void RenderWaveform(PostProcessRenderContext context)
        {
            // The halves cancel, so this is width over height; 1920x1080 gives about 1.778, and
            // with height 256 the floor makes w 455.
            float ratio = (context.width / 2f) / (context.height / 2f);
            int w = Mathf.FloorToInt(height * ratio);
            CheckOutput(w, height);
            // Negative exposure is clamped to zero and written back to the field.
            exposure = Mathf.Max(0f, exposure);

            int size = w * height;
            // The buffer is reallocated only when too small, so a larger one is kept and count may
            // exceed size.
            if (m_Data == null)
                m_Data = new ComputeBuffer(size, Marshal.SizeOf(typeof(Vector4)));
            else if (m_Data.count < size)
            {
                m_Data.Release();
                m_Data = new ComputeBuffer(size, Marshal.SizeOf(typeof(Vector4)));
            }

            var compute = context.resources.computeShaders.waveform;
            var cmd = context.command;
            cmd.BeginSample("Waveform");

            {
                var parameters = new Vector4(w, height, BuildConfig.isLinearColorSpace ? 1 : 0, 0f);
                var kernel = compute.FindKernel("KWaveformClear");
                cmd.SetComputeBufferParam(compute, kernel, "_WaveformBuffer", m_Data);
                cmd.SetComputeVectorParam(compute, "_Params", parameters);
                // Groups are 16 by 16, so 455x256 dispatches 29 by 16 groups.
                cmd.DispatchCompute(compute, kernel, Mathf.CeilToInt(w / (float)k_ThreadGroupSizeX), Mathf.CeilToInt(height / (float)k_ThreadGroupSizeY), 1);
            }

            {
                var parameters = new Vector4(w, height, BuildConfig.isLinearColorSpace ? 1 : 0, 0f);
                cmd.GetTemporaryRT(ShaderIds.WaveformSource, w, height, 0, FilterMode.Bilinear, context.sourceFormat);
                BuildConfig.BlitFullscreenTriangle(cmd, ShaderIds.HalfResFinalCopy, ShaderIds.WaveformSource, false);
                var kernel = compute.FindKernel("KWaveformGather");
                cmd.SetComputeBufferParam(compute, kernel, "_WaveformBuffer", m_Data);
                cmd.SetComputeTextureParam(compute, kernel, "_Source", ShaderIds.WaveformSource);
                cmd.SetComputeVectorParam(compute, "_Params", parameters);
                // One group per column and 256-thread groups per column, so height 256 needs one
                // group vertically.
                cmd.DispatchCompute(compute, kernel, w, Mathf.CeilToInt(height / (float)k_ThreadGroupSize), 1);
                cmd.ReleaseTemporaryRT(ShaderIds.WaveformSource);
            }

            {
                MaterialPropertySheet sheet = context.propertySheets.Get(context.resources.shaders.waveform);
                sheet.properties.SetVector(ShaderIds.Params, new Vector4(w, height, exposure, 0f));
                sheet.properties.SetBuffer(ShaderIds.WaveformBuffer, m_Data);
                BuildConfig.BlitFullscreenTriangle(cmd, BuiltinRenderTextureType.None, output, sheet, 0, false);
            }

            cmd.EndSample("Waveform");
        }

        internal override bool NeedsDepthTexture()
        {
            return true;
        }

        internal override void Release()
        {
            base.Release();

            if (m_Data != null)
                m_Data.Release();

            // Clearing the reference makes the next render allocate a new buffer.
            m_Data = null;
        }
    }
}
