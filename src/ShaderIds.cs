/*
 * Turns each shader property name the package uses into Unity's integer id once, when the class is
 * initialized, so per-frame code passes ints instead of strings.
 */
namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>
    /// Shader property ids, looked up once.
    /// </summary>
    static class ShaderIds
    {
        internal static readonly int MainTex = Shader.PropertyToID("_MainTex");
        /// <summary>
        /// Also serves as the name of the temporary texture the layer copies the camera target
        /// into, so the same id both allocates that texture and binds it.
        /// </summary>
        internal static readonly int SourceCopy = Shader.PropertyToID("_SourceCopy");
        /// <summary>
        /// The debug layer allocates a temporary texture under this id, and the vectorscope binds
        /// it by id as its compute source, so both uses must fall between the allocation and the
        /// release in the same frame's buffer.
        /// </summary>
        internal static readonly int HalfResFinalCopy = Shader.PropertyToID("_HalfResFinalCopy");
        internal static readonly int Size = Shader.PropertyToID("_Size");
        internal static readonly int Params = Shader.PropertyToID("_Params");
        internal static readonly int ScaleOffsetRes = Shader.PropertyToID("_ScaleOffsetRes");
        internal static readonly int HistogramBuffer = Shader.PropertyToID("_HistogramBuffer");
        internal static readonly int Lut3D = Shader.PropertyToID("_Lut3D");
        internal static readonly int WaveformSource = Shader.PropertyToID("_WaveformSource");
        internal static readonly int WaveformBuffer = Shader.PropertyToID("_WaveformBuffer");
        /// <summary>
        /// The vectorscope's compute kernels bind this buffer by the literal string, not by this
        /// id, so a rename made here alone would split the two.
        /// </summary>
        internal static readonly int VectorscopeBuffer = Shader.PropertyToID("_VectorscopeBuffer");

        internal static readonly int DistortionCenterScale = Shader.PropertyToID("_Distortion_CenterScale");
        internal static readonly int DistortionAmount = Shader.PropertyToID("_Distortion_Amount");
        internal static readonly int ChromaticAberrationAmount = Shader.PropertyToID("_ChromaticAberration_Amount");
        internal static readonly int ChromaticAberrationSpectralLut = Shader.PropertyToID("_ChromaticAberration_SpectralLut");
        internal static readonly int VignetteColor = Shader.PropertyToID("_Vignette_Color");
        internal static readonly int VignetteCenter = Shader.PropertyToID("_Vignette_Center");
        internal static readonly int VignetteSettings = Shader.PropertyToID("_Vignette_Settings");
        internal static readonly int VignetteMask = Shader.PropertyToID("_Vignette_Mask");
        internal static readonly int VignetteOpacity = Shader.PropertyToID("_Vignette_Opacity");
        internal static readonly int MotionBlurShutter = Shader.PropertyToID("_MotionBlur_Shutter");
        internal static readonly int MotionBlurSampleCount = Shader.PropertyToID("_MotionBlur_SampleCount");
    }
}
