namespace Mathematics.BaseClasses
{
    /// <summary>
    /// A closed curve whose parameter range CycleStart..CycleEnd traces it once.
    /// </summary>
    public abstract class CyclicCurveBase : CurveBase
    {
        public abstract double CycleStart { get; }
        public abstract double CycleEnd { get; }
    }
}
