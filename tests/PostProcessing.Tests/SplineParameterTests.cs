/*
 * Exercises SplineParameter's blend and per-frame sync methods on Spline objects, reading the
 * sampled cachedData array to see what each call wrote. Flat curves hold one value from time 0 to
 * 1, so their samples are known in advance.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using Xunit;

namespace PostProcessing.Tests
{
    public class SplineParameterTests
    {
        static Spline Flat(float value)
        {
            return new Spline(new AnimationCurve(new Keyframe(0f, value), new Keyframe(1f, value)));
        }

        [Fact]
        public void BlendInterpolatesEverySampleAndExtrapolatesOutsideZeroToOne()
        {
            var parameter = new SplineParameter { value = Flat(0f) };

            // Blending from 2 to 6 at 0.25 gives 2 + 4 * 0.25 = 3 in every sample.
            parameter.BlendSplineEta(Flat(2f), Flat(6f), 0.25f);
            Assert.All(parameter.value.cachedData, sample => Assert.Equal(3f, sample));

            // Past 1 the blend keeps going, giving 2 + 4 * 1.5 = 8; at -0.5 it gives 2 - 2 = 0.
            parameter.BlendSplineEta(Flat(2f), Flat(6f), 1.5f);
            Assert.Equal(8f, parameter.value.cachedData[180]);
            parameter.BlendSplineEta(Flat(2f), Flat(6f), -0.5f);
            Assert.Equal(0f, parameter.value.cachedData[0]);

            // Blends that cover part of the range leave the rest as it was.
            parameter.BlendSplineHalf(Flat(10f), Flat(10f), 0.5f);
            // Indices 0 and 175 still hold the 0 written by the -0.5 blend, while 174 took the new
            // 10.
            Assert.Equal(0f, parameter.value.cachedData[0]);
            Assert.Equal(10f, parameter.value.cachedData[174]);
            Assert.Equal(0f, parameter.value.cachedData[175]);
        }

        [Fact]
        public void BlendWithAMissingCurveFallsBackToSwitchingAtZero()
        {
            var from = Flat(1f);
            var parameter = new SplineParameter { value = Flat(0f) };

            // At weight 0 the parameter takes the from object itself, not a copy; at 0.5 it takes
            // the null curve.
            parameter.BlendSplineBase(from, null, 0f);
            Assert.Same(from, parameter.value);
            parameter.BlendSplineGamma(from, null, 0.5f);
            Assert.Null(parameter.value);
        }

        [Fact]
        public void FrameSyncTakesTheOtherCurveAndSamplesItOncePerFrame()
        {
            var curve = new Spline(new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 180f)));
            var parameter = new SplineParameter();
            // The static frame counter tells the sync which frame its sampling belongs to.
            Time.renderedFrameCount = 7;

            parameter.SyncFrameAnchor(new SplineParameter { value = curve });
            Assert.Same(curve, parameter.value);
            Assert.Equal(90f, curve.cachedData[90], 3);
            Assert.Equal(180f, curve.cachedData[180], 3);

            // A second call in the same frame does not sample again; the next frame does.
            curve.cachedData[90] = -1f;
            parameter.SyncFrameCore(parameter);
            Assert.Equal(-1f, curve.cachedData[90]);
            Time.renderedFrameCount = 8;
            parameter.SyncFrameCore(parameter);
            Assert.Equal(90f, curve.cachedData[90], 3);

            // Reset samples again under a frame number of its own.
            curve.cachedData[90] = -1f;
            // The first reset resamples even though SyncFrameCore already sampled in frame 8; a
            // second reset leaves the marker.
            parameter.ResetSplineOverride();
            Assert.Equal(90f, curve.cachedData[90], 3);
            curve.cachedData[90] = -1f;
            parameter.ResetSplineOverride();
            Assert.Equal(-1f, curve.cachedData[90]);
        }
    }
}
