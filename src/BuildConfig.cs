namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>
    /// Switches of the platform the package runs on, and the fullscreen draws every pass uses.
    /// </summary>
    public static class BuildConfig
    {
        /// <summary>
        /// Use 16x8 thread groups instead of 16x16 where the platform asks for smaller ones.
        /// </summary>
        public static bool UseSmallThreadGroups;

        public static bool isVREnabled;

        public static bool isLinearColorSpace = true;

        public static float Exp2(float x)
        {
            return Mathf.Pow(2f, x);
        }

        /// <summary>
        /// Draws one triangle over the whole destination with the sheet's material and values,
        /// reading <paramref name="source"/> as _MainTex.
        /// </summary>
        public static void BlitFullscreenTriangle(CommandBuffer cmd, RenderTargetIdentifier source, RenderTargetIdentifier destination, MaterialPropertySheet sheet, int pass, bool clear)
        {
            cmd.SetGlobalTexture(ShaderIds.MainTex, source);
            cmd.SetRenderTarget(destination);

            if (clear)
                cmd.ClearRenderTarget(true, true, new Color(0f, 0f, 0f, 0f));

            cmd.DrawProcedural(Matrix4x4.identity, sheet.material, pass, MeshTopology.Triangles, 3, 1, sheet.properties);
        }

        /// <summary>
        /// Copies <paramref name="source"/> to <paramref name="destination"/> as it is.
        /// </summary>
        public static void BlitFullscreenTriangle(CommandBuffer cmd, RenderTargetIdentifier source, RenderTargetIdentifier destination, bool clear)
        {
            cmd.Blit(source, destination);
        }
    }

    public static class RenderTextureSupport
    {
        public static bool IsSupported(RenderTextureFormat format)
        {
            return SystemInfo.SupportsRenderTextureFormat(format);
        }
    }
}
