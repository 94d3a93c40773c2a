/*
 * Evaluates the damped cosine A·e^(−Gamma·x)·cos(Omega·x + Phi) and its exact derivative, with all
 * four parameters fixed at construction.
 */
using System;
using Mathematics.BaseClasses;

namespace GraphingDemonstration.Functions
{
    public class DampedSinusoid : FunctionBase
    {
        public double A { get; private set; }
        public double Gamma { get; private set; }
        public double Omega { get; private set; }
        public double Phi { get; private set; }
        public DampedSinusoid(double a, double gamma, double omega, double phi)
        {
            A = a;
            Gamma = gamma;
            Omega = omega;
            Phi = phi;
        }
        public override double Value(double x)
        {
            return A * Math.Pow(Math.E, -Gamma * x) * Math.Cos(Omega * x + Phi);
        }

        /// <summary>
        /// Product rule: at x = 0 this gives A·(−Gamma·cos Phi − Omega·sin Phi).
        /// </summary>
        public override double Derivative(double x)
        {
            return
                  A * Math.Pow(Math.E, -Gamma * x) * Math.Cos(Omega * x + Phi) * -Gamma
                - A * Math.Pow(Math.E, -Gamma * x) * Math.Sin(Omega * x + Phi) * Omega;

        }
    }
}
