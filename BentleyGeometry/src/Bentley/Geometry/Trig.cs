using System;
using System.ComponentModel;

namespace Bentley.Geometry
    {
    /// <summary>Static methods for scaled trigonometric computations.</summary> 
    public class Trig
        {
        /// <summary>
        /// Given trig functions (cosine and sine) of some (double) angle 2A, find trig functions 
        ///  for the angle A.   Inputs are NOT assumed to be a unit vector; they are always 
        ///  normalized internally.
        /// </summary>
        [Description ("Given trig functions (cosine and sine) of some (double) angle 2A, find trig functions  for the angle A.   Inputs are NOT assumed to be a unit vector; they are always normalized internally.")]
        public static void HalfAngleFunctions
            (
            [Description ("Computed half angle cosine.")]out double CosA,
            [Description ("Computed half angle sine.")]out double SinA,
            [Description ("Input (scaled) cosine.")]double Cos2A, 
            [Description ("Input (scaled) sine.")]double Sin2A
            )
            {
            // Normalizing makes only the direction of (Cos2A, Sin2A) matter; a zero vector has no
            // angle and returns angle 0.
            double scale   = Math.Sqrt (Cos2A * Cos2A + Sin2A * Sin2A);

            if (scale == 0.0)
                {
                CosA = 1.0;
                SinA = 0.0;
                return;
                }
            double scaleInv = 1.0 / scale;

            double ax  = scaleInv * Cos2A;
            double ay  = scaleInv * Sin2A;

            // Each branch takes the square root of a quantity that is at least 1/2, so the divisor
            // 2*temp or 2*SinA never gets near zero. The other function comes from sin 2A = 2 sin
            // A cos A.
            if (ax >= 0)
                 {
                 // If x is always positive, there is no cancelation error in the difference (1-ax).
                 double temp = Math.Sqrt ((ax + 1.0) * 0.5);
                 CosA = temp;
                 SinA = ay / (2.0 * temp);
                 }
            else
                {
                // Choosing SinA's sign from ay gives a non-negative CosA, so A stays in (-90, 90]
                // degrees. A 2A of exactly 180 degrees (ay = 0) gives SinA = -1, CosA = 0.
                if (ay > 0.0)
                    SinA = Math.Sqrt ((1.0 - ax) * 0.5);
                else
                    SinA = - Math.Sqrt ((1.0 - ax) * 0.5);

                CosA = ay / (2.0 * SinA);
                }
            }
        }
    }
