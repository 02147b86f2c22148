using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Bentley.Geometry
    {
    /// <summary>
    /// Defines an angle stored as a double value.
    /// <para>
    /// Angles can be specified in bso Geometry operations in radians or degrees. </para>
    /// <para>However , angles are represented in the .NET API as Angle structures rather
    /// than as basic double data types to avoid incorrect values being supplied
    /// by users and using the implicit knowledge from the method or constructor
    /// being used to interpret the value provided rather than requiring additional
    /// context on the part of the user. </para>
    /// <para>The angle goes conunterclockwise (Right hand rule) so positive angles are
    /// counterclockwise and negative are clockwise. Angles can be specified either in
    /// radians or in degrees. Angles <strong> are </strong> measured from the
    /// right horizontal (End component of X axix) in a right-hand coordinate system.</para>
    /// </summary>
    [Serializable]
    public struct Angle
        {
        /// <summary>
        /// Single stored value. Every constructor, property and operator reads or writes radians
        /// here, and degrees are only converted at the boundary.
        /// </summary>
        double mRadians;
        /// <summary>
        /// Private so callers must go through FromDegrees, FromRadians or the inverse trig
        /// factories, which makes the unit explicit at every call site.
        /// </summary>
        private Angle (double radians)
            {
            mRadians = radians;
            }
        /// <summary>
        /// Conversion factor for degrees to radians.
        /// </summary>
        [DescriptionAttribute ("Conversion factor for degrees to radians.")]
        public static readonly double mDegreesToRadians = Math.PI / 180.0;
        /// <summary>
        /// Conversion factor for radians to degrees.
        /// </summary>
        [DescriptionAttribute ("Conversion factor for radians to degrees.")]
        public static readonly double mRadiansToDegrees = 180.0 / Math.PI;

        #region Static methods for angle conversion
        /// <summary>
        /// Convert untyped degrees to untyped radians.
        /// </summary>
        [DescriptionAttribute ("Convert untyped radians to untyped degrees")]
        public static double DegreesToRadians([DescriptionAttribute ("Untyped degrees")] double degrees)
            {
            // Multiplies by a cached factor rather than dividing by 180 each call. For example, 90
            // degrees gives about 1.5708 radians.
            return mDegreesToRadians * degrees;
            }
        /// <summary>
        /// Conversion methods from untyped values to untyped values.
        /// </summary>
        [DescriptionAttribute ("Convert untyped radians to untyped degrees")]
        public static double RadiansToDegrees([DescriptionAttribute ("Untyped radians")] double Radians)
            {
            // Inverse of DegreesToRadians. For example, Math.PI radians gives 180 degrees, up to
            // rounding.
            return mRadiansToDegrees * Radians;
            }
        /// <summary>
        /// Do an atan2 and return an angle ranging from -PI to PI
        /// </summary>
        [DescriptionAttribute ("Evaluate 2 argument arctan and return as strongly typed Angle.")]
        public static Angle Atan2([DescriptionAttribute ("Numerator for arctan")] double y, [DescriptionAttribute ("Denominator for arctan")] double x)
            {
            // Math.Atan2 takes y first, so the quadrant is resolved from both signs. (0, -1) gives
            // PI rather than an error.
            return new Angle (System.Math.Atan2 (y, x));
            }
        /// <summary>
        /// Take an inverse cosine and return it as an angle between 0 and Pi.
        /// </summary>
        [DescriptionAttribute ("Evaluate arccosine and return as strongly typed Angle.")]
        public static Angle Acos([DescriptionAttribute ("Cosine to invert")] double x)
            {
            // Math.Acos returns NaN for inputs outside [-1, 1]. The NaN is wrapped as is, with no
            // clamping, so callers must pass a value already in range.
            return new Angle (System.Math.Acos (x));
            }
        /// <summary>
        /// Take an inverse sine and return it as an angle between -Pi/2 and Pi/2
        /// </summary>
        [DescriptionAttribute ("Evaluate arcsine and return as strongly typed Angle.")]
        public static Angle Asin([DescriptionAttribute ("Sine to invert")]double x)
            {
            // Math.Asin likewise returns NaN outside [-1, 1]. The NaN is stored without clamping.
            return new Angle (System.Math.Asin (x));
            }

        /// <summary>
        /// Convert a Tangent to an Angle
        /// </summary>
        [DescriptionAttribute ("Evaluate arctan and return as strongly typed Angle.")]
        public static Angle Atan([DescriptionAttribute ("Tangent to invert")] double x)
            {
            // Single-argument arctan cannot tell opposite quadrants apart. The result always lies
            // in (-PI/2, PI/2), so use Atan2 when the signs of both components matter.
            return new Angle (System.Math.Atan (x));
            }
        /// <summary>
        /// Promote a raw double to a stronlgly typed Angle.
        /// </summary>
        [DescriptionAttribute ("Convert untyped degrees to typed Angle")]
        public static Angle FromDegrees([DescriptionAttribute ("degrees to promote to strongly typed Angle")] double degrees)
            {
            // Degrees are converted once here. The stored value is radians, so later reads of
            // Degrees go through a second conversion and may differ from the input in the last
            // bits.
            return new Angle (DegreesToRadians (degrees));
            }
        /// <summary>
        /// Promote a raw double to a stronlgly typed Angle.
        /// </summary>
        [DescriptionAttribute ("Convert untyped radians to typed Angle")]
        public static Angle FromRadians([DescriptionAttribute ("radians to promote to strongly typed Angle")] double radians)
            {
            return new Angle (radians);
            }
        /// <summary>
        /// Return the sum of two angles. </summary>
        /// <param name="angle0">First angle</param>
        /// <param name="angle1">Second angle</param>
        [DescriptionAttribute ("Return the sum of two angles.")]
        public static Angle FromSumOf([DescriptionAttribute ("First angle")] Angle angle0, [DescriptionAttribute ("Second angle")] Angle angle1)
            {
            return new Angle (angle0.mRadians + angle1.mRadians);
            }
        /// <summary>
        /// Return start + sweep * fraction.
        /// </summary>
        /// <param name="start">Start angle</param>
        /// <param name="sweep">Sweep angle</param>
        /// <param name="fraction">Fraction to be applied to sweep.</param>
        [DescriptionAttribute ("Add a start angle and fraction of sweep")]
        public static Angle FromSumOf([DescriptionAttribute ("Start angle")] Angle start, [DescriptionAttribute ("Sweep angle")] Angle sweep, [DescriptionAttribute ("Fraction to be applied to sweep.")] double fraction)
            {
            // Linear interpolation over the sweep with no normalization. Fractions outside [0, 1]
            // extrapolate past either end. For example, start 0, sweep PI and fraction 1.5 give
            // 1.5*PI.
            return new Angle (sweep.mRadians * fraction + start.mRadians);
            }

        /// <summary> Normalizes an angle in radians to a range of -PI to +PI. </summary>
        /// <param name="radians"> (=)  radians to mormalize </param>
        /// <returns> Normalized angle </returns>

        [DescriptionAttribute ("Return an angle adjusted into the range -PI to +PI")]
        public static double NormalizeRadiansAroundZero([DescriptionAttribute ("Angle to normalize")] double radians)
            {
            // The range is half-open: an input of exactly PI goes through the first branch and
            // comes back as -PI. Values already inside [-PI, PI) are returned unchanged.
            const double pi = Math.PI;

            if (radians >= pi)
                {
                // Shifts by PI so the positive normalizer does the wrapping, then shifts back. For
                // example, 4.0 becomes NormalizeRadiansToPositive(0.858) - PI, which is about
                // -2.283.
                return NormalizeRadiansToPositive (radians - pi) - pi;
                }
            else if (radians < -pi)
                {
                // Mirrors the input so the positive normalizer can handle it. For example, -4.0
                // gives tmp of about 0.858 and a result of PI - 0.858, about 2.283.
                double tmpRadians = NormalizeRadiansToPositive (-radians - pi);
                if (tmpRadians > 0.0)
                    {
                    return pi - tmpRadians;
                    }
                else
                    {
                    // Reached only when tmp is exactly 0, as with an odd multiple of -PI such as
                    // -3*PI. The result is then -PI.
                    return -pi - tmpRadians;
                    }
                }
            else
                {
                return radians;
                }
            }
       /// <summary>
       /// Return the input radians, normalized into the range [0,2PI]
       /// </summary>
        [DescriptionAttribute ("Return radians adjusted into the range 0 to 2PI")]
        public static double NormalizeRadiansToPositive([DescriptionAttribute ("Angle to normalize")] double radians)
            {
            // Both constants are folded at compile time, so the division in oneOverTwoPi is not
            // repeated per call.
            const double piTimesTwo = 2 * Math.PI;
            const double oneOverTwoPi = 1.0/piTimesTwo;
            if (radians < 0.0)
                {
                // Negative inputs are reflected and wrapped, then subtracted from 2PI. For
                // example, -PI/2 gives 2PI - PI/2 = 1.5*PI. The recursion is one level deep,
                // because -radians is positive.
                double tmpRadians = NormalizeRadiansToPositive (-radians);
                if (tmpRadians > 0.0)
                    {
                    return piTimesTwo - tmpRadians;
                    }
                // A reflected value that wraps to exactly 0 stays 0 rather than becoming 2PI, so
                // the negative branch never returns 2PI.
                return tmpRadians;
                }

            if (radians < piTimesTwo)
                {
                return radians;
                }
            else
                {
                // Removes whole turns by truncation. For example, 7.0 gives 7.0 - 1*2PI, about
                // 0.717. Exactly 2PI gives 0. The int cast limits this path to inputs below about
                // int.MaxValue turns.
                return radians - (int) (radians * oneOverTwoPi) * piTimesTwo;
                }
            }

        /// <summary> Normalizes an angle in radians to a range of 0 to 2PI. </summary>
        /// <returns> Normalized angle </returns>

        [DescriptionAttribute ("Return an angle adjusted into the range 0 to 2PI")]
        public  Angle NormalizeToPositive ()
            {
            return new Angle (NormalizeRadiansToPositive (mRadians));
            }
        /// <summary> Normalizes an angle in radians to a range of -PI to +PI. </summary>
        /// <returns> Normalized angle </returns>

        [DescriptionAttribute ("Return an angle adjusted into the range -PI to +PI")]
        public Angle NormalizeAroundZero ()
            {
            return new Angle (NormalizeRadiansAroundZero (mRadians));
            }
        /// <summary> Computes the fraction along a linear path where a swept angle intersects an angle. </summary>
        /// <param name="theta"> (=) theta </param>
        /// <param name="mStartAngle"> (=) mStartAngle </param>
        /// <param name="mSweepAngle"> (=) mSweepAngle </param>
        /// <returns> fraction </returns>

        [DescriptionAttribute ("Return the fractional position of ang angle within a sweep.")]
        public static double AngleToFractionInSweep([DescriptionAttribute ("Angle to fractionalize")] Angle theta, [DescriptionAttribute ("Start angle")] Angle mStartAngle, [DescriptionAttribute ("Sweep angle")] Angle mSweepAngle)
            {
            double fraction;
            double dtheta;
            // The first attempt is the plain linear fraction. SafeDivide is given 0.0 as its
            // fallback value for a zero sweep.
            Geometry.SafeDivide (out fraction, theta.mRadians - mStartAngle.mRadians, mSweepAngle.mRadians, 0.0);

            // An in-range direct fraction is returned without any periodic adjustment, so angles
            // already inside the sweep are never shifted by a full turn.
            if (fraction >= 0.0 && fraction <= 1.0)
                return fraction;

            // Otherwise the offset is measured from the middle of the sweep and wrapped into
            // [-PI, PI). This chooses among the equivalent multiples of 2PI before dividing.
            dtheta = NormalizeRadiansAroundZero (theta.mRadians - mStartAngle.mRadians - mSweepAngle.mRadians * 0.5);
            Geometry.SafeDivide (out fraction, dtheta, mSweepAngle.mRadians, 0.0);

            // Adds back the half-sweep shift, expressed as a fraction of the sweep.
            return fraction + 0.5;
            }
        /// <summary> Determines whether an angle falls within a swept angle range    . </summary>
        /// <param name="StartAngle"> (=) StartAngle </param>
        /// <param name="SweepAngle"> (=) SweepAngle </param>
        /// <returns> true if in sweep, false if not. </returns>
        [DescriptionAttribute ("Test if the instance angle is within a sweep")]
        [return : MarshalAs (UnmanagedType.U1)]
        public bool InSweep([DescriptionAttribute ("Start angle")] Angle StartAngle , [DescriptionAttribute ("Sweep angle")] Angle SweepAngle)
            {
            // Works on a local copy of the sweep, so the sign flip below never changes the
            // caller's argument.
            double SweepAngleRadians = SweepAngle.Radians;

            double relativeAngle = mRadians - StartAngle.Radians;
            // A negative sweep is handled by mirroring both the offset and the sweep, so the tests
            // below only need to handle a nonnegative sweep.
            if (SweepAngleRadians < 0.0)
                {
                relativeAngle = -relativeAngle;
                SweepAngleRadians = -SweepAngleRadians;
                }

            // The tolerance widens the range at both ends, so an angle a hair outside the start or
            // end still counts as inside.
            double sweepEpsilon = Geometry.SmallAngle;
            // Fast path on the raw offset, before any wrapping. It also accepts sweeps larger than
            // 2PI without normalizing them.
            if (relativeAngle >= -sweepEpsilon
                && relativeAngle <= sweepEpsilon + SweepAngleRadians)
                {
                return true;
                }
            // After wrapping into [0, 2PI), an offset just below the start shows up near 2PI. The
            // second test below catches that case.
            relativeAngle = NormalizeRadiansToPositive (relativeAngle);
            // Test near the start angle ...
            if (relativeAngle <= sweepEpsilon + SweepAngleRadians)
                return true;
            // Test near the end angle ...
            if (relativeAngle >= Angle.TWOPI.Radians - sweepEpsilon)
                return true;
            return false;
            }

        /// <summary> Evaluates the trig functions at a fractional position on an angular sweep.. </summary>
        /// <param name="start">Start of the swept angle.</param>
        /// <param name="sweep">Sweep angle.</param>
        /// <param name="fraction">Fractional position in the angular sweep.</param>
        /// <param name="cosine">Returned cosine.</param>
        /// <param name="sine">Returned sine.</param>

        [DescriptionAttribute ("Return cosine and sine of the angle at fractional position on an angular sweep.")]
        unsafe public static void SweepFractionToTrigFuncs
            (
            [DescriptionAttribute ("Start of swept angle")] Angle start,
            [DescriptionAttribute ("Sweep angle")] Angle sweep,
            [DescriptionAttribute ("Fractional position")] double fraction,
            [Out, DescriptionAttribute ("Computed cosine")] double* cosine,
            [Out, DescriptionAttribute ("Computed sine")] double* sine
            )
            {
            // Same interpolation as the three-argument FromSumOf. Both outputs come from one
            // angle. The caller must supply valid, writable pointers.
            double theta = sweep.mRadians * fraction + start.mRadians;
            *cosine = Math.Cos (theta);
            *sine = Math.Sin (theta);
            }

        #endregion

        #region Angle properties

        /// <summary>
        /// Degree value of the angle
        /// </summary>
        public double Degrees
            {
            [DescriptionAttribute ("Property reader for angle in Degrees.")]
            get
                {
                // Derived on every read. The stored value is always radians.
                return RadiansToDegrees (mRadians);
                }
            [DescriptionAttribute ("Property writer to set the angle from a value in degrees.")]
            [param: DescriptionAttribute ("Angle in degrees")]
            set
                {
                // The setter mutates this instance. Because Angle is a struct, setting it on a
                // copy such as a property return value does not change the original.
                mRadians = DegreesToRadians (value);
                }
            }

        /// <summary>
        /// Return the negative of the instance angle.
        /// </summary>
        [DescriptionAttribute ("Return the negative of the instance angle.")]
        public Angle Negation ()
            {
            return new Angle (-mRadians);
            }
        /// <summary>
        /// Negate the instance angle in place.
        /// </summary>
        [DescriptionAttribute ("Negate the instance in place.")]
        public void NegateInPlace ()
            {
            // Mutates in place, unlike Negation and unary minus, which return new values.
            mRadians = -mRadians;
            }
        /// <summary>
        /// Evaluates the angle which completes the circle in the other rotational sense (e.g. 1.5 * PI becomes -0.5 * PI).
        /// </summary>
        [DescriptionAttribute ("Return the angle which completes the full circle with opposite sweep direction")]
        public Angle ReverseComplement()
            {
            double a;
            // The sign of the input picks the direction of travel. For example, 1.5*PI becomes
            // -0.5*PI and -0.5*PI becomes 1.5*PI. Zero takes the else branch and becomes +2PI.
            if (this.mRadians > 0.0)
                a = this.mRadians - Angle.TWOPI.Radians;
            else
                a = this.mRadians + Angle.TWOPI.Radians;
            return new Angle(a);
            }

        /// <summary>
        /// Evaluates the angle which completes the circle in the same rotational sense (e.g. 1.5 * PI becomes 0.5 * PI)
        /// </summary>
        [DescriptionAttribute ("Return the angle which completes the full circle with same sweep direction")]
        public Angle ForwardComplement ()
            {
            double a;
            // Same-sense complement. 1.5*PI becomes 0.5*PI, and -0.5*PI becomes -1.5*PI. Zero
            // takes the else branch and becomes -2PI.
            if (this.mRadians > 0.0)
                a = Angle.TWOPI.Radians - this.mRadians;
            else
                a = -Angle.TWOPI.Radians - this.mRadians;
            return new Angle (a);
            }

        #endregion

        // Angle properties
        /// <summary>
        /// Angle in Radiansb
        /// </summary>
        public double Radians
            {
            [DescriptionAttribute ("Property reader for angle in Radians.")]
            get
                {
                return mRadians;
                }
            [DescriptionAttribute ("Property writer to set the angle from a value in radians.")]
            [param: DescriptionAttribute ("Angle in radians")]
            set
                {
                // Assigns without normalizing. Any value, including values beyond 2PI or NaN, is
                // kept as given.
                mRadians = value;
                }
            }
        /// <summary>
        /// Sine of the angle.
        /// </summary>
        public double Sin
            {
            [DescriptionAttribute ("Property reader for the sine of the angle.")]
            get
                {
                return Math.Sin(mRadians);
                }
            }
        /// <summary>
        /// Cosine of the angle.
        /// </summary>
        public double Cos
            {
            [DescriptionAttribute ("Property reader for the cosine of the angle.")]
            get
                {
                return Math.Cos(mRadians);
                }
            }
        /// <summary>
        /// Tangent of the angle
        /// </summary>
        public double Tan
            {
            [DescriptionAttribute ("Property reader for the tangent of the angle.")]
            get
                {
                return Math.Tan(mRadians);
                }
            }
        /// <summary>
        /// Test if the angle is near zero. Note that the angle is nNOT normalized.
        /// </summary>
        public bool IsNearZero
            {
            [DescriptionAttribute ("Property reader to test if the angle is near zero.  This uses only the absolute value of the angle -- angles near 2PI are NOT normalized back to zero.")]
            [return : MarshalAs (UnmanagedType.U1)]
            get
                {
                // Compares only the raw magnitude. An angle of 2PI is not near zero here, although
                // it names the same direction.
                return Math.Abs (mRadians) <= Geometry.SmallAngle;
                }
            }
        /// <summary>
        /// Test if the angle is a full circle (or more), in either direction.
        /// </summary>
        public bool IsFullCircle
            {
            [DescriptionAttribute ("Property reader to test if the magnitude of the angle reaches a full circle, within Geometry.SmallAngle.")]
            [return : MarshalAs (UnmanagedType.U1)]
            get
                {
                return Math.Abs (mRadians) >= Angle.TWOPI.Radians - Geometry.SmallAngle;
                }
            }

        #region Angle operators
        /// <summary>
        /// Overloaded unary negation operation.
        /// </summary>
        [DescriptionAttribute ("Operator overload for unary negation")]
        public static Angle operator -([DescriptionAttribute ("Angle to negate")] Angle angle)
            {
            return new Angle (-angle.mRadians);
            }
        /// <summary> Overloaded unary plus operation. </summary>
        /// <param name="angle"> (=)  </param>
        /// <returns> angle </returns>

        [DescriptionAttribute ("Operator overload for unary plus")]
        public static Angle operator +([DescriptionAttribute ("Input Angle")] Angle angle)
            {
            return new Angle (angle.mRadians);
            }
        /// <summary> Overloaded operation for multiply double by an angle. </summary>
        /// <param name="a"> (=)  </param>
        /// <param name="angle"> (=)  </param>
        /// <returns> Angle </returns>

        [DescriptionAttribute ("Operator overload for multiplication of double and an Angle")]
        public static Angle operator * ([DescriptionAttribute ("double term")] double a, [DescriptionAttribute ("Angle term")] Angle angle)
            {
            // Pure scaling. No wrap is applied, so results may leave any normalized range.
            return new Angle (angle.mRadians * a);
            }
        /// <summary> Overloaded operation for multiply an angle by a double. </summary>
        /// <param name="angle"> (=)  </param>
        /// <param name="a"> (=)  </param>
        /// <returns> Angle </returns>

        [DescriptionAttribute ("Operator overload for multiplication of an Angle and a double")]
        public static Angle operator * ([DescriptionAttribute ("Angle term")] Angle angle, [DescriptionAttribute ("double term")] double a)
            {
            return new Angle (angle.mRadians * a);
            }

        /// <summary> Overloaded addition operation for two angles. </summary>
        /// <param name="angle0"> (=)  </param>
        /// <param name="angle1"> (=)  </param>
        /// <returns> angle0 + angle1 </returns>

        [DescriptionAttribute ("Operator overload for adding two Angles")]
        public static Angle operator + ([DescriptionAttribute ("First Angle")] Angle angle0, [DescriptionAttribute ("second angle")] Angle angle1)
            {
            // The sum is not normalized. For example, 1.5*PI + 1.5*PI gives 3*PI.
            return new Angle (angle0.mRadians + angle1.mRadians);
            }
        /// <summary>
        /// Overloaded subtraction operation for two angles.
        /// </summary>
        /// <param name="angle0"> (=)  </param>
        /// <param name="angle1"> (=)  </param>
        /// <returns> angle0 - angle1 </returns>
        [DescriptionAttribute ("Operator overload for subtracting two Angles")]
        public static Angle operator - ([DescriptionAttribute ("First Angle")]Angle angle0,[DescriptionAttribute ("second angle")] Angle angle1)
            {
            // The difference is not normalized either. Call NormalizeAroundZero if a shortest
            // signed turn is wanted.
            return new Angle (angle0.mRadians - angle1.mRadians);
            }
        /// <summary>
        /// Return the product of an angle and a double..
        /// </summary>
        /// <param name="angle">The angle to scale.</param>
        /// <param name="factor">The scale factor.</param>
        [DescriptionAttribute ("Return the product of an angle and a double..")]
        public static Angle FromProductOf([DescriptionAttribute ("Angle to scale")] Angle angle, [DescriptionAttribute ("Scale factor")] double factor)
            {
            return new Angle (angle.mRadians * factor);
            }
        /// <summary>
        /// Return the difference, angle0 - angle1.
        /// </summary>
        /// <param name="angle0">First angle</param>
        /// <param name="angle1">Angle to subtract</param>
        [DescriptionAttribute ("Return the difference, angle0 - angle1.")]
        public static Angle FromDifferenceOf([DescriptionAttribute ("First angle")] Angle angle0, [DescriptionAttribute ("angle to subtract")] Angle angle1)
            {
            return new Angle (angle0.mRadians - angle1.mRadians);
            }
        #endregion

        #region Angle Constants
        /// <summary> Strongly typed Angle constant for PI radians </summary>
        [DescriptionAttribute ("Strongly typed Angle constant for PI radians")]
        public static readonly Angle PI;
        /// <summary>
        /// Strongly typed Angle constant for 2*PI radians
        /// </summary>
        [DescriptionAttribute ("Strongly typed Angle constant for 2*PI radians")]
        public static readonly Angle TWOPI;
        /// <summary>
        /// Strongly typed Angle constant for negative PI radians
        /// </summary>
        [DescriptionAttribute ("Strongly typed Angle constant for negative PI radians")]
        public static readonly Angle NEGATIVE_PI;
        /// <summary>
        /// Strongly typed Angle constant for negative 2*PI radians
        /// </summary>
        [DescriptionAttribute ("Strongly typed Angle constant for negative 2*PI radians")]
        public static readonly Angle NEGATIVE_TWOPI;
        /// <summary>
        /// Strongly typed Anlge constant for 0
        /// </summary>
        [DescriptionAttribute ("Strongly typed Anlge constant for 0")]
        public static readonly Angle Zero;

        static Angle()
            {
            // All constants are built through FromRadians inside the static constructor. InSweep,
            // ReverseComplement and ForwardComplement read TWOPI, so it must be set before those
            // run, which type initialization ensures.
            PI = Angle.FromRadians (Math.PI);
            TWOPI = Angle.FromRadians (2.0 * Math.PI);
            NEGATIVE_PI = Angle.FromRadians (-Math.PI);
            NEGATIVE_TWOPI = Angle.FromRadians (-2.0 * Math.PI);
            Zero = Angle.FromRadians (0.0);
            }
        #endregion
        }
    }
