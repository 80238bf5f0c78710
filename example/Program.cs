/*
 * A camera object gets a post-process layer with five effects and a debug component with all four
 * monitors and the depth overlay. Engine messages are then sent by hand for two frames, and
 * afterwards every camera event's buffers and the GUI draw list are read back.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.PostProcessing;

// Plays the engine's part for one camera over two frames, then prints what the package asked of
// it: the commands on each camera command buffer, and what GUI drew where.
static class Program
{
    static void Main()
    {
        var cameraObject = new GameObject("Main Camera");
        var camera = cameraObject.AddComponent<Camera>();
        camera.pixelWidth = 1920;
        camera.pixelHeight = 1080;

        var layer = cameraObject.AddComponent<PostProcessLayer>();
        layer.effects.Add(new ChromaticAberration { intensity = { value = 0.5f } });
        layer.effects.Add(new Vignette { intensity = { value = 0.4f } });
        layer.effects.Add(new LensDistortion { intensity = { value = 30f } });
        layer.effects.Add(new MotionBlur());
        layer.effects.Add(new AutoExposure());

        var debug = cameraObject.AddComponent<PostProcessDebug>();
        // The debug component reads the layer set here rather than finding one on the object.
        debug.postProcessLayer = layer;
        debug.lightMeter = debug.histogram = debug.waveform = debug.vectorscope = true;
        debug.debugOverlay = DebugOverlay.Depth;

        // SendMessage calls components in the order they were added, so the layer handles each
        // message before the debug component does.
        cameraObject.SendMessage("OnEnable");
        for (int frame = 1; frame <= 2; frame++)
        {
            // The frame number is set before any message, so code that reads
            // Time.renderedFrameCount during the frame sees the current frame.
            Time.renderedFrameCount = frame;
            // The list is cleared at the start of each frame, so after the loop it holds only the
            // second frame's draws.
            GUI.drawn.Clear();
            cameraObject.SendMessage("Update");
            cameraObject.SendMessage("OnPreRender");
            cameraObject.SendMessage("OnPostRender");
            cameraObject.SendMessage("OnGUI");
        }

        // GetCommandBuffers gives an empty array for an event with nothing attached, so such
        // events print no lines.
        foreach (CameraEvent evt in Enum.GetValues(typeof(CameraEvent)))
        {
            foreach (var buffer in camera.GetCommandBuffers(evt))
            {
                Console.WriteLine(evt + ": " + buffer.name);
                foreach (var command in buffer.commands)
                    Console.WriteLine("  " + command);
            }
        }

        foreach (var draw in GUI.drawn)
            Console.WriteLine("GUI: " + draw.texture.name + " at x " + draw.rect.x + ", y " + draw.rect.y + ", " + draw.rect.width + "x" + draw.rect.height);
    }
}
