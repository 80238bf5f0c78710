namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>
    /// A renderer as the layer sees it: it is handed the settings, then renders them.
    /// </summary>
    public abstract class EffectRendererBase
    {
        internal abstract void SetSettings(PostProcessEffectSettings settings);

        public abstract void Render(PostProcessRenderContext context);
    }

    /// <summary>
    /// A renderer of the settings type <typeparamref name="T"/>.
    /// </summary>
    public abstract class EffectRendererBase<T> : EffectRendererBase
        where T : PostProcessEffectSettings
    {
        /// <summary>
        /// The settings being rendered.
        /// </summary>
        public T settings { get; private set; }

        internal override void SetSettings(PostProcessEffectSettings settings)
        {
            this.settings = (T)settings;
        }
    }
}
