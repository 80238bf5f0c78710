/*
 * Builds a log-luminance histogram of the source image on the GPU each frame. RecordExposurePass
 * lazily creates a 128-bin uint buffer, then records two compute dispatches into the context's
 * command buffer: one that clears the bins and one that accumulates the source into them, using
 * the scale, offset and resolution from ComputeDispatchParams. Release frees the buffer, and the
 * next record call recreates it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering.PostProcessing
{
    public sealed class HistogramExposureEffect
    {
        public const int LogMinimum = -9;
        public const int LogMaximum = 9;

        const int k_HistogramBins = 128;

        int m_GroupSizeX;
        int m_GroupSizeY;

        public ComputeBuffer HistogramBuffer { get; private set; }

        public void RecordExposurePass(PostProcessRenderContext context)
        {
            // The buffer and group sizes are set once and reused until Release nulls the buffer.
            if (HistogramBuffer == null)
            {
                m_GroupSizeX = 16;
                m_GroupSizeY = BuildConfig.UseSmallThreadGroups ? 8 : 16;
                HistogramBuffer = new ComputeBuffer(k_HistogramBins, sizeof(uint));
            }

            var size = ComputeDispatchParams(context);
            var shader = context.resources.computeShaders.exposureHistogram;
            var cmd = context.command;
            cmd.BeginSample("LogHistogram");

            // Clear the buffer on every frame as we use it to accumulate luminance values on each frame
            int kernel = shader.FindKernel("KEyeHistogramClear");
            cmd.SetComputeBufferParam(shader, kernel, "_HistogramBuffer", HistogramBuffer);
            // With 128 bins and a group width of 16, this dispatches 8 groups.
            cmd.DispatchCompute(shader, kernel, Mathf.CeilToInt(k_HistogramBins / (float)m_GroupSizeX), 1, 1);

            kernel = shader.FindKernel("KEyeHistogram");
            cmd.SetComputeBufferParam(shader, kernel, "_HistogramBuffer", HistogramBuffer);
            cmd.SetComputeTextureParam(shader, kernel, "_Source", context.source);
            cmd.SetComputeVectorParam(shader, "_ScaleOffsetRes", size);

            // The group counts cover half the width and height, so a 1920x1080 source with 16x16
            // groups gives 60 x 34 groups, since 540/16 rounds up.
            cmd.DispatchCompute(shader, kernel, Mathf.CeilToInt(size.z / 2f / m_GroupSizeX), Mathf.CeilToInt(size.w / 2f / m_GroupSizeY), 1);

            cmd.EndSample("LogHistogram");
        }

        public Vector4 ComputeDispatchParams(PostProcessRenderContext context)
        {
            // Scale and offset map log2 brightness from LogMinimum..LogMaximum into 0..1; for -9..9
            // the scale is 1/18 and the offset 9/18 = 0.5.
            float range = LogMaximum - LogMinimum;
            float scale = 1f / range;
            float offset = -LogMinimum * scale;

            // The z and w components carry the pixel resolution that sets the histogram dispatch
            // size.
            return new Vector4(scale, offset, context.width, context.height);
        }

        public void Release()
        {
            if (HistogramBuffer != null)
                HistogramBuffer.Release();

            // Setting the buffer to null makes the next RecordExposurePass allocate a fresh
            // buffer.
            HistogramBuffer = null;
        }
    }
}
