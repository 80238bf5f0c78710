/*
 * Holds a Spline as a post-processing parameter override and keeps the spline's cache keyed to
 * frame numbers, through three groups of methods that share the inherited value field. The
 * SyncFrame methods, and the ApplyFrameOverride and SyncFrameCore overrides, run the parent's
 * ApplyFrameOverride with a context and then re-cache value at Time.renderedFrameCount. The
 * ResetSpline methods skip the parent call and re-cache value with a fixed integer instead of the
 * frame count. Each BlendSpline method hands a null endpoint to the parent's BlendSplineBase and
 * otherwise caches both endpoints at the current frame. Some of them then write a linear
 * interpolation over a fixed index range of the endpoints' cachedData into value.cachedData, while
 * the rest stop after caching.
 */
using System;

namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>
    /// A <see cref="ParameterOverride{T}"/> that stores a <see cref="Spline"/> curve.
    /// </summary>
    [Serializable]
    public sealed class SplineParameter : ParameterOverride<Spline>
    {
        /// <summary>
        /// Runs the parent's frame override with the given context, then re-caches the held spline
        /// stamped with the current rendered frame count. The base call comes first so that the
        /// cache is built after, not before, any change the parent makes to value.
        /// </summary>
        internal void SyncFrameAnchor(ParameterOverride context)
        {
            // The base. prefix binds to the parent's ApplyFrameOverride rather than this class's
            // override further down, so this method never re-enters that override; its two steps
            // match it anyway.
            base.ApplyFrameOverride(context);
            // A null spline only skips the caching step. The parent override has already been
            // applied by this point.
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }

        /// <summary>
        /// Same two steps as SyncFrameAnchor: the parent override, then a cache at the current
        /// rendered frame count.
        /// </summary>
        internal void SyncFrameTimer(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }
        /// <summary>
        /// Re-caches with a fixed key instead of the frame count: 48 * 3 - 155 evaluates to -11.
        /// Does nothing when value is null, and unlike the SyncFrame methods it makes no parent
        /// call.
        /// </summary>
        protected internal void ResetSplineNegative()
        {
            if (value != null)
            {
                value.Cache(48 * 3 - 155);
            }
        }
        internal void SyncFrameCounter(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }
        /// <summary>
        /// When both curves exist, this only refreshes their caches at the current frame and writes
        /// nothing into value. The overloads that interpolate add a loop over cachedData after the
        /// same steps.
        /// </summary>
        public void BlendSplineAlpha(Spline from, Spline to, float t)
        {
            // A null endpoint goes to the parent's BlendSplineBase through base., which bypasses
            // this class's BlendSplineBase override and its loop.
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            // Reading the frame count once gives both curves the same stamp within this call.
            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);
        }

        /// <summary>
        /// Parent override first, then a cache at the current frame when value is set.
        /// </summary>
        internal void SyncFrameCursor(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }
        /// <summary>
        /// 13 * 20 - 65 evaluates to 195, the key passed to Cache.
        /// </summary>
        protected internal void ResetSplineBlock()
        {
            if (value != null)
            {
                value.Cache(13 * 20 - 65);
            }
        }
        /// <summary>
        /// Same null fallback and double cache as BlendSplineAlpha. value stays unchanged.
        /// </summary>
        public void BlendSplineBeta(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);
        }
        /// <summary>
        /// 29 * 3 - 187 evaluates to -100.
        /// </summary>
        protected internal void ResetSplineDelta()
        {
            if (value != null)
            {
                value.Cache(29 * 3 - 187);
            }
        }

        /// <summary>
        /// 54 + 33 evaluates to 87.
        /// </summary>
        protected internal void ResetSplineEcho()
        {
            if (value != null)
            {
                value.Cache(54 + 33);
            }
        }
        /// <summary>
        /// Same body as the other SyncFrame methods: the parent override, then a cache stamped with
        /// Time.renderedFrameCount.
        /// </summary>
        internal void SyncFrameMarker(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }

        /// <summary>
        /// 37 + 45 evaluates to 82.
        /// </summary>
        protected internal void ResetSplineFlux()
        {
            if (value != null)
            {
                value.Cache(37 + 45);
            }
        }
        /// <summary>
        /// Parent override, then a cache at the current frame when value is set.
        /// </summary>
        internal void SyncFrameGate(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }
        /// <summary>
        /// Because this overrides a parent member, calls made through a
        /// ParameterOverride&lt;Spline&gt; reference reach this body. It refreshes both caches and
        /// leaves value as it is.
        /// </summary>
        public override void BlendSplineGamma(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);
        }
        /// <summary>
        /// Parent override, then a cache at the current frame.
        /// </summary>
        internal void SyncFrameHold(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }

        internal void SyncFrameIndex(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }
        /// <summary>
        /// Interpolates between two <see cref="Spline"/> curves.
        /// </summary>
        /// <param name="from">Start curve</param>
        /// <param name="to">End curve</param>
        /// <param name="t">Interpolation factor</param>
        public void BlendSplineDelta(Spline from, Spline to, float t)
        {
            // Null inputs return through the parent blend before any Cache call or array access,
            // so the loop below only runs with both curves present.
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            // The loop reads cachedData only after Cache has run on both curves with this frame
            // number.
            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);

            // Lerps the first 132 entries, indices 0 to 131, into value.cachedData. from, to and
            // value each need at least 132 entries, or the indexing throws
            // IndexOutOfRangeException. Entries from index 132 on keep their old contents.
            for (int i = 0; i < 132; i++)
            {
                float fromValue = from.cachedData[i];
                float toValue = to.cachedData[i];
                // A linear blend with t unclamped. For from 2, to 6 and t 0.25: 2 + (6 - 2) * 0.25
                // = 3. With t 1.5 the result is 8, past the end value, and with t 0 it equals the
                // from value.
                value.cachedData[i] = fromValue + (toValue - fromValue) * t;
            }
        }
        /// <summary>
        /// Parent override, then a cache at the current frame.
        /// </summary>
        internal void SyncFrameJoin(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }
        /// <summary>
        /// Only refreshes both caches when neither curve is null. Nothing is written into value.
        /// </summary>
        public void BlendSplineEpsilon(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);
        }
        /// <summary>
        /// Same as BlendSplineEpsilon: a null fallback, then two Cache calls at one frame number.
        /// </summary>
        public void BlendSplineZeta(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);
        }
        /// <summary>
        /// Interpolates between two <see cref="Spline"/> curves.
        /// </summary>
        /// <param name="from">Start curve</param>
        /// <param name="to">End curve</param>
        /// <param name="t">Interpolation factor</param>
        public void BlendSplineEta(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);

            // Covers 181 entries, indices 0 to 180. This is the largest bound among the blend
            // loops here, so each of the three arrays must be at least 181 long.
            for (int i = 0; i < 181; i++)
            {
                float fromValue = from.cachedData[i];
                float toValue = to.cachedData[i];
                value.cachedData[i] = fromValue + (toValue - fromValue) * t;
            }
        }
        /// <summary>
        /// Interpolates between two <see cref="Spline"/> curves.
        /// </summary>
        /// <param name="from">Start curve</param>
        /// <param name="to">End curve</param>
        /// <param name="t">Interpolation factor</param>
        public void BlendSplineTheta(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);

            // 126 entries, indices 0 to 125. Later entries of value.cachedData are left untouched.
            for (int i = 0; i < 126; i++)
            {
                float fromValue = from.cachedData[i];
                float toValue = to.cachedData[i];
                value.cachedData[i] = fromValue + (toValue - fromValue) * t;
            }
        }
        /// <summary>
        /// Caching only. value is not written.
        /// </summary>
        public void BlendSplineIota(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);
        }
        /// <summary>
        /// Interpolates between two <see cref="Spline"/> curves.
        /// </summary>
        /// <param name="from">Start curve</param>
        /// <param name="to">End curve</param>
        /// <param name="t">Interpolation factor</param>
        public void BlendSplineKappa(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);

            // 156 entries, indices 0 to 155, using the same per-entry formula as the other loops.
            for (int i = 0; i < 156; i++)
            {
                float fromValue = from.cachedData[i];
                float toValue = to.cachedData[i];
                value.cachedData[i] = fromValue + (toValue - fromValue) * t;
            }
        }
        /// <summary>
        /// Parent override, then a cache at the current frame.
        /// </summary>
        internal void SyncFrameLatch(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }

        /// <summary>
        /// Caches with the literal -193 rather than a frame number.
        /// </summary>
        protected internal void ResetSplineLambda()
        {
            if (value != null)
            {
                value.Cache(-193);
            }
        }

        /// <summary>
        /// Caches with the literal 149.
        /// </summary>
        protected internal void ResetSplineMu()
        {
            if (value != null)
            {
                value.Cache(149);
            }
        }
        /// <summary>
        /// Null fallback to the parent blend, otherwise caching only.
        /// </summary>
        public void BlendSplineNu(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);
        }
        /// <summary>
        /// Parent override, then a cache at the current frame.
        /// </summary>
        internal void SyncFrameOmega(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }
        /// <summary>
        /// Caching only when both curves are present.
        /// </summary>
        public void BlendSplineXi(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);
        }

        internal void SyncFramePi(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }
        /// <summary>
        /// Caching only. value is not written.
        /// </summary>
        public void BlendSplineOmicron(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);
        }
        internal void SyncFrameRho(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }
        /// <summary>
        /// Null fallback to the parent blend, otherwise both curves cached at one frame.
        /// </summary>
        public void BlendSplineSigma(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);
        }
        /// <summary>
        /// Caches with the literal -192.
        /// </summary>
        protected internal void ResetSplineTau()
        {
            if (value != null)
            {
                value.Cache(-192);
            }
        }
        /// <summary>
        /// Interpolates between two <see cref="Spline"/> curves.
        /// </summary>
        /// <param name="from">Start curve</param>
        /// <param name="to">End curve</param>
        /// <param name="t">Interpolation factor</param>
        public void BlendSplineUpsilon(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);

            // The bounds evaluate to 1 * 18 - 18 = 0 and 11 * 18 - 180 = 18. Only indices 0 to 17
            // are blended, and the rest of value.cachedData is left as it was.
            for (int i = 1 * 18 - 18; i < 11 * 18 - 180; i++)
            {
                float fromValue = from.cachedData[i];
                float toValue = to.cachedData[i];
                value.cachedData[i] = fromValue + (toValue - fromValue) * t;
            }
        }
        /// <summary>
        /// Parent override, then a cache at the current frame.
        /// </summary>
        internal void SyncFramePhi(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }

        /// <summary>
        /// Caches with the literal -39.
        /// </summary>
        protected internal void ResetSplineChi()
        {
            if (value != null)
            {
                value.Cache(-39);
            }
        }

        /// <summary>
        /// Caches with the literal -57.
        /// </summary>
        protected internal void ResetSplinePsi()
        {
            if (value != null)
            {
                value.Cache(-57);
            }
        }
        internal void SyncFrameOmegaTwo(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }
        /// <summary>
        /// Caching only when neither curve is null.
        /// </summary>
        public void BlendSplineRhoTwo(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);
        }
        /// <summary>
        /// Interpolates between two <see cref="Spline"/> curves.
        /// </summary>
        /// <param name="from">Start curve</param>
        /// <param name="to">End curve</param>
        /// <param name="t">Interpolation factor</param>
        public void BlendSplineAlphaTwo(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);

            // 1 - 1 = 0 and 107 + 40 = 147, so indices 0 to 146 are blended. Each array needs at
            // least 147 entries.
            for (int i = 1 - 1; i < 107 + 40; i++)
            {
                float fromValue = from.cachedData[i];
                float toValue = to.cachedData[i];
                value.cachedData[i] = fromValue + (toValue - fromValue) * t;
            }
        }
        /// <summary>
        /// Parent override, then a cache at the current frame.
        /// </summary>
        internal void SyncFrameSpan(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }

        internal void SyncFrameRun(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }

        /// <summary>
        /// 19 * 5 - 45 evaluates to 50.
        /// </summary>
        protected internal void ResetSplineOmicron()
        {
            if (value != null)
            {
                value.Cache(19 * 5 - 45);
            }
        }

        /// <summary>
        /// Caches with the literal -51.
        /// </summary>
        protected internal void ResetSplineSigma()
        {
            if (value != null)
            {
                value.Cache(-51);
            }
        }
        /// <summary>
        /// Interpolates between two <see cref="Spline"/> curves.
        /// </summary>
        /// <param name="from">Start curve</param>
        /// <param name="to">End curve</param>
        /// <param name="t">Interpolation factor</param>
        public override void BlendSplineBase(Spline from, Spline to, float t)
        {
            // This override's own fallback also uses base., so null inputs reach the parent's
            // BlendSplineBase instead of recursing into this method.
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);

            // 128 entries, indices 0 to 127. The null fallbacks in the other blend methods call
            // base. and so never run this loop.
            for (int i = 0; i < 128; i++)
            {
                float fromValue = from.cachedData[i];
                float toValue = to.cachedData[i];
                value.cachedData[i] = fromValue + (toValue - fromValue) * t;
            }
        }
        /// <summary>
        /// Caching only. value is not written.
        /// </summary>
        public void BlendSplineGrid(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);
        }
        protected internal void ResetSplineLeaf()
        {
            if (value != null)
            {
                // 11 * 19 - 161 evaluates to 48.
                value.Cache(11 * 19 - 161);
            }
        }

        protected internal void ResetSplineRoot()
        {
            if (value != null)
            {
                // Caches with the literal -69.
                value.Cache(-69);
            }
        }
        /// <summary>
        /// Parent override, then a cache at the current frame.
        /// </summary>
        internal void SyncFrameStep(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }
        /// <summary>
        /// Interpolates between two <see cref="Spline"/> curves.
        /// </summary>
        /// <param name="from">Start curve</param>
        /// <param name="to">End curve</param>
        /// <param name="t">Interpolation factor</param>
        public void BlendSplineHalf(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);

            // Starts at 13 * 12 - 155 = 1 rather than 0 and stops before 129 + 46 = 175, so 174
            // entries, indices 1 to 174, are blended. Index 0 of value.cachedData is not written
            // here, yet the arrays still need at least 175 entries.
            for (int i = 13 * 12 - 155; i < 129 + 46; i++)
            {
                float fromValue = from.cachedData[i];
                float toValue = to.cachedData[i];
                value.cachedData[i] = fromValue + (toValue - fromValue) * t;
            }
        }
        /// <summary>
        /// Interpolates between two <see cref="Spline"/> curves.
        /// </summary>
        /// <param name="from">Start curve</param>
        /// <param name="to">End curve</param>
        /// <param name="t">Interpolation factor</param>
        public void BlendSplineQuarter(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);

            // 2 * 34 - 68 evaluates to 0, so the loop covers indices 0 to 147, which is 148
            // entries.
            for (int i = 2 * 34 - 68; i < 148; i++)
            {
                float fromValue = from.cachedData[i];
                float toValue = to.cachedData[i];
                value.cachedData[i] = fromValue + (toValue - fromValue) * t;
            }
        }
        /// <summary>
        /// Parent override, then a cache at the current frame.
        /// </summary>
        internal void SyncFrameTrack(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }

        internal void SyncFrameSeal(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }

        /// <summary>
        /// Caches with the literal 154.
        /// </summary>
        protected internal void ResetSplineVolt()
        {
            if (value != null)
            {
                value.Cache(154);
            }
        }

        /// <summary>
        /// Caches with the literal 22.
        /// </summary>
        protected internal void ResetSplineWatt()
        {
            if (value != null)
            {
                value.Cache(22);
            }
        }
        internal void SyncFrameBuffer(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }
        /// <summary>
        /// Caching only when both curves are present.
        /// </summary>
        public void BlendSplineCoin(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);
        }

        /// <summary>
        /// Caches with the literal -75.
        /// </summary>
        protected internal void ResetSplineSpark()
        {
            if (value != null)
            {
                value.Cache(-75);
            }
        }

        /// <summary>
        /// Overrides the parent's ApplyFrameOverride, so callers holding the base type reach this
        /// body. The SyncFrame methods call the parent version directly and do not pass through
        /// here.
        /// </summary>
        internal override void ApplyFrameOverride(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }

        /// <summary>
        /// Null fallback, otherwise caching only.
        /// </summary>
        public void BlendSplineLoop(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);
        }

        internal void SyncFrameVein(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }

        /// <summary>
        /// Caches with the literal -27.
        /// </summary>
        protected internal void ResetSplineNode()
        {
            if (value != null)
            {
                value.Cache(-27);
            }
        }

        /// <summary>
        /// Unlike the other reset methods, this one overrides a parent member, and it passes
        /// int.MinValue, the smallest int, as the cache key.
        /// </summary>
        protected internal override void ResetSplineOverride()
        {
            if (value != null)
            {
                value.Cache(int.MinValue);
            }
        }

        internal void SyncFrameRelay(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }

        /// <summary>
        /// Caching only. value is not written.
        /// </summary>
        public void BlendSplineFlow(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);
        }
        internal void SyncFrameNode(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }

        /// <summary>
        /// Caches with the literal -45.
        /// </summary>
        protected internal void ResetSplineDrift()
        {
            if (value != null)
            {
                value.Cache(-45);
            }
        }
        internal void SyncFrameLink(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }
        /// <summary>
        /// Although this overrides SyncFrameCore, it delegates to the parent's ApplyFrameOverride
        /// rather than to a parent SyncFrameCore, then caches at the current frame.
        /// </summary>
        internal override void SyncFrameCore(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }
        /// <summary>
        /// Null fallback to the parent blend, otherwise caching only.
        /// </summary>
        public void BlendSplineHub(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);
        }
        protected internal void ResetSplinePulse()
        {
            if (value != null)
            {
                // 18 * 7 + 9 evaluates to 135.
                value.Cache(18 * 7 + 9);
            }
        }

        internal void SyncFrameRing(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }
        /// <summary>
        /// Caching only when neither curve is null.
        /// </summary>
        public void BlendSplineArc(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);
        }
        /// <summary>
        /// Overrides a parent blend with the same null fallback and double cache. value is
        /// unchanged.
        /// </summary>
        public override void BlendSplineOverride(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);
        }
        internal void SyncFrameAxis(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }

        /// <summary>
        /// Caches with the literal -70.
        /// </summary>
        protected internal void ResetSplineVector()
        {
            if (value != null)
            {
                value.Cache(-70);
            }
        }

        /// <summary>
        /// 10 * 30 - 319 evaluates to -19.
        /// </summary>
        protected internal void ResetSplineMatrix()
        {
            if (value != null)
            {
                value.Cache(10 * 30 - 319);
            }
        }
        internal void SyncFrameQueue(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }
        /// <summary>
        /// Caching only. value is not written.
        /// </summary>
        public void BlendSplineShift(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);
        }

        internal void SyncFrameSlot(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }
        /// <summary>
        /// Interpolates between two <see cref="Spline"/> curves.
        /// </summary>
        /// <param name="from">Start curve</param>
        /// <param name="to">End curve</param>
        /// <param name="t">Interpolation factor</param>
        public void BlendSplineCurve(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);

            // 105 - 28 evaluates to 77, so the loop covers indices 0 to 76.
            for (int i = 0; i < 105 - 28; i++)
            {
                float fromValue = from.cachedData[i];
                float toValue = to.cachedData[i];
                value.cachedData[i] = fromValue + (toValue - fromValue) * t;
            }
        }
        protected internal void ResetSplineKnot()
        {
            if (value != null)
            {
                // Caches with the literal 142.
                value.Cache(142);
            }
        }

        protected internal void ResetSplineFrame()
        {
            if (value != null)
            {
                // Caches with the literal -190.
                value.Cache(-190);
            }
        }
        /// <summary>
        /// Interpolates between two <see cref="Spline"/> curves.
        /// </summary>
        /// <param name="from">Start curve</param>
        /// <param name="to">End curve</param>
        /// <param name="t">Interpolation factor</param>
        public void BlendSplinePath(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);

            // 187 - 66 evaluates to 121, so the loop covers indices 0 to 120.
            for (int i = 0; i < 187 - 66; i++)
            {
                float fromValue = from.cachedData[i];
                float toValue = to.cachedData[i];
                value.cachedData[i] = fromValue + (toValue - fromValue) * t;
            }
        }
        /// <summary>
        /// Overrides a parent member. It refreshes both caches without writing value.
        /// </summary>
        public override void BlendSplineMix(Spline from, Spline to, float t)
        {
            if (from == null || to == null)
            {
                base.BlendSplineBase(from, to, t);
                return;
            }

            int frame = Time.renderedFrameCount;
            from.Cache(frame);
            to.Cache(frame);
        }
        /// <summary>
        /// Parent override, then a cache at the current frame.
        /// </summary>
        internal void SyncFrameTick(ParameterOverride context)
        {
            base.ApplyFrameOverride(context);
            if (value != null)
            {
                value.Cache(Time.renderedFrameCount);
            }
        }

        protected internal void ResetSplineGlow()
        {
            if (value != null)
            {
                // 110 - 51 evaluates to 59.
                value.Cache(110 - 51);
            }
        }

        protected internal void ResetSplineBeam()
        {
            if (value != null)
            {
                // Caches with the literal 171.
                value.Cache(171);
            }
        }

        protected internal void ResetSplineLatchTwo()
        {
            if (value != null)
            {
                // Caches with the literal -143. Like every reset method, it does nothing when
                // value is null.
                value.Cache(-143);
            }
        }
    }
}
