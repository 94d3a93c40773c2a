using Mathematics.BaseClasses;
using System.Linq;

namespace Mathematics.Graphing
{
    /// <summary>
    /// Represents a function within a coordinate system
    /// </summary>
    public class TransformedFunction
    {
        private FunctionBase mF;
         
        private FunctionBase mXTrans;
        private FunctionBase mYTrans;

        
        /// <summary>
        /// Initializes a new Transformed Function
        /// </summary>
        /// <param name="f">The function to transform</param>
        /// <param name="xTrans">The transformed x-axis</param>
        /// <param name="yTrans">The transformed y-axis</param>
        public TransformedFunction(FunctionBase f, FunctionBase xTrans, FunctionBase yTrans)
        {
            // Keeps references rather than copies, so every call evaluates the transforms again
            // and follows whatever state they read.
            mF = f; mXTrans = xTrans; mYTrans = yTrans;
        }


        /// <summary>
        /// The transformed domain of this function.  Translates from the data points domain to the screen domain.
        /// </summary>
        public double Input(double x)
        {
            return mXTrans.Value(x);
        }


        /// <summary>
        /// The transformed value of this function.  Converts from the data points range to the Screen range.
        /// </summary>
        public double Value(double x)
        {
            return mYTrans.Value(mF.Value(x));
        }

        
        /// <summary>
        /// The first derivative of the function, with respect to the screen domain and range.
        /// </summary>
        public double Derivative(double x)
        {
            // Chain rule in screen units: yTrans'(f(x)) * f'(x) / xTrans'(x). With an x scale of
            // 20, a y scale of -30 and f'(x) = 1, the screen slope is -1.5. An x transform whose
            // derivative is zero divides by zero.
            return mYTrans.Derivative(mF.Value(x)) / mXTrans.Derivative(x) * mF.Derivative(x);
        }

    }
}
