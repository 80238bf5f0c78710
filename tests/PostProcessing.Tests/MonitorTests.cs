/*
 * Checks the histogram, waveform and vectorscope debug monitors by running frames through Host and
 * inspecting the recorded commands. Each monitor reads a half-resolution copy of the camera
 * target, 960x540 for a 1920x1080 camera. The copy is blitted before the monitor passes and
 * released after them. The tests also pin each monitor's output size and how its compute buffer is
 * sized.
 */
using System.Linq;
using UnityEngine.Rendering.PostProcessing;
using Xunit;

namespace PostProcessing.Tests
{
    public class MonitorTests
    {
        [Fact]
        public void HistogramReadsTheHalfResolutionCopyMadeBeforeIt()
        {
            var host = new Host();
            host.debug.histogram = true;

            host.Frame();
            var commands = host.Commands();
            // The half-resolution copy is found by its allocation, and the blit must follow right
            // after it. Skip(copy + 4) then jumps past the allocation, the blit and two commands
            // this test doesn't pin. In the expected list, the gather uses 60x34 groups over
            // 960x540, and the 256-bin buffer is cleared in 16 groups.
            int copy = commands.IndexOf("GetTemporaryRT _HalfResFinalCopy 960 540 0 Bilinear ARGB32");
            Assert.Equal("Blit CameraTarget _HalfResFinalCopy", commands[copy + 1]);
            Assert.Equal(new[]
            {
                "DispatchCompute GammaHistogram KHistogramClear 16 1 1",
                "SetComputeVectorParam GammaHistogram _Params (960, 540, 0, 3)",
                "SetComputeTextureParam GammaHistogram KHistogramGather _Source _HalfResFinalCopy",
                "SetComputeBufferParam GammaHistogram KHistogramGather _HistogramBuffer ComputeBuffer(256x4)",
                "DispatchCompute GammaHistogram KHistogramGather 60 34 1",
                "SetGlobalTexture _MainTex None",
                "SetRenderTarget HistogramMonitor",
                "DrawProcedural GammaHistogram 0 Triangles 3 1 [] _Size=(512, 256, 0, 0) _HistogramBuffer=ComputeBuffer(256x4)",
                "EndSample GammaHistogram",
                "ReleaseTemporaryRT _HalfResFinalCopy"
            }, commands.Skip(copy + 4).Take(10));
            // The output height matches the 256 in _Size.
            Assert.Equal(256, host.layer.debugLayer.histogram.output.height);

            // Neither requested nor supported: no monitor pass and no half-resolution copy.
            host.debug.histogram = false;
            host.Frame(2);
            Assert.DoesNotContain(host.Commands(), c => c.Contains("HalfResFinalCopy") || c.Contains("GammaHistogram"));
            host.debug.histogram = true;
            // With the flag back on but the compute shader gone, the monitor still records
            // nothing.
            host.layer.resources.computeShaders.gammaHistogram = null;
            host.Frame(3);
            Assert.DoesNotContain(host.Commands(), c => c.Contains("GammaHistogram"));
        }

        [Fact]
        public void WaveformBufferGrowsButNeverShrinks()
        {
            var host = new Host();
            host.debug.waveform = true;
            var waveform = host.layer.debugLayer.waveform;

            host.Frame();
            var commands = host.Commands();
            // At 1920 pixels wide the output has 455 columns. The buffer holds 455 x 256 = 116480
            // elements of 16 bytes, and the clear runs 29x16 groups (455/16 rounded up, and
            // 256/16).
            Assert.Contains("DispatchCompute Waveform KWaveformClear 29 16 1", commands);
            Assert.Contains("Blit _HalfResFinalCopy _WaveformSource", commands);
            Assert.Contains("DispatchCompute Waveform KWaveformGather 455 1 1", commands);
            Assert.Contains("DrawProcedural Waveform 0 Triangles 3 1 [] _Params=(455, 256, 0.12, 0) _WaveformBuffer=ComputeBuffer(116480x16)", commands);
            Assert.Equal(455, waveform.output.width);

            // A narrower frame makes a narrower output but keeps the larger buffer.
            host.camera.pixelWidth = 1280;
            // At 1280 pixels wide the gather shrinks to 303 columns, but the clear still binds the
            // 116480-element buffer.
            host.Frame(2);
            Assert.Contains("DispatchCompute Waveform KWaveformGather 303 1 1", host.Commands());
            Assert.Contains("SetComputeBufferParam Waveform KWaveformClear _WaveformBuffer ComputeBuffer(116480x16)", host.Commands());
            Assert.Equal(303, waveform.output.width);

            host.camera.pixelWidth = 3840;
            // At 3840 pixels wide the buffer grows to 232960 = 910 x 256 elements, twice the size
            // used at 1920.
            host.Frame(3);
            Assert.Contains("SetComputeBufferParam Waveform KWaveformClear _WaveformBuffer ComputeBuffer(232960x16)", host.Commands());
        }

        [Fact]
        public void VectorscopeGathersTheHalfResolutionCopyIntoASquareOutput()
        {
            var host = new Host();
            host.debug.vectorscope = true;

            host.Frame();
            var commands = host.Commands();
            int copy = commands.IndexOf("Blit CameraTarget _HalfResFinalCopy");
            int gather = commands.IndexOf("DispatchCompute Vectorscope KVectorscopeGather 60 34 1");
            // InRange with a lower bound of 0 proves the copy exists and comes before the gather.
            Assert.InRange(copy, 0, gather);
            Assert.Contains("DispatchCompute Vectorscope KVectorscopeClear 16 16 1", commands);
            Assert.Contains("SetComputeTextureParam Vectorscope KVectorscopeGather _Source _HalfResFinalCopy", commands);
            // The square 256x256 output uses one buffer element per cell, giving 65536.
            Assert.Contains("DrawProcedural Vectorscope 0 Triangles 3 1 [] _Size=(256, 256, 0, 0) _VectorscopeBuffer=ComputeBuffer(65536x4)", commands);
            // The half-resolution copy must stay alive until after the gather has read it.
            Assert.True(commands.IndexOf("ReleaseTemporaryRT _HalfResFinalCopy") > gather);
            Assert.Equal(256, host.layer.debugLayer.vectorscope.output.width);
        }
    }
}
