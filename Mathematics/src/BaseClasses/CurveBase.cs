namespace Mathematics.BaseClasses
{
    /// <summary>
    /// A plane curve (X(t), Y(t)) with its derivatives in the parameter t.
    /// </summary>
    public abstract class CurveBase
    {
        public abstract double X(double t);
        public abstract double Y(double t);
        public abstract double Dx(double t);
        public abstract double Dy(double t);

        /// <summary>
        /// Slope dy/dx of the tangent at t; infinite where the tangent is vertical (Dx is 0).
        /// </summary>
        public double Slope(double t)
        {
            return Dy(t) / Dx(t);
        }
    }
}
