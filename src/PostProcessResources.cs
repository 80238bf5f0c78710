using System;

namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>
    /// The shaders the package draws with. Their sources are art that is not part of this code,
    /// so each is a named placeholder by default.
    /// </summary>
    [Serializable]
    public sealed class PostProcessResources
    {
        [Serializable]
        public sealed class Shaders
        {
            public Shader uber = new Shader("Uber");
            public Shader debugOverlays = new Shader("DebugOverlays");
            public Shader lightMeter = new Shader("LightMeter");
            public Shader gammaHistogram = new Shader("GammaHistogram");
            public Shader waveform = new Shader("Waveform");
            public Shader vectorscope = new Shader("Vectorscope");
        }

        [Serializable]
        public sealed class ComputeShaders
        {
            public ComputeShader exposureHistogram = new ComputeShader("ExposureHistogram");
            public ComputeShader gammaHistogram = new ComputeShader("GammaHistogram");
            public ComputeShader waveform = new ComputeShader("Waveform");
            public ComputeShader vectorscope = new ComputeShader("Vectorscope");
        }

        public Shaders shaders = new Shaders();
        public ComputeShaders computeShaders = new ComputeShaders();
    }
}
