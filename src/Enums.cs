namespace UnityEngine.Rendering.PostProcessing
{
    public enum VignetteMode
    {
        Classic,
        Masked
    }

    /// <summary>
    /// Keys compared by <see cref="EnumKeyComparer"/>.
    /// </summary>
    public enum KeyKind
    {
    }

    public enum MonitorType
    {
        LightMeter,
        Histogram,
        Waveform,
        Vectorscope
    }

    /// <summary>
    /// The overlay drawn over the camera output; each but None is a pass of the overlay shader,
    /// numbered from 0.
    /// </summary>
    public enum DebugOverlay
    {
        None,
        Depth,
        Normals,
        MotionVectors
    }
}
