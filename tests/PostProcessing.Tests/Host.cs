using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.PostProcessing;
using Xunit;

// The engine's switches are static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PostProcessing.Tests
{
    /// <summary>
    /// Plays the engine for one 1920x1080 camera holding a PostProcessLayer and a PostProcessDebug,
    /// as the example does.
    /// </summary>
    sealed class Host
    {
        public readonly GameObject gameObject = new GameObject("Camera");
        public readonly Camera camera;
        public readonly PostProcessLayer layer;
        public readonly PostProcessDebug debug;

        public Host(params PostProcessEffectSettings[] effects)
        {
            ResetEngineSwitches();
            camera = gameObject.AddComponent<Camera>();
            camera.pixelWidth = 1920;
            camera.pixelHeight = 1080;
            layer = gameObject.AddComponent<PostProcessLayer>();
            layer.effects.AddRange(effects);
            debug = gameObject.AddComponent<PostProcessDebug>();
            debug.postProcessLayer = layer;
            gameObject.SendMessage("OnEnable");
        }

        public static void ResetEngineSwitches()
        {
            BuildConfig.UseSmallThreadGroups = false;
            BuildConfig.isVREnabled = false;
            SystemInfo.supportsMotionVectors = true;
            SystemInfo.unsupportedRenderTextureFormats.Clear();
        }

        public void Frame(int frame = 1)
        {
            Time.renderedFrameCount = frame;
            GUI.drawn.Clear();
            gameObject.SendMessage("Update");
            gameObject.SendMessage("OnPreRender");
            gameObject.SendMessage("OnPostRender");
            gameObject.SendMessage("OnGUI");
        }

        public List<string> Commands(CameraEvent evt = CameraEvent.BeforeImageEffects)
        {
            return camera.GetCommandBuffers(evt).SelectMany(buffer => buffer.commands).ToList();
        }

        /// <summary>
        /// The draw of the given shader, with its keywords and values.
        /// </summary>
        public string Draw(string shader)
        {
            return Commands().Single(command => command.StartsWith("DrawProcedural " + shader + " "));
        }
    }
}
