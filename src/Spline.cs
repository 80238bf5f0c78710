using System;

namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>
    /// A curve sampled into <see cref="cachedData"/> at most once a frame, so that blends read
    /// the samples instead of evaluating the curve.
    /// </summary>
    [Serializable]
    public sealed class Spline
    {
        /// <summary>
        /// Number of samples; the longest blend in <see cref="SplineParameter"/> reads indices 0
        /// to 180.
        /// </summary>
        public const int k_Precision = 181;

        public AnimationCurve curve;

        /// <summary>
        /// Sample i is the curve at i / 180.
        /// </summary>
        public float[] cachedData;

        int m_FrameCount = -1;

        public Spline(AnimationCurve curve)
        {
            this.curve = curve;
            cachedData = new float[k_Precision];
        }

        /// <summary>
        /// Samples the curve for <paramref name="frame"/>; a second call for the frame it last
        /// sampled does nothing.
        /// </summary>
        public void Cache(int frame)
        {
            if (frame == m_FrameCount)
                return;

            for (int i = 0; i < k_Precision; i++)
                cachedData[i] = curve.Evaluate(i / (float)(k_Precision - 1));

            m_FrameCount = frame;
        }
    }
}
