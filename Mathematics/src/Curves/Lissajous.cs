/*
 * Evaluates a Lissajous figure point by point from its stored amplitudes, whole frequencies and
 * phase, with exact derivatives from the chain rule. One loop runs from CycleStart to CycleEnd.
 */
using System;
using Mathematics.BaseClasses;

namespace Mathematics.Curves
{
    /// <summary>
    /// Lissajous curve x = A·sin(N·t + Delta), y = B·sin(D·t).
    /// </summary>
    public class Lissajous : CyclicCurveBase
    {
        private double mA;
        private double mB;
        private int mN;
        private int mD;
        private double mDelta;

        /// <summary>
        /// Stores the values as given, with no checks; n = 0 or d = 0 freezes that coordinate at a
        /// constant.
        /// </summary>
        public Lissajous(double a, double b, int n, int d, double delta)
        {
            mA = a;
            mB = b;
            mN = n;
            mD = d;
            mDelta = delta;
        }

        public override double X(double t)
        {
            return mA * Math.Sin(mN * t + mDelta);
        }

        public override double Y(double t)
        {
            return mB * Math.Sin(mD * t);
        }

        public override double Dx(double t)
        {
            // The chain rule brings out the factor N: with A = 5, N = 3 and Delta = 0.5, Dx(0) =
            // 15·cos 0.5.
            return mA * mN * Math.Cos(mN * t + mDelta);
        }

        public override double Dy(double t)
        {
            return mB * mD * Math.Cos(mD * t);
        }

        public override double CycleStart
        {
            get
            {
                // At t = 0, Y is always 0.
                return 0;
            }
        }

        /// <summary>
        /// Whole N and D make both coordinates periodic in 2π.
        /// </summary>
        public override double CycleEnd
        {
            get
            {
                return 2 * Math.PI;
            }
        }
    }
}
