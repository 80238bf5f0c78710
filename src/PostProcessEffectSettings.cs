/*
 * Declares the on/off switch shared by every effect's settings, and a long row of virtual checks
 * that effects override with their own conditions. In this base, every check ignores the render
 * context and answers from the switch alone: the forms named Enabled give its value, and the forms
 * named Disabled give its negation. The layer calls a chosen check for chromatic aberration,
 * vignette and motion blur, and reads the switch directly for every other effect. An effect that
 * overrides nothing therefore renders exactly when it is switched on.
 */
using System;

namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>
    /// Base of every effect's settings. Each check that an effect overrides is declared here:
    /// the <c>IsDisabled</c> forms give <c>!enabled</c>, the others <c>enabled</c>.
    /// </summary>
    [Serializable]
    public class PostProcessEffectSettings
    {
        /// <summary>
        /// Whether the effect is on.
        /// </summary>
        public BoolParameter enabled = new BoolParameter { value = true };

        /// <summary>
        /// With the switch off this returns true, and with it on it returns false; for example,
        /// settings whose enabled value is false answer true here and false to every Enabled form
        /// below.
        /// </summary>
        public virtual bool IsDisabledOrIntensityAbove499(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsDisabledOrIntensityAbove921(PostProcessRenderContext context) { return !enabled.value; }
        /// <summary>
        /// The switch starts at true, so freshly made settings answer true to this and to every
        /// other Enabled form until they are switched off or a subclass overrides the check.
        /// </summary>
        public virtual bool IsEnabledAndIntensityAbove1087(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledAndIntensityAbove562(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledAndIntensityAbove233(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledAndIntensityAbove24(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsDisabledOrIntensityAbove997(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsDisabledOrIntensityAbove1825(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsDisabledOrIntensityAbove1386(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsDisabledOrIntensityAbove772(PostProcessRenderContext context) { return !enabled.value; }
        /// <summary>
        /// Each check is virtual, so the layer's call on a concrete effect runs that effect's
        /// override, and this base body runs only where there is none.
        /// </summary>
        public virtual bool IsEnabledAndIntensityAbove1112(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledAndIntensityAbove172(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsDisabledOrIntensityAbove1423(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsEnabledAndIntensityAbove955(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledAndIntensityAbove1464(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsDisabledOrIntensityAbove391(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsDisabledOrIntensityAbove269(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsDisabledOrIntensityAbove1759(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsEnabledAndIntensityAbove537(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsDisabledOrIntensityAbove726(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsEnabledAndIntensityAbove1461(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsDisabledOrIntensityAbove1845(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsEnabledAndIntensityAbove1941(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledAndIntensityAbove1858(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledAndIntensityAbove759(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledAndIntensityAbove1037(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsDisabledOrIntensityAbove1227(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsEnabledAndIntensityAbove1129(PostProcessRenderContext context) { return enabled.value; }
        /// <summary>
        /// The layer decides whether chromatic aberration renders by this check. The tests call it
        /// with a null context, which this base body never reads.
        /// </summary>
        public virtual bool IsEnabledAndIntensityAbove0(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledAndIntensityAbove1246(PostProcessRenderContext context) { return enabled.value; }
        /// <summary>
        /// The layer asks this of motion blur settings. In the base it is only the switch, so any
        /// further condition has to come from an override.
        /// </summary>
        public virtual bool ShouldApplyBlur(PostProcessRenderContext context) { return enabled.value; }
        /// <summary>
        /// The gate checks from here down keep the same two shapes: Enabled gates give the switch,
        /// and Disabled gates and the two circular skips give its negation.
        /// </summary>
        public virtual bool IsDisabledOrCircularSkipA(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsDisabledOrCircularSkipB(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsEnabledMaskedGateA(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsDisabledClassicGateA(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsEnabledCircularGateA(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledClassicMaskGateA(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledMaskedMaskGateA(PostProcessRenderContext context) { return enabled.value; }
        /// <summary>
        /// In this base, an Enabled and a Disabled form of the same gate name and letter are exact
        /// opposites, giving true and false for the same switch value.
        /// </summary>
        public virtual bool IsDisabledMaskedMaskGateA(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsEnabledMaskedGateB(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsDisabledMaskedMaskGateB(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsEnabledClassicMaskGateB(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsDisabledClassicMaskGateB(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsEnabledClassicMaskGateC(PostProcessRenderContext context) { return enabled.value; }
        /// <summary>
        /// The vignette tests expect this check to be true for an enabled Classic vignette with
        /// zero intensity, which this base body alone, false whenever the switch is on, would not
        /// give.
        /// </summary>
        public virtual bool IsDisabledMaskedGateC(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsEnabledMaskedMaskGateC(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledClassicGateA(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledClassicMaskGateD(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledMaskedGateC(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledClassicGateB(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledMaskedGateD(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledMaskedGateE(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsDisabledMaskedMaskGateD(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsEnabledClassicMaskGateE(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsDisabledClassicGateB(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsDisabledClassicGateC(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsEnabledClassicGateC(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledClassicGateD(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledMaskedGateF(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsDisabledClassicMaskGateF(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsDisabledClassicMaskGateG(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsDisabledMaskedMaskGateE(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsEnabledClassicGateE(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledClassicGateF(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsEnabledClassicMaskGateG(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsDisabledClassicMaskGateH(PostProcessRenderContext context) { return !enabled.value; }
        /// <summary>
        /// The layer gates vignette on this check, so without an override a vignette renders
        /// whenever it is switched on, whatever its mode.
        /// </summary>
        public virtual bool IsEnabledZeroGateA(PostProcessRenderContext context) { return enabled.value; }
        public virtual bool IsDisabledClassicMaskGateI(PostProcessRenderContext context) { return !enabled.value; }
        public virtual bool IsDisabledMaskedGateG(PostProcessRenderContext context) { return !enabled.value; }
        /// <summary>
        /// Like every check above, this one takes the context only so that overrides can read it;
        /// the base body never does.
        /// </summary>
        public virtual bool IsEnabledClassicGateG(PostProcessRenderContext context) { return enabled.value; }
    }
}
