using System;
using Mathematics.BaseClasses;

namespace Mathematics.Curves
{
    /// <summary>
    /// Rose curve r = A·cos(k·θ), k = N/D, drawn as x = r·cos θ, y = r·sin θ.
    /// </summary>
    public class Rose : CyclicCurveBase
    {
        private double mA;
        private double mK;
        private int mD;

        public Rose(double a, int n, int d)
        {
            mA = a;
            mK = (double)n / d;
            mD = d;
        }

        public override double X(double t)
        {
            return mA * Math.Cos(mK * t) * Math.Cos(t);
        }

        public override double Y(double t)
        {
            return mA * Math.Cos(mK * t) * Math.Sin(t);
        }

        /// <summary>
        /// Product rule: r' = -A·k·sin(k·θ), so x' = r'·cos θ - r·sin θ.
        /// </summary>
        public override double Dx(double t)
        {
            return -mA * mK * Math.Sin(mK * t) * Math.Cos(t) - mA * Math.Cos(mK * t) * Math.Sin(t);
        }

        /// <summary>
        /// Product rule: y' = r'·sin θ + r·cos θ.
        /// </summary>
        public override double Dy(double t)
        {
            return -mA * mK * Math.Sin(mK * t) * Math.Sin(t) + mA * Math.Cos(mK * t) * Math.Cos(t);
        }

        public override double CycleStart
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// θ = 2π·D makes k·θ = 2π·N, so both r and the angle have come round.
        /// </summary>
        public override double CycleEnd
        {
            get
            {
                return 2 * Math.PI * mD;
            }
        }
    }
}
