using System;

namespace Mathematics.BaseClasses
{
    /// <summary>
    /// A function given by a delegate for its value and one for its derivative.
    /// </summary>
    public class Function : FunctionBase
    {
        private Func<double, double> mValue;
        private Func<double, double> mDerivative;

        /// <summary>
        /// Creates a function from its value and its first derivative.
        /// </summary>
        /// <param name="value">Value of the function at x.</param>
        /// <param name="derivative">First derivative of the function at x.</param>
        public Function(Func<double, double> value, Func<double, double> derivative)
        {
            mValue = value;
            mDerivative = derivative;
        }

        public override double Value(double x)
        {
            return mValue(x);
        }

        public override double Derivative(double x)
        {
            return mDerivative(x);
        }
    }
}
