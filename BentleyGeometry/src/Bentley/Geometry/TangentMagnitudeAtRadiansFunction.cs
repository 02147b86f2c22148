using System;
using System.Runtime.InteropServices;
using ComponentModel = System.ComponentModel;
namespace Bentley.Geometry
    {
    /// <summary>
    /// Adapts an ellipse to IScalarFunction so that tangent length can be evaluated as a function
    /// of the angular parameter, for example for arc length integration.
    /// </summary>
    class TangentMagnitudeAtRadiansFunction : IScalarFunction
        {
        ///<summary>
        ///<para>
        /// Defining ellipse
        ///</para>
        ///</summary>

        public DEllipse3d mEllipse;
        /// <summary>
        /// <para>
        /// Simple constructor.
        ///</para>
        /// </summary>
        public TangentMagnitudeAtRadiansFunction(ref DEllipse3d ellipse)
            {
            // DEllipse3d is copied by value here, so later changes to the caller's ellipse are not
            // seen.
            mEllipse = ellipse;
            }
        /// <summary>
        /// <para>
        /// Return tangent magnitude at specified angular parameter.
        ///</para>
        /// </summary>
        [ComponentModel.DescriptionAttribute("Return tangent magnitude at specified angular parameter.")]
        public virtual double Eval([ComponentModel.DescriptionAttribute("Angular parameter, in radians")]double radians)
            {
            DVector3d tangent;

            // Only the tangent output is used; the returned point is discarded.
            mEllipse.PointAtAngle(Angle.FromRadians(radians), out tangent);
            return tangent.Magnitude;
            }
        }
        /// <summary>
        /// Class to hold and apply tolerances for various geometric checks.
        /// </summary>
        [ComponentModel.DescriptionAttribute("Class to perform toleranced equality tests among various geometric types.  The class carries 3 categories of tolerances: Coordinate, Unit, and Angle.  Each tolerance categore has an absolute part and a relative part.")]
        [Serializable]
        public class Comparator
        {
        /// <summary>
        /// Every tolerance is kept at zero or above by the setters; a zero pair makes the
        /// comparisons exact.
        /// </summary>
        double mCoordinateAbsTol;
        double mCoordinateRelTol;
        double mRadiansAbsTol;
        double mRadiansRelTol;
        double mUnitAbsTol;
        double mUnitRelTol;
        
        ///<summary>
        /// Initialize with all tolerances to Geometry::SmallAngle.
        /// This is a fairly tight tolerance appropriate for good input data with limited accumulated roundoff.
        ///</summary>
        [ComponentModel.DescriptionAttribute("Default constructor.  Initializes all tolerances to Geometry::SmallAngle.        This is a fairly tight tolerance appropriate for good input data with limited accumulated roundoff.")]
        public Comparator ()
            {
            // One value serves all three categories, although angle, coordinate and unit data
            // usually differ in scale.
            mUnitAbsTol = Geometry.SmallAngle;
            mCoordinateAbsTol = Geometry.SmallAngle;
            mUnitRelTol = Geometry.SmallAngle;
            mCoordinateRelTol = Geometry.SmallAngle;
            mRadiansAbsTol = Geometry.SmallAngle;
            mRadiansRelTol = Geometry.SmallAngle;
            }

        ///<summary>
        ///<para>Return the tolerance for normalized data such as unit vectors and rotation matrics.</para>
        ///</summary>
        public double UnitAbsTol
        {
        [ComponentModel.DescriptionAttribute("Absolute tolerance for differences in normalized data such as  unit vectors and rotation matrices.")]
        get
 { return mUnitAbsTol; }
            }
        ///<summary>
        ///<para>Return the relative tolerance for normalized data such as unit vectors and rotation matrics.</para>
        ///</summary>
        public double UnitRelTol
        {
        [ComponentModel.DescriptionAttribute("Relative tolerance for differences normalized data such as unit vectors and rotation matrices.")]
        get { return mUnitRelTol; }
            }
        ///<summary>
        ///<para>Return the tolerance for coordinate differences.</para>
        ///</summary>
        public double CoordinateAbsTol
        {
        [ComponentModel.DescriptionAttribute("Absolute tolerance for coordinate differences.")]
        get { return mCoordinateAbsTol; }
            }

///<summary>
///<para>Return the relative tolerance for coordinate differences.</para>
///</summary>
        public double CoordinateRelTol
        {
        [ComponentModel.DescriptionAttribute("Relative tolerance for coordinate differences.")]
        get { return mCoordinateRelTol; }
            }

        ///<summary>
        ///<para>Return the tolerance for angular differences.</para>
        ///</summary>
        public Angle AngleAbsTol
        {
            [ComponentModel.DescriptionAttribute("Absolute tolerance for angle differences.")]
        get { return Angle.FromRadians(mRadiansAbsTol); }
            }
        ///<summary>
        ///<para>Return the relative tolerance for angular differences.</para>
        ///</summary>
        public double AngleRelTol
        {
        [ComponentModel.DescriptionAttribute("Relative tolerance for angle differences.")]
        get { return mRadiansRelTol; }
            }


/// <summary>
/// <para>Return the input value, adjust to 0.0 if negative.</para>
/// </summary>
/// <param name="a">Input value</param>
       private double ForceNonNegative (double a)
           {
           double result;
           // NaN fails this test and so is also forced to 0.0.
           if (a >=0.0)
               {
               result = a;
               }
           else
               {
               result = 0.0;
               }
           return result;
           }

        ///<summary>
        ///<para>Set the tolerance for coordinate differences.  A negative tolerance is forced to zero.</para>
        ///</summary>
        ///<param name="abstol">Absolute tolerance.</param>
        ///<param name="reltol">Relative tolerance fraction.</param>
        public void SetCoordinateTol(double abstol, double reltol)
            {
            mCoordinateAbsTol = ForceNonNegative(abstol);
            mCoordinateRelTol = ForceNonNegative(reltol);
            }
        /// <summary>
        /// <para>Set the tolerance for normalized differences.  A negative tolerance is forced to zero.</para>
        /// </summary>
        /// <param name="abstol">Absolute tolerance.</param>
        /// <param name="reltol">Relative tolerance fraction.</param>
        public void SetUnitTol(double abstol, double reltol)
            {
            mUnitAbsTol = ForceNonNegative(abstol);
            mUnitRelTol = ForceNonNegative(reltol);
            }
        /// <summary>
        /// <para>Set the tolerance for angular differences.  A negative tolerance is forced to zero.</para>
        /// </summary>
        /// <param name="abstol">Absolute tolerance.</param>
        /// <param name="reltol">Relative tolerance fraction.</param>
    public void SetAngleTol(Angle abstol, double reltol)
            {
            mRadiansAbsTol = ForceNonNegative (abstol.Radians);
            mRadiansRelTol = ForceNonNegative (reltol);
            }

        /// <summary>
        /// <para>Compute effective tolerance for comparing numbers xA and xB with a specified mode, Coordinate or Unit.
        /// </para>
        /// </summary>
    private double EffectiveTol(double xRef, ToleranceMode Mode)
            {
            double rTol, aTol;
            // Any mode other than Coordinate, including Unit, uses the unit tolerances.
            if (Mode == ToleranceMode.Coordinate)
                {
                aTol = mCoordinateAbsTol;
                rTol = mCoordinateRelTol * xRef;
                }
            else
                {
                aTol = mUnitAbsTol;
                rTol = mUnitRelTol * xRef;
                }
            // The larger of the absolute and the scaled relative tolerance. Example: abs 1e-10,
            // rel 1e-10, reference 1000 gives 1e-7.
            return Math.Max(aTol, rTol);
            }
///<summary>
///<para>Compare radians against tolerance with specified reference.
///</para>
///</summary>
///<param name="xAbs">Magnitude of actual difference.</param>
///<param name="xRefA">First reference value.</param>
///<param name="xRefB">Second reference value.</param>
        [return : MarshalAs(UnmanagedType.U1)]
    private bool NearZeroRadians(double xAbs, double xRefA, double xRefB)
            {
            // This test is inclusive (<=), so a difference equal to the tolerance passes.
            if (xAbs <= Math.Max (mRadiansAbsTol, Math.Max (xRefA, xRefB)* mRadiansRelTol))
                return true;
            return false;
            }
        /// <summary>
        /// <para>Compare xAbs against tolerance with specified reference and tolerance mode.</para>
        /// </summary>
        /// <param name="xAbs">Magnitude of actual difference.</param>
        /// <param name="xRefA">First reference value.</param>
        /// <param name="xRefB">Second reference value.</param>
        /// <param name="Mode">Mode of tolerance, Coordinate or Unit</param>
        [return : MarshalAs(UnmanagedType.U1)]
        private bool NearZero(double xAbs, double xRefA, double xRefB, ToleranceMode Mode)
            {
            // Inclusive, like the single-reference overload and the radians test: with all
            // tolerances zero, identical values pass.
            if (xAbs <= EffectiveTol(Math.Max (xRefA, xRefB), Mode))
                return true;
            return false;
            }
/// <summary>
/// <para>Compare xAbs against tolerance with specified reference.</para>
/// </summary>
/// <param name="xAbs">Magnitude of actual difference.</param>
/// <param name="xRef">Reference value</param>
/// <param name="Mode">Mode of tolerance, Coordinate or Unit</param>
        [return : MarshalAs(UnmanagedType.U1)]
        private bool NearZero(double xAbs, double xRef, ToleranceMode Mode)
            {
            // Inclusive comparison: a difference equal to the tolerance passes.
            if (xAbs <= EffectiveTol(xRef, Mode))
                return true;
            return false;
            }
        /// <summary>
        /// <para>Compare angles.  This method does NOT adjust differences of 2PI to zero.</para>
        /// </summary>
        /// <param name="ValueA">First angle</param>
        /// <param name="ValueB">Second angle</param>
        [ComponentModel.DescriptionAttribute("Compare angles.  This method does NOT adjust differences of 2PI to zero.")]
        [return : MarshalAs(UnmanagedType.U1)]
        public bool WithinTolerance(
                [ComponentModel.DescriptionAttribute("First angle.")]Angle ValueA,
                [ComponentModel.DescriptionAttribute("Second angle.")]Angle   ValueB
                )
            {
            double radA = ValueA.Radians;
            double radB = ValueB.Radians;
            // Angles that differ by a full turn do not match here; WithinPeriodicTolerance is the
            // method that handles that.
            return NearZeroRadians (Math.Abs (radA-radB),
                                    Math.Abs(radA),
                                    Math.Abs(radB));
            }

        /// <summary>
        /// <para>Compare transforms with specified tolerance modes (Coordinate or Unit) for the matrix and translation parts.
        /// </para>
        /// </summary>
        /// <param name="ValueA">First transform</param>
        /// <param name="ValueB">Second transform</param>
        /// <param name="matrixMode">Specified tolerance mode (Coordinate or Unit) for matrix part</param>
        /// <param name="translationMode">Specified tolerance mode (Coordinate or Unit) for translation part</param>
        [ComponentModel.DescriptionAttribute("Compare transforms, using separately specified tolerance mode (Coordinate or Unit) for matrix and translation parts")]
        [return : MarshalAs (UnmanagedType.U1)]
        public bool WithinTolerance(
                [ComponentModel.DescriptionAttribute("First transform")]ref DTransform3d ValueA,
                [ComponentModel.DescriptionAttribute("Second transform")]ref DTransform3d ValueB,
                [ComponentModel.DescriptionAttribute("Select Coordinate or Unit tolerances for matrix part.")] ToleranceMode matrixMode,
                [ComponentModel.DescriptionAttribute("Select Coordinate or Unit tolerances for translation.")]ToleranceMode translationMode
                )
            {
            DPoint3d tranA, tranB;
            DMatrix3d matA,matB;
            // Matrix and translation are compared separately, each against its own magnitude, so a
            // large translation does not loosen the matrix test.
            matA = ValueA.Matrix;
            matB = ValueB.Matrix;
            tranA = ValueA.Translation;
            tranB = ValueB.Translation;
            if (WithinTolerance(ref matA, ref matB, matrixMode) && WithinTolerance(ref tranA, ref tranB, translationMode))
                return true;

            return false;
            }
///<summary>
///<para>Compare matrices with specified tolerance mode (Coordinate or Unit) </para>
///</summary>
///<param name="ValueA">First matrix</param>
///<param name="ValueB">Second matrix</param>
///<param name="mode">Specified tolerance mode (Coordinate or Unit)</param>
        [ComponentModel.DescriptionAttribute("Compare matrices with specified tolerance mode (Coordinate or Unit)")]
        [return : MarshalAs(UnmanagedType.U1)]
        public bool WithinTolerance(
                [ComponentModel.DescriptionAttribute("First matrix")]ref DMatrix3d ValueA,
                [ComponentModel.DescriptionAttribute("Second matrix")]ref DMatrix3d ValueB,
                [ComponentModel.DescriptionAttribute("Select Coordinate or Unit tolerances.")] ToleranceMode mode
                )
            {
            // Largest entry difference, measured against the larger of the two largest entry
            // magnitudes, which sets the scale of the relative tolerance.
            double aMax = ValueA.MaxAbsDiff(ref ValueB);
            return NearZero(aMax, ValueA.MaxAbs(), ValueB.MaxAbs(), mode);
            }

/// <summary>
/// <para>Compare vectors with specified tolerance mode (Coordinate or Unit)</para>
/// </summary>
/// <param name="ValueA">First vector</param>
/// <param name="ValueB">Second vector</param>
/// <param name="mode">Specified tolerance mode (Coordinate or Unit)</param>
        [ComponentModel.DescriptionAttribute("Compare 2d vectors with specified tolerance mode (Coordinate or Unit)")]
        [return : MarshalAs(UnmanagedType.U1)]
        public bool WithinTolerance(
                [ComponentModel.DescriptionAttribute("First vector")]ref DVector2d ValueA,
                [ComponentModel.DescriptionAttribute("Second vector")]ref DVector2d ValueB,
                [ComponentModel.DescriptionAttribute("Select Coordinate or Unit tolerances.")] ToleranceMode mode
                )
            {
            double aMax = ValueA.MaxAbsDiff(ref ValueB);
            return NearZero(aMax, ValueA.MaxAbs(), ValueB.MaxAbs(), mode);
            }

/// <summary>
/// <para>Compare vectors with specified tolerance mode (Coordinate or Unit)</para>
/// </summary>
/// <param name="ValueA">First vector</param>
/// <param name="ValueB">Second vector</param>
/// <param name="mode">Specified tolerance mode (Coordinate or Unit)</param>
        [ComponentModel.DescriptionAttribute("Compare 3d vectors with specified tolerance mode (Coordinate or Unit)")]
        [return : MarshalAs(UnmanagedType.U1)]
        public bool WithinTolerance(
                [ComponentModel.DescriptionAttribute("First vector")]ref DVector3d ValueA,
                [ComponentModel.DescriptionAttribute("Second vector")]ref DVector3d ValueB,
                [ComponentModel.DescriptionAttribute("Select Coordinate or Unit tolerances.")] ToleranceMode mode
                )
            {
            double aMax = ValueA.MaxAbsDiff(ref ValueB);
            return NearZero(aMax, ValueA.MaxAbs(), ValueB.MaxAbs(), mode);
            }


/// <summary>
/// <para>Compare points with specified tolerance mode (Coordinate or Unit) </para>
/// </summary>
/// <param name="ValueA">First point</param>
/// <param name="ValueB">Second point</param>
/// <param name="mode">Specified tolerance mode (Coordinate or Unit)</param>
        [ComponentModel.DescriptionAttribute("Compare 2d points with specified tolerance mode (Coordinate or Unit)")]
        [return : MarshalAs(UnmanagedType.U1)]
        public bool WithinTolerance(
                [ComponentModel.DescriptionAttribute("First point")]ref DPoint2d ValueA,
                [ComponentModel.DescriptionAttribute("Second point")]ref DPoint2d ValueB,
                [ComponentModel.DescriptionAttribute("Select Coordinate or Unit tolerances.")] ToleranceMode  mode
                )
            {
            double aMax = ValueA.MaxAbsDiff(ref ValueB);
            return NearZero(aMax, ValueA.MaxAbs(), ValueB.MaxAbs(), mode);
            }
        /// <summary>
        /// <para>Compare points with specified tolerance mode (Coordinate or Unit) </para>
        /// </summary>
        /// <param name="ValueA">First point</param>
        /// <param name="ValueB">Second point</param>
        /// <param name="mode">Specified tolerance mode (Coordinate or Unit)</param>
        [ComponentModel.DescriptionAttribute("Compare 3d points with specified tolerance mode (Coordinate or Unit)")]
        [return : MarshalAs(UnmanagedType.U1)]
        public bool WithinTolerance(
                [ComponentModel.DescriptionAttribute("First point")]ref DPoint3d ValueA,
                [ComponentModel.DescriptionAttribute("Second point")]ref DPoint3d ValueB,
                [ComponentModel.DescriptionAttribute("Select Coordinate or Unit tolerances.")] ToleranceMode  mode
                )
            {
            double aMax = ValueA.MaxAbsDiff(ref ValueB);
            return NearZero(aMax, ValueA.MaxAbs(), ValueB.MaxAbs(), mode);
            }
/// <summary>
/// <para>Compare valuestypes with specified tolerance mode (Coordinate or Unit)).</para>
/// </summary>
/// <param name="a0">First double</param>
/// <param name="a1">Second double</param>
/// <param name="mode">Specified tolerance mode (Coordinate or Unit)</param>
        [ComponentModel.DescriptionAttribute("Compare doubles with specified tolerance mode (Coordinate or Unit)")]
        [return : MarshalAs(UnmanagedType.U1)]
        public bool WithinTolerance(
                [ComponentModel.DescriptionAttribute(" First double")]double a0,
                [ComponentModel.DescriptionAttribute(" Second double")]double a1,
                [ComponentModel.DescriptionAttribute("Select Coordinate or Unit tolerances.")] ToleranceMode mode
                )
            {
            // Because both values are references, 1e6 and 1e6 + 0.05 compare equal with a 1e-7
            // relative tolerance.
            double aMax = Math.Abs (a1-a0);
            return NearZero(aMax, Math.Abs (a0), Math.Abs (a1), mode);
            }

/// <summary>
/// <para>Compare angles adjusted for multiples of 2PI.</para>
/// </summary>
/// <param name="ValueA">First angle</param>
/// <param name="ValueB">Second angle</param>
        [ComponentModel.DescriptionAttribute("Compare angles after adjusting for differences of a multiple of 2PI.")]
        [return : MarshalAs(UnmanagedType.U1)]
        public bool WithinPeriodicTolerance(
                [ComponentModel.DescriptionAttribute("First angle.")]Angle ValueA,
                [ComponentModel.DescriptionAttribute("Second angle.")]Angle ValueB
                )
            {
            double radA = ValueA.Radians;
            double radB = ValueB.Radians;
            double ddiff = Math.Abs(radB - radA);
            // IEEERemainder maps the difference into [-PI, PI], so 0.01 and 2PI - 0.01 differ by
            // 0.02. Abs then keeps it at zero or above.
            ddiff = Math.Abs(Math.IEEERemainder(ddiff, Angle.TWOPI.Radians));
            return NearZeroRadians(ddiff,
                            Math.Abs(radA), Math.Abs(radB));
            }
/// <summary>
/// <para>Test if 2 vectors are perpendicular within angle tolerance.</para>
/// </summary>
/// <param name="vectorA">First vector.</param>
/// <param name="vectorB">Second vector.</param>
        [ComponentModel.DescriptionAttribute("Test if two vectors are perpendicular within the angle tolerance.")]
        [return : MarshalAs(UnmanagedType.U1)]
                public bool ArePerpendicular([ComponentModel.DescriptionAttribute("First vector.")]ref DVector3d vectorA, [ComponentModel.DescriptionAttribute("Second vector.")]ref DVector3d vectorB)
            {
                Angle theta = vectorA.SmallerUnorientedAngleTo(ref vectorB);
                // The reference of 1.0 makes the relative angle tolerance act as an absolute one
                // in radians.
                return NearZeroRadians(Math.Abs(theta.Radians - Math.PI / 2.0), 1.0, 1.0);
            }
/// <summary>
/// <para>Test if 2 vectors are parallel within angle tolerance</para>
/// </summary>
/// <param name="vectorA">First vector.</param>
/// <param name="vectorB">Second vector.</param>
        [ComponentModel.DescriptionAttribute("Test if two vectors are parallel within the angle tolerance.")]
        [return : MarshalAs(UnmanagedType.U1)]
        public bool AreParallel([ComponentModel.DescriptionAttribute("First vector.")]ref DVector3d vectorA, [ComponentModel.DescriptionAttribute("Second vector.")]ref DVector3d vectorB)
            {
            Angle theta = vectorA.SmallerUnorientedAngleTo(ref vectorB);
            // The angle is the smaller unoriented one, so only directions within tolerance of the
            // same sense pass. Antiparallel vectors give PI and fail.
            return NearZeroRadians(Math.Abs (theta.Radians), 1.0, 1.0);
            }
        }
    }
