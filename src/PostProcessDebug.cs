/*
 * Shows post-processing debug monitors and the debug overlay for whichever PostProcessLayer is
 * assigned. Each frame, Update requests the selected monitors and the overlay from the layer's
 * debug layer. OnGUI draws the monitor textures, and OnPostRender fills a command buffer that
 * copies the overlay onto the camera target. Update moves that buffer between cameras when the
 * assigned layer changes, and OnDisable detaches it. The buffer is only created in OnEnable, so
 * the other callbacks depend on OnEnable having run.
 */
namespace UnityEngine.Rendering.PostProcessing
{
    [AddComponentMenu("Rendering/Post-process Debug", 1002)]
    [ExecuteInEditMode]
    public sealed class PostProcessDebug : MonoBehaviour
    {
        public PostProcessLayer postProcessLayer;

        // Debug mode flags
        public bool lightMeter;
        public bool histogram;
        public bool waveform;
        public bool vectorscope;

        public DebugOverlay debugOverlay;

        // Internal
        PostProcessLayer m_PreviousLayer;

        /// <summary>
        /// Camera that m_CmdBuffer is currently attached to, or null when it is attached nowhere.
        /// </summary>
        Camera m_Camera;
        CommandBuffer m_CmdBuffer;

        void OnEnable()
        {
            m_CmdBuffer = new CommandBuffer { name = "Post-processing Debug Overlay" };
        }

        void Reset()
        {
            postProcessLayer = GetComponent<PostProcessLayer>();
        }

        void Update()
        {
            // m_PreviousLayer starts null, so the first Update with a layer assigned attaches the
            // buffer. After that, this block runs only when the assignment changes.
            if (m_PreviousLayer != postProcessLayer)
            {
                if (m_Camera != null)
                {
                    m_Camera.RemoveCommandBuffer(CameraEvent.AfterImageEffects, m_CmdBuffer);
                    m_Camera = null;
                }

                // Save the new current state
                m_PreviousLayer = postProcessLayer;

                if (postProcessLayer != null)
                {
                    m_Camera = postProcessLayer.GetComponent<Camera>();
                    m_Camera.AddCommandBuffer(CameraEvent.AfterImageEffects, m_CmdBuffer);
                }
            }

            // If the layer isn't enabled do not bother going further
            if (postProcessLayer == null || !postProcessLayer.enabled)
                return;

            // Allows hot toggling
            if (lightMeter) postProcessLayer.debugLayer.RequestDebug(MonitorType.LightMeter);
            if (histogram) postProcessLayer.debugLayer.RequestDebug(MonitorType.Histogram);
            if (waveform) postProcessLayer.debugLayer.RequestDebug(MonitorType.Waveform);
            if (vectorscope) postProcessLayer.debugLayer.RequestDebug(MonitorType.Vectorscope);

            postProcessLayer.debugLayer.EnableDebugOverlay(debugOverlay);
        }

        void OnDisable()
        {
            if (m_Camera != null)
                m_Camera.RemoveCommandBuffer(CameraEvent.AfterImageEffects, m_CmdBuffer);

            m_Camera = null;
            // Because of this reset, the next Update after re-enabling re-attaches the new buffer
            // that OnEnable creates.
            m_PreviousLayer = null;
        }

        void OnPostRender()
        {
            // Prepare the command buffer that will be used to draw the overlay texture
            m_CmdBuffer.Clear();

            if (postProcessLayer == null || !postProcessLayer.enabled || !postProcessLayer.debugLayer.debugOverlayActive)
                return;

            // The camera runs this buffer at AfterImageEffects, so the overlay is drawn over the
            // finished image.
            m_CmdBuffer.Blit(postProcessLayer.debugLayer.debugOverlayTarget, BuiltinRenderTextureType.CameraTarget);
        }

        void OnGUI()
        {
            if (postProcessLayer == null || !postProcessLayer.enabled)
                return;

            RenderTexture.active = null;
            // Starts 5 pixels from the top-left corner. DrawTexture fills in the width and height
            // for each texture.
            var rect = new Rect(5f, 5f, 0f, 0f);
            var data = postProcessLayer.debugLayer;

            DrawTexture(ref rect, data.lightMeter, lightMeter);
            DrawTexture(ref rect, data.histogram, histogram);
            DrawTexture(ref rect, data.waveform, waveform);
            DrawTexture(ref rect, data.vectorscope, vectorscope);
        }

        void DrawTexture(ref Rect rect, PostProcessMonitorBase data, bool check)
        {
            // Skipped when the monitor is not selected or has produced no output texture yet.
            if (!check || data.output == null)
                return;

            rect.width = data.output.width;
            rect.height = data.output.height;
            GUI.DrawTexture(rect, data.output);
            // Lays monitors out in a row. For example, a 256-wide texture at x=5 moves x to 266,
            // leaving a 5-pixel gap before the next one.
            rect.x += data.output.width + 5f;
        }
    }
}
