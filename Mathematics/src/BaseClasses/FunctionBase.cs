namespace Mathematics.BaseClasses
{
    /// <summary>
    /// A real function of one variable, with its first derivative.
    /// </summary>
    public abstract class FunctionBase
    {
        /// <summary>
        /// Value of the function at x.
        /// </summary>
        public abstract double Value(double x);

        /// <summary>
        /// First derivative of the function at x.
        /// </summary>
        public abstract double Derivative(double x);

        /// <summary>
        /// The function f + g; its value and derivative are the sums of those of f and g, read
        /// from both on every call.
        /// </summary>
        public static FunctionBase Sum(FunctionBase f, FunctionBase g)
        {
            return new Function((x) => f.Value(x) + g.Value(x),
                                (x) => f.Derivative(x) + g.Derivative(x));
        }
    }
}
