/*
 * Checks the exposure histogram compute pass and the light meter monitor by comparing recorded
 * command strings. Some tests run frames through the Host helper and switch debug flags between
 * frames, which shows each pass follows the current settings. Others call the effect or the
 * monitor directly with a hand-built render context to check buffer lifetime and keyword
 * selection.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.PostProcessing;
using Xunit;

namespace PostProcessing.Tests
{
    public class ExposureTests
    {
        [Fact]
        public void LightMeterFrameRecordsTheExposureHistogramPass()
        {
            var host = new Host();
            host.debug.lightMeter = true;

            host.Frame();
            var commands = host.Commands();
            // The histogram block is found by its BeginSample marker, so other commands earlier in
            // the frame don't affect the comparison. The gather over 1920x1080 uses 60x34 groups:
            // 1920/32 = 60, and 1080/32 = 33.75 rounds up to 34.
            int start = commands.IndexOf("BeginSample LogHistogram");
            Assert.Equal(new[]
            {
                "BeginSample LogHistogram",
                "SetComputeBufferParam ExposureHistogram KEyeHistogramClear _HistogramBuffer ComputeBuffer(128x4)",
                "DispatchCompute ExposureHistogram KEyeHistogramClear 8 1 1",
                "SetComputeBufferParam ExposureHistogram KEyeHistogram _HistogramBuffer ComputeBuffer(128x4)",
                "SetComputeTextureParam ExposureHistogram KEyeHistogram _Source _SourceCopy",
                "SetComputeVectorParam ExposureHistogram _ScaleOffsetRes (0.055555556, 0.5, 1920, 1080)",
                "DispatchCompute ExposureHistogram KEyeHistogram 60 34 1",
                "EndSample LogHistogram"
            }, commands.Skip(start).Take(8));

            // The pass must drop out on the very next frame once the flag is off.
            host.debug.lightMeter = false;
            host.Frame(2);
            Assert.DoesNotContain("BeginSample LogHistogram", host.Commands());
        }

        [Fact]
        public void ExposureHistogramKeepsItsBufferAndGroupSizeUntilRelease()
        {
            // BuildConfig.UseSmallThreadGroups is static, so it is reset first in case another
            // test left it set.
            Host.ResetEngineSwitches();
            var exposure = new HistogramExposureEffect();
            var context = new PostProcessRenderContext { width = 1920, height = 1080, command = new CommandBuffer(), resources = new PostProcessResources() };

            exposure.RecordExposurePass(context);
            var buffer = exposure.HistogramBuffer;
            // Flipping the switch while the buffer still exists changes nothing: the same buffer
            // is reused and the gather still dispatches 60x34.
            BuildConfig.UseSmallThreadGroups = true;
            exposure.RecordExposurePass(context);
            Assert.Same(buffer, exposure.HistogramBuffer);
            Assert.Equal("DispatchCompute ExposureHistogram KEyeHistogram 60 34 1", context.command.commands.Last(c => c.StartsWith("Dispatch")));

            // Only after Release does the next pass allocate a new buffer and pick up the switch,
            // which doubles the y group count from 34 to 68.
            exposure.Release();
            Assert.Null(exposure.HistogramBuffer);
            exposure.RecordExposurePass(context);
            Assert.NotSame(buffer, exposure.HistogramBuffer);
            Assert.Equal("DispatchCompute ExposureHistogram KEyeHistogram 60 68 1", context.command.commands.Last(c => c.StartsWith("Dispatch")));
            // The static switch is restored so later tests see the default.
            BuildConfig.UseSmallThreadGroups = false;
        }

        [Fact]
        public void LightMeterShowsTheClampedAutoExposureLimits()
        {
            // A 0..100 percent filtering range and a negative maxLuminance feed the clamping that
            // must show up in the light meter's _Params.
            var autoExposure = new AutoExposure { filtering = { value = new Vector2(0f, 100f) }, maxLuminance = { value = -3f } };
            var host = new Host(autoExposure);
            host.debug.lightMeter = true;

            // Filtering (0, 100) is clamped to (1, 99) percent: 0.01 and 0.99 (0.98999995 as a float).
            host.Frame();
            // The z and w of _ScaleOffsetRes are 1/512 and 1/256, and the width check below pins
            // the 512-pixel-wide output.
            Assert.Equal("DrawProcedural LightMeter 0 Triangles 3 1 [AUTO_EXPOSURE] _HistogramBuffer=ComputeBuffer(128x4)"
                + " _ScaleOffsetRes=(0.055555556, 0.5, 0.001953125, 0.00390625) _Params=(0.01, 0.98999995, 1, 0.125)", host.Draw("LightMeter"));
            Assert.Equal(512, host.layer.debugLayer.lightMeter.output.width);

            // A disabled auto exposure does not reach the light meter; the sheet's keywords are
            // cleared each frame.
            autoExposure.enabled.value = false;
            host.Frame(2);
            Assert.Contains("[]", host.Draw("LightMeter"));

            // Missing shader: the light meter isn't drawn.
            host.layer.resources.shaders.lightMeter = null;
            host.Frame(3);
            Assert.DoesNotContain(host.Commands(), c => c.StartsWith("BeginSample LightMeter"));
        }

        [Fact]
        public void LightMeterDrawsCurvesOnlyWithALogLut()
        {
            // The monitor is called directly with a context whose logLut is set, so
            // COLOR_GRADING_HDR and _Lut3D are expected. The histogram effect has never recorded a
            // pass, so _HistogramBuffer is bound empty.
            var monitor = new LightMeterMonitor();
            var context = new PostProcessRenderContext
            {
                width = 1920, height = 1080, command = new CommandBuffer(), resources = new PostProcessResources(),
                propertySheets = new MaterialPropertySheetFactory(), logHistogram = new HistogramExposureEffect(),
                logLut = new RenderTexture(1024, 32, 0, RenderTextureFormat.ARGBHalf) { name = "LogLut" }
            };

            monitor.RenderLightMeterMonitor(context);
            Assert.Contains("[COLOR_GRADING_HDR] _HistogramBuffer= _ScaleOffsetRes=(0.055555556, 0.5, 0.001953125, 0.00390625) _Lut3D=LogLut", context.command.commands.Single(c => c.StartsWith("DrawProcedural")));

            // With showCurves off, the same context, with logLut still set, gives no keywords. The
            // command list is cleared first so Single sees only the new draw.
            monitor.showCurves = false;
            context.command.Clear();
            monitor.RenderLightMeterMonitor(context);
            Assert.Contains("[]", context.command.commands.Single(c => c.StartsWith("DrawProcedural")));
        }
    }
}
