/*
 * Runs whole frames through a test host and checks the debug output they produce: the overlay's
 * target and draw calls, moving the overlay's buffer to another layer, the on-screen layout of the
 * monitors, and clean-up when the layer is disabled. The assertions read recorded command strings
 * for each camera event and the list of drawn GUI textures.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.PostProcessing;
using Xunit;

namespace PostProcessing.Tests
{
    public class DebugTests
    {
        [Fact]
        public void OverlayIsDrawnIntoItsTargetAndBlitAfterImageEffects()
        {
            var host = new Host();
            host.debug.debugOverlay = DebugOverlay.Normals;

            host.Frame();
            var debugLayer = host.layer.debugLayer;
            Assert.True(debugLayer.debugOverlayActive);
            // The overlay target is sized from the context, which takes the camera's pixel width,
            // so this expects the host camera to be 1920 pixels wide.
            Assert.Equal(1920, debugLayer.debugOverlayTarget.width);
            Assert.Contains("SetRenderTarget DebugOverlay", host.Commands());
            Assert.Contains(host.Commands(), c => c.StartsWith("DrawProcedural DebugOverlays 1 "));
            Assert.Equal(new[] { "Blit DebugOverlay CameraTarget" }, host.Commands(CameraEvent.AfterImageEffects));

            host.debug.debugOverlay = DebugOverlay.None;
            // debugOverlayActive is recomputed in each Render, so with the overlay set back to
            // None the next frame reports it inactive.
            host.Frame(2);
            Assert.False(debugLayer.debugOverlayActive);
            Assert.Empty(host.Commands(CameraEvent.AfterImageEffects));
        }

        [Fact]
        public void RebindingToAnotherLayerMovesTheOverlayBufferToItsCamera()
        {
            var host = new Host();
            var other = new Host();
            host.Frame();
            Assert.Single(host.camera.GetCommandBuffers(CameraEvent.AfterImageEffects));

            host.debug.postProcessLayer = other.layer;
            host.Frame(2);
            Assert.Empty(host.camera.GetCommandBuffers(CameraEvent.AfterImageEffects));
            Assert.Single(other.camera.GetCommandBuffers(CameraEvent.AfterImageEffects));

            // After rebinding, disabling the host must still remove the buffer from the other
            // camera it was moved to.
            host.gameObject.SendMessage("OnDisable");
            Assert.Empty(other.camera.GetCommandBuffers(CameraEvent.AfterImageEffects));
        }

        [Fact]
        public void GuiLaysTheShownMonitorsOutLeftToRight()
        {
            var host = new Host();
            host.debug.lightMeter = host.debug.waveform = host.debug.vectorscope = true;

            host.Frame();
            Assert.Equal(new[] { "LightMeterMonitor 5", "WaveformMonitor 522", "VectorscopeMonitor 982" },
                GUI.drawn.Select(d => d.texture.name + " " + d.rect.x));
            Assert.All(GUI.drawn, d => Assert.Equal(5f, d.rect.y));

            // A monitor switched off is not drawn, even with a texture from an earlier frame.
            host.debug.waveform = false;
            host.Frame(2);
            // With the waveform gone, the vectorscope moves into the second slot at 522.
            Assert.Equal(new[] { 5f, 522f }, GUI.drawn.Select(d => d.rect.x));

            host.layer.enabled = false;
            host.Frame(3);
            Assert.Empty(GUI.drawn);
        }

        [Fact]
        public void DisablingTheLayerDetachesItsBufferAndReleasesTheMonitors()
        {
            var host = new Host();
            host.debug.lightMeter = host.debug.histogram = host.debug.waveform = host.debug.vectorscope = true;
            host.debug.debugOverlay = DebugOverlay.Depth;
            host.Frame();

            host.gameObject.SendMessage("OnDisable");
            var debugLayer = host.layer.debugLayer;
            Assert.Empty(host.camera.GetCommandBuffers(CameraEvent.BeforeImageEffects));
            Assert.Null(debugLayer.lightMeter.output);
            Assert.Null(debugLayer.histogram.output);
            Assert.Null(debugLayer.waveform.output);
            Assert.Null(debugLayer.vectorscope.output);
            // Null because PostProcessLayer.OnDisable calls the debug layer's Release, which
            // releases the overlay target and drops it.
            Assert.Null(debugLayer.debugOverlayTarget);
        }
    }
}
