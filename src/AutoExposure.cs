using System;

namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>
    /// This class holds settings for auto exposure. It has no renderer of its own: the layer
    /// hands it to the light meter, which shows its limits.
    /// </summary>
    [Serializable]
    public sealed class AutoExposure : PostProcessEffectSettings
    {
        [Tooltip("Percentages of the histogram, low and high, that are left out when finding the average luminance.")]
        public Vector2Parameter filtering = new Vector2Parameter { value = new Vector2(50f, 95f) };

        [Range(-9f, 9f), Tooltip("Minimum average luminance to consider for auto exposure (in EV).")]
        public FloatParameter minLuminance = new FloatParameter { value = 0f };

        [Range(-9f, 9f), Tooltip("Maximum average luminance to consider for auto exposure (in EV).")]
        public FloatParameter maxLuminance = new FloatParameter { value = 0f };
    }
}
