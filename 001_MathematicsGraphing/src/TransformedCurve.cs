using Mathematics.BaseClasses;
using System.Linq;

namespace Mathematics.Graphing
{
    /// <summary>
    /// Encapsulates a curve to a transformation into a new coordinate space.
    /// </summary>
    class TransformedCurve:CurveBase
    {
         /// <summary>
         /// Wraps a curve so its coordinates and derivatives come out in screen units. The
         /// transforms are evaluated on every call, so results follow the current bounds and canvas
         /// size.
         /// </summary>
         private CurveBase mC;
        private Function mXTrans;
        private Function mYTrans;



        
        /// <summary>
        /// Initializes a new instance of a transformed curve, from a curve, with two different transformations.
        /// </summary>
        /// <param name="c">Original curve.</param>
        /// <param name="xTrans">X-axis transformation function</param>
        /// <param name="yTrans">Y-axis transformation function</param>
        public TransformedCurve(CurveBase c, Function xTrans, Function yTrans)
        {
            mC = c; mXTrans = xTrans; mYTrans = yTrans;
        }


        /// <summary>
        /// References the original curve.
        /// </summary>
        public CurveBase OriginalCurve
        {
            get
            {
                // Returns the wrapped instance itself.
                return mC;
            }
        }


        /// <summary>
        /// Converts the points on the parameterized X curve into a newly-transformed space.
        /// </summary>
        /// <param name="t">t, parameterized to a value between 0 and 1.</param>
        /// <returns>The x value in screen space.</returns>
        public override double X(double t)
        {
            
            // t is passed to the wrapped curve unchanged.
            return mXTrans.Value(mC.X(t));
        }
        

        /// <summary>
        /// Converts the points of the Y parameterized curve into a newly transformed space.
        /// </summary>
        /// <param name="t">t, parameterized to a value between 0 and 1.</param>
        /// <returns>The transformed y value of this curve.</returns>
        public override double Y(double t)
        {
            return mYTrans.Value(mC.Y(t));
        }


        /// <summary>
        /// The first derivative of the transformed Y curve with respect to a parameterized value of t.
        /// </summary>
        /// <param name="t">t in a parameterized domain between 0 and 1.</param>
        /// <returns>The first derivative of the transformed y curve at a point t-space.</returns>
        public override double Dy(double t)
        {
            // Chain rule: yTrans'(y(t)) · y'(t). A y scale of -30 with y'(t) = 2 gives -60.
            return mYTrans.Derivative(mC.Y(t))*mC.Dy(t);
        }


        /// <summary>
        /// The first derivative of the transformed X curve with respect to a parameterized value of t.
        /// </summary>
        /// <param name="t">t in a parameterized domain between 0 and 1.</param>
        /// <returns>The first derivative of the transformed x curve at a point in t_space.</returns>
        public override double Dx(double t)
        {
            // Chain rule as for Dy: xTrans'(x(t)) · x'(t).
            double pureDx = mC.Dx(t);
            double xDx = mXTrans.Derivative(mC.X(t));
            
            return xDx*pureDx;
        }
    }
}
