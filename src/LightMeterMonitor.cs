/*
 * Renders a light-meter monitor of the scene's log-luminance histogram into an output texture
 * sized by width and height. The render method binds the histogram buffer and its dispatch scale
 * and offset to the light-meter shader, optionally adds log LUT curves and auto-exposure limits
 * through keywords, then blits a fullscreen triangle into the output. IsSupported requires that
 * the shader exists and is supported.
 */
using System;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering.PostProcessing
{
    // Light Meter:
    // Simple utility monitor that shows the spread of exposure of the current scene.
    [Serializable]
    public sealed class LightMeterMonitor : PostProcessMonitorBase
    {
        public int width = 512;
        public int height = 256;

        public bool showCurves = true;

        internal override bool IsSupported(PostProcessRenderContext context)
        {
            return context.resources.shaders.lightMeter && context.resources.shaders.lightMeter.isSupported;
        }

        internal override void RenderLightMeterMonitor(PostProcessRenderContext context)
        {
            CheckOutput(width, height);

            var histogram = context.logHistogram;

            var sheet = context.propertySheets.Get(context.resources.shaders.lightMeter);
            sheet.ClearKeywords();
            sheet.properties.SetBuffer(ShaderIds.HistogramBuffer, histogram.HistogramBuffer);
            var pixelCoordCorrectionScaleOffset = histogram.ComputeDispatchParams(context);
            // Z and w are replaced with the monitor's texel size, so the defaults give 1/512 and
            // 1/256.
            pixelCoordCorrectionScaleOffset.z = 1f / this.width;
            pixelCoordCorrectionScaleOffset.w = 1f / this.height;
            sheet.properties.SetVector(ShaderIds.ScaleOffsetRes, pixelCoordCorrectionScaleOffset);
            // Curves are drawn only when a log LUT exists and showCurves is set.
            if (context.logLut != null && showCurves)
            {
                sheet.EnableKeyword("COLOR_GRADING_HDR");
                sheet.properties.SetTexture(ShaderIds.Lut3D, context.logLut);
            }
            {
                var autoExposure = context.autoExposure;
                if (autoExposure != null)
                {
                    var limitMin = autoExposure.filtering.value.x;
                    var limitMax = autoExposure.filtering.value.y;
                    // The max is clamped first so the min can be kept at least 0.01 below it;
                    // filtering of (50, 50) becomes min 49.99 and max 50.
                    limitMax = Mathf.Clamp(limitMax, 1.01f, 99f);
                    limitMin = Mathf.Clamp(limitMin, 1f, limitMax - 0.01f);
                    // Percentages become 0–1 fractions, and the luminance limits pass through
                    // BuildConfig.Exp2.
                    var range = new Vector4(limitMin * 0.01f, limitMax * 0.01f, BuildConfig.Exp2(autoExposure.minLuminance.value), BuildConfig.Exp2(autoExposure.maxLuminance.value));
                    sheet.EnableKeyword("AUTO_EXPOSURE");
                    sheet.properties.SetVector(ShaderIds.Params, range);
                }
            }
            var cmd = context.command;
            cmd.BeginSample("LightMeter");
            BuildConfig.BlitFullscreenTriangle(cmd, BuiltinRenderTextureType.None, output, sheet, 0, false);
            cmd.EndSample("LightMeter");
        }
    }
}
