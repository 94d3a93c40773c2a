using System;
using GraphingDemonstration.Functions;
using Mathematics.BaseClasses;
using Mathematics.Curves;
using Mathematics.Graphing;
using Xunit;

namespace Mathematics.Tests
{
    public class GraphingTests
    {
        /// <summary>
        /// Central difference of f at x, to check the exact derivatives against.
        /// </summary>
        private static double NumericDerivative(Func<double, double> f, double x)
        {
            double h = 1e-6;
            return (f(x + h) - f(x - h)) / (2 * h);
        }

        /// <summary>
        /// The screen transforms as GraphDisplay's constructor builds them, for a canvas of the
        /// given size and bounds.
        /// </summary>
        private static Function XTransform(double width, double xLeft, double xRight)
        {
            return new Function((x) => (width / (xRight - xLeft)) * (x - xLeft),
                                (x) => width / (xRight - xLeft));
        }

        private static Function YTransform(double height, double yTop, double yBottom)
        {
            return new Function((y) => (height / (yBottom - yTop)) * (y - yTop),
                                (y) => height / (yBottom - yTop));
        }

        private static void AssertExactDerivatives(CurveBase c, params double[] ts)
        {
            foreach (double t in ts)
            {
                Assert.Equal(NumericDerivative(c.X, t), c.Dx(t), 5);
                Assert.Equal(NumericDerivative(c.Y, t), c.Dy(t), 5);
            }
        }

        [Fact]
        public void DampedSinusoidsAndTheirSum()
        {
            // The first sample's two sinusoids and the combined one that MainWindow draws.
            DampedSinusoid s1 = new DampedSinusoid(3, 0.1, 1, 0);
            DampedSinusoid s2 = new DampedSinusoid(2, 0.05, 1.5, 0.5);
            FunctionBase sum = FunctionBase.Sum(s1, s2);

            Assert.Equal(3 * Math.Exp(-0.2) * Math.Cos(2), s1.Value(2), 12);
            foreach (double x in new double[] { 0, 2.5, 17 })
            {
                Assert.Equal(NumericDerivative(s2.Value, x), s2.Derivative(x), 6);
                Assert.Equal(s1.Value(x) + s2.Value(x), sum.Value(x), 12);
                Assert.Equal(s1.Derivative(x) + s2.Derivative(x), sum.Derivative(x), 12);
            }
        }

        [Fact]
        public void RoseCurve()
        {
            Rose rose = new Rose(5, 3, 1);
            // Petal tip at θ = 0, and r = 0 where 3θ = π/2.
            Assert.Equal(5, rose.X(0), 12);
            Assert.Equal(0, rose.Y(0), 12);
            Assert.Equal(0, rose.X(Math.PI / 6), 12);
            Assert.Equal(0, rose.Y(Math.PI / 6), 12);
            AssertExactDerivatives(rose, 0, 0.4, 2, 5);
            // The tangent at the tip is vertical: the infinite slope that Geometry handles.
            Assert.True(double.IsInfinity(rose.Slope(0)));

            // With k = 3/2 the curve closes only after θ = 2π·D = 4π, not at 2π.
            Rose halves = new Rose(5, 3, 2);
            Assert.Equal(0, halves.CycleStart);
            Assert.Equal(4 * Math.PI, halves.CycleEnd, 12);
            Assert.Equal(halves.X(0), halves.X(halves.CycleEnd), 9);
            Assert.Equal(halves.Y(0), halves.Y(halves.CycleEnd), 9);
            Assert.Equal(-5, halves.X(2 * Math.PI), 9);
            AssertExactDerivatives(halves, 1, 7);
        }

        [Fact]
        public void LissajousCurve()
        {
            Lissajous curve = new Lissajous(5, 4, 3, 2, 0.5);
            Assert.Equal(5 * Math.Sin(0.5), curve.X(0), 12);
            Assert.Equal(0, curve.Y(0), 12);
            Assert.Equal(5 * Math.Sin(3 * Math.PI / 4 + 0.5), curve.X(Math.PI / 4), 12);
            Assert.Equal(4, curve.Y(Math.PI / 4), 12);
            AssertExactDerivatives(curve, 0, 1.2, 4);

            Assert.Equal(0, curve.CycleStart);
            Assert.Equal(2 * Math.PI, curve.CycleEnd, 12);
            Assert.Equal(curve.X(0), curve.X(curve.CycleEnd), 9);
            Assert.Equal(curve.Y(0), curve.Y(curve.CycleEnd), 9);
        }

        [Fact]
        public void FunctionMappedToScreenUnits()
        {
            // A 400 × 300 canvas showing X -10..10 and Y 5..-5: 20 px per x unit, -30 per y unit.
            TransformedFunction tf = new TransformedFunction(new DampedSinusoid(3, 0.1, 1, 0),
                XTransform(400, -10, 10), YTransform(300, 5, -5));

            Assert.Equal(200, tf.Input(0), 9);
            Assert.Equal(0, tf.Input(-10), 9);
            Assert.Equal(150 - 3 * 30, tf.Value(0), 9);
            // f'(0) = -0.3, so the screen slope is -0.3 · -30 / 20.
            Assert.Equal(0.45, tf.Derivative(0), 9);
            double x = 4, h = 1e-6;
            Assert.Equal((tf.Value(x + h) - tf.Value(x - h)) / (tf.Input(x + h) - tf.Input(x - h)),
                tf.Derivative(x), 5);
        }

        [Fact]
        public void CurveMappedToScreenUnits()
        {
            CurveBase tc = new TransformedCurve(new Rose(5, 3, 1),
                XTransform(400, -10, 10), YTransform(300, 5, -5));

            Assert.Equal(300, tc.X(0), 9);
            Assert.Equal(150, tc.Y(0), 9);
            AssertExactDerivatives(tc, 0.3, 2);
            Assert.True(double.IsInfinity(tc.Slope(0)));
            Assert.Equal(tc.Dy(1) / tc.Dx(1), tc.Slope(1), 12);
        }
    }
}
