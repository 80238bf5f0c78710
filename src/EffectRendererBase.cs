namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>
    /// A renderer as the layer sees it: it is handed the settings, then renders them.
    /// </summary>
    public abstract class EffectRendererBase
    {
        internal PostProcessEffectSettings settings;

        public abstract void Render(PostProcessRenderContext context);
    }

    /// <summary>
    /// A renderer of the settings type <typeparamref name="T"/>.
    /// </summary>
    public abstract class EffectRendererBase<T> : EffectRendererBase
        where T : PostProcessEffectSettings
    {
        /// <summary>
        /// The settings being rendered; every renderer reads them under this name.
        /// </summary>
        public T ChromaticAberrationSettings
        {
            get { return (T)settings; }
        }
    }
}
