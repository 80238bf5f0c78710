/*
 * A camera component that records the whole post-processing frame into one command buffer, which
 * runs before the camera's image effects. Before each render it copies the camera target into a
 * temporary texture and lets each active effect's renderer configure the shared uber sheet. It
 * then draws the uber pass from the copy back onto the target, records the exposure pass and the
 * debug monitors, and releases the copy. Renderers are made lazily, one per renderer type, and
 * each is rebound to its settings object just before use.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>
    /// Runs the post-processing of the camera it sits on: each frame it renders the active effects
    /// into the uber sheet, draws them over the camera target, then the requested monitors.
    /// </summary>
    [AddComponentMenu("Rendering/Post-process Layer", 1000)]
    [ExecuteInEditMode]
    public sealed class PostProcessLayer : MonoBehaviour
    {
        public PostProcessResources resources = new PostProcessResources();

        public List<PostProcessEffectSettings> effects = new List<PostProcessEffectSettings>();

        public readonly PostProcessDebugLayer debugLayer = new PostProcessDebugLayer();

        Camera m_Camera;
        CommandBuffer m_Command;
        readonly HistogramExposureEffect m_LogHistogram = new HistogramExposureEffect();
        readonly MaterialPropertySheetFactory m_PropertySheets = new MaterialPropertySheetFactory();
        readonly Dictionary<Type, EffectRendererBase> m_Renderers = new Dictionary<Type, EffectRendererBase>();

        void OnEnable()
        {
            m_Camera = GetComponent<Camera>();
            m_Command = new CommandBuffer { name = "Post-processing" };
            // The buffer stays attached while the component is enabled: OnPreRender only refills
            // it, and OnDisable detaches this same instance.
            m_Camera.AddCommandBuffer(CameraEvent.BeforeImageEffects, m_Command);
        }

        void OnDisable()
        {
            m_Camera.RemoveCommandBuffer(CameraEvent.BeforeImageEffects, m_Command);
            m_LogHistogram.Release();
            debugLayer.Release();
        }

        void OnPreRender()
        {
            // The buffer is reused every frame, so without this clear the commands of earlier
            // frames would run again.
            m_Command.Clear();

            var context = new PostProcessRenderContext
            {
                camera = m_Camera,
                width = m_Camera.pixelWidth,
                height = m_Camera.pixelHeight,
                command = m_Command,
                source = ShaderIds.SourceCopy,
                sourceFormat = RenderTextureFormat.ARGB32,
                destination = BuiltinRenderTextureType.CameraTarget,
                resources = resources,
                propertySheets = m_PropertySheets,
                uberSheet = m_PropertySheets.Get(resources.shaders.uber),
                logHistogram = m_LogHistogram
            };

            // The uber sheet is kept between frames: only this frame's active effects turn their
            // keywords on.
            context.uberSheet.ClearKeywords();
            m_Command.GetTemporaryRT(ShaderIds.SourceCopy, context.width, context.height, 0, FilterMode.Bilinear, context.sourceFormat);
            // Effects read this copy while the uber pass writes to the camera target, so the final
            // draw never reads and writes the same texture.
            m_Command.Blit(BuiltinRenderTextureType.CameraTarget, context.source);

            foreach (var settings in effects)
            {
                var autoExposure = settings as AutoExposure;
                // Auto exposure is never rendered on its own; it is only stored on the context. If
                // several are enabled, the last one in the list wins, and effects listed before it
                // render before it is stored.
                if (autoExposure != null)
                {
                    if (autoExposure.enabled.value)
                        context.autoExposure = autoExposure;
                }
                else if (IsActive(settings, context))
                {
                    GetRenderer(settings).Render(context);
                }
            }

            // Pass 0 of the uber sheet draws, in one full-screen pass, every keyword the renderers
            // enabled above.
            BuildConfig.BlitFullscreenTriangle(m_Command, context.source, context.destination, context.uberSheet, 0, false);

            if (debugLayer.IsRequested(MonitorType.LightMeter))
                m_LogHistogram.RecordExposurePass(context);

            debugLayer.Render(context);
            m_Command.ReleaseTemporaryRT(ShaderIds.SourceCopy);
            // Clears the requests and the overlay, so monitors stay on only while something
            // requests them every frame.
            debugLayer.EndFrame();
        }

        /// <summary>
        /// Each effect's own check decides whether it renders this frame.
        /// </summary>
        static bool IsActive(PostProcessEffectSettings settings, PostProcessRenderContext context)
        {
            // Cases match by type, so a subclass of one of these three effects also takes that
            // branch.
            switch (settings)
            {
                case ChromaticAberration chromaticAberration:
                    return chromaticAberration.IsEnabledAndIntensityAbove0(context);
                case Vignette vignette:
                    return vignette.IsEnabledZeroGateA(context);
                case MotionBlur motionBlur:
                    return motionBlur.ShouldApplyBlur(context);
                default:
                    return settings.enabled.value;
            }
        }

        /// <summary>
        /// The renderer that the settings' <see cref="EffectMenuAttribute"/> names, made once and
        /// handed these settings.
        /// </summary>
        EffectRendererBase GetRenderer(PostProcessEffectSettings settings)
        {
            // Every settings type rendered here must carry EffectMenuAttribute; without it,
            // GetCustomAttribute returns null and reading renderer throws. The renderer type also
            // needs a public parameterless constructor for Activator.
            var rendererType = settings.GetType().GetCustomAttribute<EffectMenuAttribute>().renderer;
            EffectRendererBase renderer;
            if (!m_Renderers.TryGetValue(rendererType, out renderer))
            {
                renderer = (EffectRendererBase)Activator.CreateInstance(rendererType);
                m_Renderers.Add(rendererType, renderer);
            }

            // Two settings objects of the same effect share one renderer, so it is rebound on
            // every call before Render reads its settings.
            renderer.SetSettings(settings);
            return renderer;
        }
    }
}
