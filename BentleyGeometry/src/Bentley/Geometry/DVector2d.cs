/*
 * Represents a 2D vector as a mutable struct of two doubles, with construction, arithmetic,
 * measurement, orientation tests and rotation helpers. Constructors and Init overloads copy or
 * subtract DPoint2d, DPoint3d, DVector2d and DVector3d inputs, reading only their x and y. Most
 * operations either overwrite the instance (Init, SumOf, Scale, Normalize, Rotate) or return a new
 * value from a static From method. The normalizing methods return the length measured before
 * scaling, so callers can detect a zero vector. Parallel and perpendicular tests share a tolerance
 * read from Geometry.SmallAngle, and the Jacobi step methods get a cosine and sine from
 * Trig.HalfAngleFunctions before passing them to GivensRotationInPlace. The only shared state is
 * the static readonly Zero, UnitX and UnitY, set once in the static constructor.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace Bentley.Geometry
{
/// <summary>
/// Description of a 2D vector using doubles for its components.
/// </summary>
    [Serializable()]
    public struct  DVector2d  
    {
        /// <summary>
        /// The two components are public mutable fields, and the X and Y properties read and write
        /// this same storage. A default DVector2d is (0,0). Because of the Serializable attribute,
        /// these two fields are what make up the serialized state. Most methods take their inputs
        /// by ref, so every argument must be an assignable variable rather than a property or an
        /// expression.
        /// </summary>
        public double x, y;
        /// <summary>property reader for counterclockwise angle from the x axis to the vector. </summary>
        public Angle
                AngleFromX
                {
                // Angle.Atan2 receives y first and x second, the same argument order as
                // Math.Atan2; the vector is not normalized first, since only the ratio and the
                // signs of the components matter to the angle.
                [Description ("Property reader for counterclockwise angle from the x axis to the vector.")]
                get { return Angle.Atan2 (y, x);}
                }
        /// <summary>x coordinate accessor </summary>
        public double
                X
                {
                // X and Y add no validation or conversion: setting X stores the value straight
                // into the field x, so NaN or infinity are accepted as given.
                [Description ("x coordinate accessor")]
                get { return x;}
                [Description ("Property read for x coordinate")]
                [param: Description ("New x coordinate")]
                set {x = value;}
                }
        /// <summary>y coordinate accessor</summary>
        public double
                Y
                {
                [Description ("y coordinate accessor")]
                get { return y;}
                [Description ("Property read for y coordinate")]
                [param: Description ("New y coordinate")]
                set {y = value;}
                }
        /// <summary>
        /// Read only vector used as the "zero" value for <see cref="DVector2d"/>.
        /// </summary>
        [Description ("Read-only constant for DVector2d (0,0,0)")]
        public static readonly DVector2d   Zero;
        /// <summary>
        /// Read only unit vector in the X direction.
        /// </summary>
        [Description ("Read-only constant for DVector2d (1,0,0)")]
        public static readonly DVector2d   UnitX;
        /// <summary>
        /// Read only unit vector in the Y direction.
        /// </summary>
        [Description ("Read-only constant for DVector2d (0,1,0)")]
        public static readonly DVector2d   UnitY;
        [Description ("magnitude of vector")]
        public double
                Magnitude
                {
                // Euclidean length sqrt(x² + y²): (3,4) gives 5. The squares are summed without
                // prior scaling, so components larger than about 1e154 in size make the sum
                // overflow to infinity.
                [Description ("magnitude of vector")]
                get {return Math.Sqrt (y*y + x*x);}
                }


        /// <summary>magnitude of xy parts of vector </summary>
        [Description ("magnitude of xy parts of vector")]
        public double
                MagnitudeXY
                {
                // With only two components, the xy magnitude and the full magnitude are the same
                // sum. MagnitudeXY therefore always equals Magnitude, and MagnitudeSquaredXY
                // always equals MagnitudeSquared.
                [Description ("magnitude of xy parts of vector")]
                get {return Math.Sqrt(y*y + x*x);}
                }


        /// <summary>squared magnitude of vector </summary>
        [Description ("squared magnitude of vector")]
        public double
                MagnitudeSquared
                {
                // The squared length skips the square root, so length comparisons can use it
                // directly: (3,4) gives 25, and comparing 25 with a squared limit orders vectors
                // the same way their lengths would.
                [Description ("squared magnitude of vector")]
                get {return y*y + x*x;}
                }
        /// <summary>squared magnitude of xy parts of vector </summary>
        [Description ("squared magnitude of xy parts of vector")]
        public double
                MagnitudeSquaredXY
                {
                [Description ("squared magnitude of xy parts of vector")]
                get {return y*y + x*x;}
                }
        /// <summary>Copy from a point. </summary>
        [Description ("Copy from a point.")]
        public DVector2d (
                [Description ("Source Point")]
                ref DPoint3d Source
                )
        {
        // Only the x and y of the 3D point are copied; its z is dropped, giving the vector from
        // the origin to the point's projection on the xy plane.
        x = Source.x;
        y = Source.y;
        }
        /// <summary>Copy from a point. </summary>
        [Description ("Copy from a point.")]
        public DVector2d (
                [Description ("Source point")]
                ref DPoint2d Source
                )
        {
        // A DPoint2d carries the same two coordinates, so this is a straight copy that turns a
        // position into a vector from the origin.
        x = Source.x;
        y = Source.y;
        }
        /// <summary>Copy from DVector3d. </summary>
        [Description ("Copy from DVector3d.")]
        public DVector2d (
                [Description ("Source vector")]
                ref DVector3d Source
                )
        {
        // The z component of the DVector3d is dropped, which projects the vector onto the xy
        // plane; its length can therefore be shorter than the source length.
        x = Source.x;
        y = Source.y;
        }
        /// <summary>Construct a vector from origin to target, ignoring the z coordindate of the target point. </summary>
        [Description ("Construct a vector from origin to target")]
        public DVector2d (
                [Description ("Origin vector")]
                ref DVector3d Origin,
                [Description ("Target vector")]
                ref DVector3d Target)
        {
        // The result is Target minus Origin, so the vector points from Origin to Target. Origin
        // (1,2,5) and Target (4,6,9) give (3,4); neither z value is read.
        x = Target.x - Origin.x;
        y = Target.y - Origin.y;
        }
        /// <summary>Construct a vector from origin to target, ignoring the z coordindate of both points. </summary>
        [Description ("Construct a vector from origin to target")]
        public DVector2d (
                [Description ("Origin point")]
                ref DPoint3d Origin,
                [Description ("Target point")]
                ref DPoint3d Target)
        {
        // Same subtraction as the DVector3d overload. Points at different heights still give their
        // offset in plan, because both z values are ignored.
        x = Target.x - Origin.x;
        y = Target.y - Origin.y;
        }
        /// <summary>Construct a vector from origin to target, ignoring the z coordindate of both points. </summary>
        [Description ("Construct a vector from origin to target")]
        public DVector2d
                (
                [Description ("Origin point")]
                ref DPoint2d Origin,
                [Description ("Target point")]
                ref DPoint2d Target
                )
        {
        // Origin (1,1) and Target (1,1) give the zero vector; coincident points are not rejected
        // here.
        x = Target.x - Origin.x;
        y = Target.y - Origin.y;
        }
        /// <summary>Constructor from immediate x,y </summary>
        [Description ("Constructor from immediate x,y")]
        public DVector2d (
                [Description ("x part")]
                double
                ax,
                [Description ("y part")]
                double
                ay
                )
        {
            // Components are stored exactly as given, with no check for NaN or infinity.
            x = ax;
            y = ay;
        }
        /// <summary>Set a single component identified by cylic index (0,1,2 = x,y,z).</summary>
        [Description ("Set a single component identified by cylic index (0,1,2 = x,y,z).")]
        public void SetComponent
                (
                [Description ("new value")]
                double
                a,
                [Description ("index")]
                int
                index
                )
        {
        // The index goes through Geometry.Cyclic2dAxis, and only a result of 0 selects x; every
        // other result writes y. The argument order is value first, then index, and the indexer
        // setter follows that order.
        if (Geometry.Cyclic2dAxis (index) == 0)
            x = a;
        else
            y = a;
        }
        /// <summary>Get a component by index.   Out of range index is interpretted cylclically.</summary>
        [Description ("Get a component by index.   Out of range index is interpretted cylclically.")]
        public double GetComponent
                (
                [Description ("Component index.  x,y are 0,1")]
                int
                index
                )
        {
        // Uses the same mapping as SetComponent: a Geometry.Cyclic2dAxis result of 0 reads x and
        // anything else reads y. For any given index, GetComponent and SetComponent therefore
        // address the same field.
        if (Geometry.Cyclic2dAxis (index) == 0)
                return x;
        else
                return y;
        }
        /// <summary>Component accessor by index. Valid indices are 0 and 1, with out of range values interpreted
        /// cyclically. </summary>
        [System.Runtime.CompilerServices.IndexerName ("Component")]
        public double this
                [
                [Description ("Component index.")]
                int i
                ]
            {
            [Description ("Property reader for a component by index.")]
            get {return GetComponent(i);}
            [Description ("Property writer for a component by index.")]
            [param: Description ("New component value")]
            set {SetComponent (value, i);}
            }
        /// <summary>Initialize vector from Origin to Target, ignoring the z coordinates. </summary>
        [Description ("Initialize vector from Origin to Target")]
        public void Init (
                [Description ("Origin of vector")]
                ref DPoint3d Origin,
                [Description ("Target of vector")]
                ref DPoint3d Target)
        {
        // The Init overloads match the constructors but overwrite an existing instance, so a
        // variable can be reused. Here both z values are ignored and the result is Target minus
        // Origin.
        x = Target.x - Origin.x;
        y = Target.y - Origin.y;
        }
        /// <summary>Initialize vector from Origin to Target. </summary>
        [Description ("Initialize vector from Origin to Target.")]
        public void Init (
                [Description ("Origin of vector")]
                ref DPoint2d Origin,
                [Description ("Target of vector")]
                ref DPoint2d Target)
        {
        // This overload takes Origin first and Target second; DifferenceOf takes the same two
        // points in the opposite order, so check argument order when switching between them.
        x = Target.x - Origin.x;
        y = Target.y - Origin.y;
        }
        /// <summary>Copy from a DPoint2d </summary>
        [Description ("Copy from a DPoint2d")]
        public void Init (
                [Description ("Point to copy")]
                ref DPoint2d Source)
        {
        // Straight copy of the point's two coordinates into the instance.
        x = Source.x;
        y = Source.y;
        }
        /// <summary>Copy from a DVector2d </summary>
        [Description ("Copy from a DVector2d")]
        public void Init (
                [Description ("Vector to copy")]
                ref DVector2d Source)
        {
        // Gives the same result as plain assignment. Passing the instance itself leaves it
        // unchanged, because each field is assigned from itself.
        x = Source.x;
        y = Source.y;
        }
        /// <summary>Copy from a DPoint3d, ignoring the z coordinate </summary>
        [Description ("Copy from a DPoint3d")]
        public void Init (
                [Description ("Source DPoint3d")]
                ref DPoint3d Source
                )
        {
        // The source z is never read; only the plan position reaches the instance.
        x = Source.x;
        y = Source.y;
        }
        /// <summary>Copy from a DVector3d, ignoring the z coordinate </summary>
        [Description ("Copy from a DVector3d")]
        public void Init (
                [Description ("Source DVector3d")]
                ref DVector3d Source
                )
        {
        // The source z is never read, so the instance receives the projection of the 3D vector
        // onto the xy plane.
        x = Source.x;
        y = Source.y;
        }
        /// <summary>Initialize from immediate x,y values at z=0.</summary>
        [Description ("Initialize from immediate x,y values at z=0.")]
        public void Init (
                [Description ("x coordinate")]
                double
                ax,
                [Description ("y coordinate")]
                double
                ay)
        {
        x = ax;
        y = ay;
        }
        /// <summary>Initialize from polar radius and angle at z=0.  Angle theta is measured counterclockwise from the x axis.</summary>
        [Description ("Initialize from polar radius and angle at z=0.")]
        public void InitPolar (
                [Description ("Radius")]
                double
                R,
                [Description ("Angle")]
                Angle
                Theta
                )
        {
        // x = R·cosθ and y = R·sinθ. R = 2 with θ a quarter turn gives (0,2), up to rounding in
        // the cosine. A negative R points the result opposite to θ, and R = 0 gives (0,0) for any
        // angle.
        x = Theta.Cos * R;
        y = Theta.Sin * R;
        }

        /// <summary>Inplace vector addition.</summary>
        [Description ("Inplace vector addition.")]
        public void AddInPlace (
                [Description ("Vector to add")]
                ref DVector3d Vector
                )
        {
        // Only the x and y of the DVector3d are added; its z is never read.
        x = Vector.x + x;
        y = Vector.y + y;
        }
        /// <summary>Inplace vector subtraction.</summary>
        [Description ("Inplace vector subtraction.")]
        public void SubtractInPlace (
                [Description ("Vector to subtract")]
                ref DVector3d Vector2
                )
        {
        // Subtracts the xy part of Vector2 from the instance: (5,5) minus (2,3,7) gives (3,2).
        x = x - Vector2.x;
        y = y - Vector2.y;
        }
        /// <summary>Inplace scaling</summary>
        [Description ("Inplace scaling")]
        public void ScaleInPlace (
                [Description ("scale factor")]
                double scale
                )
        {
        // Both components are multiplied by the same factor. A negative scale reverses the
        // direction, and 0 gives the zero vector.
        x = x * scale;
        y = y * scale;
        }
        /// <summary>Sum an origin and 3 scaled vectors.  Place result in instance.</summary>
        [Description ("Sum an origin and 3 scaled vectors.  Place result in instance.")]
        public void
                SumOf (
                [Description ("Origin of sum")]
                ref DVector2d Origin,
                [Description ("First vector to be scaled and added.")]
                ref DVector3d Vector1,
                [Description ("First scale factor.")]
                double scale1,
                [Description ("Second vector to be scaled and added.")]
                ref DVector3d Vector2,
                [Description ("Second scale factor.")]
                double scale2,
                [Description ("Third vector to be scaled and added.")]
                ref DVector3d Vector3,
                [Description ("Third scale factor")]
                double scale3
                )
        {
        // Each output axis reads only that same axis of the inputs. The instance may itself be
        // passed as Origin and the result is still Origin + s1·V1 + s2·V2 + s3·V3, computed from
        // the original values. The z parts of the three DVector3d inputs are ignored.
        x = Vector1.x * scale1 + Vector2.x * scale2 + Vector3.x * scale3 + Origin.x;
        y = Vector1.y * scale1 + Vector2.y * scale2 + Vector3.y * scale3 + Origin.y;
        }
        /// <summary>Sum an origin and 2 scaled vectors.  Place result in instance.</summary>
        [Description ("Sum an origin and 2 scaled vectors.  Place result in instance.")]
        public void
                SumOf (
                [Description ("Origin of sum")]
                ref DVector2d Origin,
                [Description ("First vector to be scaled and added.")]
                ref DVector3d Vector1,
                [Description ("First scale factor.")]
                double scale1,
                [Description ("Second vector to be scaled and added.")]
                ref DVector3d Vector2,
                [Description ("Second scale factor.")]
                double scale2
                )
        {
        // Origin (1,1) with V1 (1,0,9) at scale 2 and V2 (0,1,9) at scale 3 gives (3,4); the z
        // values of 9 never enter the sum.
        x = Vector1.x * scale1 + Vector2.x * scale2 + Origin.x;
        y = Vector1.y * scale1 + Vector2.y * scale2 + Origin.y;
        }
        /// <summary>Sum an origin and scaled vector.  Place result in instance.</summary>
        [Description ("Sum an origin and scaled vector.  Place result in instance.")]
        public void
                SumOf (
                [Description ("Origin of sum")]
                ref DVector2d Origin,
                [Description ("Vector to be scaled and added.")]
                ref DVector3d Vector,
                [Description ("Scale factor.")]
                double scale
                )
        {
        // A single scaled offset from Origin. With a unit Vector, scale is the distance moved
        // along it.
        x = Vector.x * scale + Origin.x;
        y = Vector.y * scale + Origin.y;
        }
        /// <summary>Add an origin and vector.  Result overwrites the instance.</summary>
        [Description ("Add an origin and vector.  Result overwrites the instance.")]
        public void
                SumOf (
                [Description ("Origin for sum")]
                ref DVector2d Origin,
                [Description ("Vector to add")]
                ref DVector3d Vector
                )
        {
        // Plain sum with unit weight; it gives the same result as the one-vector scaled overload
        // with scale 1.
        x = Origin.x + Vector.x;
        y = Origin.y + Vector.y;
        }
        /// <summary>Replace contents by sum of scaled DVector2d's</summary>
        [Description ("Replace contents by sum of scaled DVector2d's")]
        public void
                SumOf (
                [Description ("First vector")]
                ref DVector2d Vector1,
                [Description ("scale factor for first vector")]
                double scale1,
                [Description ("Second vector")]
                ref DVector2d Vector2,
                [Description ("scale factor for second vector")]
                double scale2,
                [Description ("Third vector")]
                ref DVector2d Vector3,
                [Description ("scale factor for third vector")]
                double scale3
                )
        {
        // There is no origin term here: the result is s1·V1 + s2·V2 + s3·V3 over DVector2d inputs.
        // Weights summing to 1 give a weighted average, and other weights give a general linear
        // combination.
        x = Vector1.x * scale1 + Vector2.x * scale2 + Vector3.x * scale3;
        y = Vector1.y * scale1 + Vector2.y * scale2 + Vector3.y * scale3;
        }
        /// <summary>Replace contents by sum of scaled DVector2d's</summary>
        [Description ("Replace contents by sum of scaled DVector2d's")]
        public void
                SumOf (
                [Description ("First vector")]
                ref DVector2d Vector1,
                [Description ("scale factor for first vector")]
                double scale1,
                [Description ("Second vector")]
                ref DVector2d Vector2,
                [Description ("scale factor for second vector")]
                double scale2
                )
        {
        // NormalizedBisector uses this overload with weights 0.5 and 0.5 to average two unit
        // vectors.
        x = Vector1.x * scale1 + Vector2.x * scale2;
        y = Vector1.y * scale1 + Vector2.y * scale2;
        }
        /// <summary>Sum an origin and 3 scaled vectors.  Return result as static function value.</summary>
        [Description ("Sum an origin and 2 scaled vectors.  Return result as static function value.")]
        public static DVector2d
                FromSumOf (
                [Description ("Origin of sum")]
                ref DVector2d Origin,
                [Description ("First vector to be scaled and added.")]
                ref DVector3d Vector1,
                [Description ("First scale factor.")]
                double scale1,
                [Description ("Second vector to be scaled and added.")]
                ref DVector3d Vector2,
                [Description ("Second scale factor.")]
                double scale2,
                [Description ("Third vector to be scaled and added.")]
                ref DVector3d Vector3,
                [Description ("Third scale factor")]
                double scale3
                )
        {
        // Static counterpart of the matching SumOf. It builds and returns a new vector, so no
        // instance is modified. The z parts of the DVector3d inputs are ignored.
        return new DVector2d( Vector1.x * scale1 + Vector2.x * scale2 + Vector3.x * scale3 + Origin.x,
                Vector1.y * scale1 + Vector2.y * scale2 + Vector3.y * scale3 + Origin.y
                );
        }
        /// <summary>Sum an origin and 2 scaled vectors.  Return result as static function value.</summary>
        [Description ("Sum an origin and 2 scaled vectors.  Return result as static function value.")]
        public static DVector2d
                FromSumOf (
                [Description ("Origin of sum")]
                ref DVector2d Origin,
                [Description ("First vector to be scaled and added.")]
                ref DVector3d Vector1,
                [Description ("First scale factor.")]
                double scale1,
                [Description ("Second vector to be scaled and added.")]
                ref DVector3d Vector2,
                [Description ("Second scale factor.")]
                double scale2
                )
        {
        // Returns Origin + s1·V1 + s2·V2 by value. Origin (0,0) with V1 (1,0,5) at scale 2 and V2
        // (0,1,5) at scale 3 gives (2,3).
        return new DVector2d (
                Vector1.x * scale1 + Vector2.x * scale2 + Origin.x,
                Vector1.y * scale1 + Vector2.y * scale2 + Origin.y
                );
        }
        /// <summary>Sum an origin and scaled vector.  Return result as static function value.</summary>
        [Description ("Sum an origin and scaled vector.  Return result as static function value.")]
        public static DVector2d
                FromSumOf (
                [Description ("Origin of sum")]
                ref DVector2d Origin,
                [Description ("Vector to be scaled and added.")]
                ref DVector3d Vector,
                [Description ("Scale factor.")]
                double scale
                )
        {
        // Returns a point reached by moving scale units of Vector from Origin; the caller's
        // variables are unchanged.
        return new DVector2d (
                Vector.x * scale + Origin.x,
                Vector.y * scale + Origin.y
                );
        }
        /// <summary>Add an origin and vector.  Sum returned as static function value.</summary>
        [Description ("Add an origin and vector.  Sum returned as static function value.")]
        public static DVector2d
                FromSumOf (
                [Description ("Origin for sum")]
                ref DVector2d Origin,
                [Description ("Vector to add")]
                ref DVector3d Vector
                )
        {
        // Origin plus the xy part of Vector, returned as a new value.
        return new DVector2d (
                Origin.x + Vector.x,
                Origin.y + Vector.y
                );
        }
        /// <summary>Return sum of DVector2d's by value.</summary>
        [Description ("Return sum of DVector2d's by value.")]
        public static DVector2d
                FromSumOf (
                [Description ("First vector")]
                ref DVector2d Vector1,
                [Description ("scale factor for first vector")]
                double scale1,
                [Description ("Second vector")]
                ref DVector2d Vector2,
                [Description ("scale factor for second vector")]
                double scale2,
                [Description ("Third vector")]
                ref DVector2d Vector3,
                [Description ("scale factor for third vector")]
                double scale3
                )
        {
        // Returns s1·V1 + s2·V2 + s3·V3 by value: (1,0)·2 + (0,1)·3 + (1,1)·(−1) gives (1,2).
        return new DVector2d (
                Vector1.x * scale1 + Vector2.x * scale2 + Vector3.x * scale3,
                Vector1.y * scale1 + Vector2.y * scale2 + Vector3.y * scale3
                );
        }
        /// <summary>Return a sum of scaled DVector2d's by value</summary>
        [Description ("Return a sum of scaled DVector2d's by value")]
        public static DVector2d
                FromSumOf (
                [Description ("First vector")]
                ref DVector2d Vector1,
                [Description ("scale factor for first vector")]
                double scale1,
                [Description ("Second vector")]
                ref DVector2d Vector2,
                [Description ("scale factor for second vector")]
                double scale2
                )
        {
        // Two-term form of the combination above; weights 0.5 and 0.5 give the midpoint of the two
        // inputs.
        return new DVector2d (
                Vector1.x * scale1 + Vector2.x * scale2,
                Vector1.y * scale1 + Vector2.y * scale2
                );
        }
        /// <summary>Return the largest absolute value from the x,y parts.</summary>
        [Description ("Return the largest absolute value from the x,y,z parts.")]
        public double
                MaxAbs (
                [Description ("Index of largest absolute value")]
                out int index
                )
        {
            // index starts at 0 and changes only when |y| is strictly greater, so ties favor x.
            // (−3,3) returns 3 with index 0, while (2,−5) returns 5 with index 1.
            index = 0;
            double result = Math.Abs (x);
            if (Math.Abs(y) > result)
                {
                result = Math.Abs (y);
                index = 1;
                }
            return result;
        }
        /// <summary>Return the largest absolute value from the x,y parts.</summary>
        [Description ("Return the largest absolute value from the x,y,z parts.")]
        public double
                MaxAbs ()
        {
            // Same strict comparison as the overload with an index, but without reporting which
            // axis won.
            double result = Math.Abs (x);
            if (Math.Abs(y) > result)
                {
                result = Math.Abs (y);
                }
            return result;
        }
        /// <summary>return the largest absolute value of x,y difference between this and another DVector2d.</summary>
        [Description ("return the largest absolute value of x,y,z difference between this and another DVector2d.")]
        public double
                MaxAbsDiff (
                [Description ("Target for difference calculation")]
                ref DVector2d Target
                )
        {
            // result starts at 0.0 and is passed by ref to Geometry.UpdateMax once per axis, each
            // time with that axis's absolute difference; the value it holds after both calls is
            // returned. Because of the absolute values, the order of the two vectors does not
            // affect the result.
            double result = 0.0;
            Geometry.UpdateMax (ref result, Math.Abs (Target.x - x));
            Geometry.UpdateMax (ref result, Math.Abs (Target.y - y));
            return result;
        }
        /// <summary>Test if all x,y parts are within a tolerance.</summary>
        [Description ("Test if all x,y,z parts are within a tolerance.")]
        public bool
                IsEqual (
                [Description ("DVector2d to compare")]
                ref DVector2d Target,
                [Description ("per-axis tolerance")]
                double tolerance
                )
        {
            // The test is per axis and inclusive, so the accepted region is a square, not a
            // circle. With tolerance 0.1, a difference of (0.1, 0.1) passes even though its
            // distance is about 0.141. A negative tolerance makes every comparison fail, and so
            // does a NaN component on either side.
            return (Math.Abs (x - Target.x) <= tolerance)
                    &&(Math.Abs (y - Target.y) <= tolerance);
        }
        /// <summary>Exact floating point equality test.</summary>
        [Description ("Exact floating point equality test.")]
        public bool
                IsEqual (
                [Description ("DVector2d to compare")]
                ref DVector2d Vector2
                )
        {
            // Uses == on doubles: 0.0 and −0.0 compare equal, and a vector with a NaN component
            // never equals anything, including itself.
            return (x == Vector2.x
                 && y == Vector2.y
                );
        }
        /// <summary>Distance to a target DVector2d</summary>
        [Description ("Distance to a target DVector2d")]
        public double
                Distance (
                [Description ("Target")]
                ref DVector2d Target
                )
        {
        // The order of subtraction does not affect the result: from (0,0) to (3,4) the distance is
        // 5.
        double dx = Target.x - x;
        double dy = Target.y - y;
        return Math.Sqrt(dy*dy + dx*dx);
        }
        /// <summary>Squared distance to a target DVector2d</summary>
        [Description ("Squared distance to a target DVector2d")]
        public double
                DistanceSquared (
                [Description ("Target")]
                ref DVector2d Target
                )
        {
            // Skips the square root. It suits distance comparisons, because squaring keeps the
            // order of non-negative values.
            double dx = Target.x - x;
            double dy = Target.y - y;
        return dy*dy + dx*dx;
        }
        /// <summary>Distance to a DVector2d target point, using only xy parts </summary>
        [Description ("Distance to a DVector2d target point, using only xy parts") ]
        public double
                DistanceXY (
                        [Description ("Target")]
                        ref DVector2d Target)
        {
            // With no z component, this is the same computation as Distance.
            double dx = Target.x - x;
            double dy = Target.y - y;
        return Math.Sqrt(dy*dy + dx*dx);
        }
        /// <summary> Replace current vector by difference of two DPoint2d</summary>
        [Description ("Replace current vector by difference of two DPoint2d")]
        public void
                DifferenceOf (
                        [Description ("Target of vector")]
                        ref DPoint2d Target,
                        [Description ("Base of vector.")]
                        ref DPoint2d Origin
                        )
        {
        // Argument order is Target then Origin, the reverse of Init, and the result is Target −
        // Origin: Target (4,6) and Origin (1,2) give (3,4).
        x = Target.x - Origin.x;
        y = Target.y - Origin.y;
        }
        /// <summary> Replace current vector by difference of two DVector2d </summary>
        [Description ("Replace current vector by difference of two DVector2d")]
        public void
                DifferenceOf (
                        [Description ("Target of vector")]
                        ref DVector2d Target,
                        [Description ("Base of vector.")]
                        ref DVector2d Origin
                        )
        {
        // Each axis reads only its own inputs, so the instance can be passed as Target or Origin
        // without changing the result.
        x = Target.x - Origin.x;
        y = Target.y - Origin.y;
        }
        /// <summary> Replace current vector by normalized difference of two DPoint2d</summary>
        [Description ("Replace current vector by normalized difference of two DPoint2d")]
        public double
                NormalizedDifferenceOf (
                        [Description ("Target of vector")]
                        ref DPoint2d Target,
                        [Description ("Base of vector.")]
                        ref DPoint2d Origin
                        )
        {
        // The raw difference is stored in the instance first. NormalizeInPlace then scales it to
        // unit length and returns the length before scaling, which is the distance between the two
        // points. Coincident points leave (0,0) and return 0, so a returned 0 means the stored
        // vector is not a unit vector.
        DifferenceOf (ref Target, ref Origin);
        return NormalizeInPlace ();
        }
        /// <summary> Replace current vector by normalized difference of two DVector2d </summary>
        [Description ("Replace current vector by normalized difference of two DVector2d")]
        public double
                NormalizedDifferenceOf (
                        [Description ("Target of vector")]
                        ref DVector2d Target,
                        [Description ("Base of vector.")]
                        ref DVector2d Origin
                        )
        {
        // Same two steps on DVector2d inputs: Target (1,1) and Origin (4,5) store (−0.6,−0.8) and
        // return 5.
        DifferenceOf (ref Target, ref Origin);
        return NormalizeInPlace ();
        }
        /// <summary>Compute a DVector2d at fractional position between two DVector2d, using
        /// separate fractions for each axis.  Replaces contents of the instance object.</summary>
        [Description ("Compute a DVector2d at fractional position between two DVector2d, using separate fractions for each axis.  Replaces contents of the instance object.")]
        public void Interpolate (
                [Description ("DVector2d at fraction 0")]
                ref DVector2d Vector0,
                [Description ("x direction fraction")]
                double xFraction,
                [Description ("y direction fraction")]
                double yFraction,
                [Description ("z direction fraction")]
                double zFraction,
                [Description ("DVector2d at fraction 1")]
                ref DVector2d Vector1
                )
        {
        // Each axis uses its own fraction: Vector0 (0,0), Vector1 (10,20), xFraction 0.5 and
        // yFraction 0.25 give (5,5). Fractions outside 0..1 extrapolate along that axis.
        x = (Vector1.x - Vector0.x) * xFraction + Vector0.x;
        y = (Vector1.y - Vector0.y) * yFraction + Vector0.y;
        }
        /// <summary>Compute a DVector2d at fractional position between two DVector2d.  Replaces contents of the
        /// instance object.</summary>
        [Description ("Compute a DVector2d at fractional position between two DVector2d.  Replaces contents of the instance object.")]
        public void Interpolate (
                [Description ("Start DVector2d.")]
                ref DVector2d Vector0,
                [Description ("Fractional position.  0 is start, 1 is end")]
                double fractionParameter,
                [Description ("End DVector2d.")]
                ref DVector2d Vector1
                )
        {
        // Written as (V1 − V0)·f + V0, so f = 0 reproduces Vector0 exactly, while f = 1 gives
        // Vector1 only up to rounding. Vector0 (0,0), Vector1 (10,20) and f = 0.25 give (2.5,5).
        // Fractions outside 0..1 extrapolate past the ends.
        x = (Vector1.x - Vector0.x) * fractionParameter + Vector0.x;
        y = (Vector1.y - Vector0.y) * fractionParameter + Vector0.y;
        }
        /// <summary>Compute a DVector2d at fractional position between two DVector2d.  Returns result as static method value.</summary>
        [Description ("Compute a DVector2d at fractional position between two DVector2d.  Returns result as static method value.")]
        public static DVector2d FromInterpolate (
                [Description ("Start DVector2d.")]
                ref DVector2d Vector0,
                [Description ("Fractional position.  0 is start, 1 is end")]
                double fractionParameter,
                [Description ("End DVector2d.")]
                ref DVector2d Vector1
                )
        {
        // Same formula as Interpolate, but it returns a new vector; because the method is static,
        // no instance is touched.
        return new DVector2d (
                (Vector1.x - Vector0.x) * fractionParameter + Vector0.x,
                (Vector1.y - Vector0.y) * fractionParameter + Vector0.y
                );
        }
        /// <summary>Dot product of instance with a vector given as x,y,z components</summary>
        [Description ("Dot product of instance with a vector given as x,y,z components")]
        public double DotProduct (
                [Description ("x part of second vector")]
                double ax,
                [Description ("y part of second vector")]
                double ay,
                [Description ("z part of second vector")]
                double az
                )
        {
        // Only ax and ay multiply the instance components: (1,2) with ax = 3 and ay = 4 gives 3 +
        // 8 = 11.
        return x * ax + y * ay;
        }
        /// <summary>Dot product of instance and Vector2</summary>
        [Description ("Dot product of instance and Vector2")]
        public double
                DotProduct (
                [Description ("Second vector for cross product.")]
                ref DVector2d Vector2
                )
        {
            // Sum of componentwise products. It is zero for perpendicular vectors, positive when
            // the angle between them is under 90°, and negative when it is over.
            return Vector2.y*y + Vector2.x*x;
        }
                /// <summary>Dot product of instance and vector from an origin to a target point</summary>
        [Description ("Dot product of instance and vector from an origin to a target point.")]
        public double
                DotVectorToTarget (
                [Description ("Base point for second vector.")]
                ref DPoint3d BasePoint,
                [Description ("Target point for second vector.")]
                ref DPoint3d TargetPoint
                )
        {
            // The second vector is TargetPoint − BasePoint taken in xy only. The points' z values
            // are not read, and the dot product is formed directly without building an
            // intermediate vector.
            return (TargetPoint.y - BasePoint.y) * y
                 + (TargetPoint.x - BasePoint.x) * x;
        }
        /// <summary>Replace instance vector by scaled vector.</summary>
        [Description ("Replace instance vector by scaled vector.")]
        public void Scale (
                [Description ("Vector to be scaled.")]
                ref DVector2d Vector,
                [Description ("Scale factor.")]
                double scale
                )
        {
        // Overwrites the instance with scale·Vector. Unlike ScaleInPlace, the source is a separate
        // argument, but passing the instance itself has the same effect as ScaleInPlace.
        x = Vector.x * scale;
        y = Vector.y * scale;
        }
        /// <summary>Replace instance vector by negation of Vector</summary>
        [Description ("Replace instance vector by negation of Vector")]
        public void Negate (
                [Description ("Vector to negate")]
                ref DVector2d Vector
                )
        {
        // Each axis reads only its own input, so Negate(ref v) called on v itself negates v in
        // place.
        x = -Vector.x;
        y = -Vector.y;
        }
        /// <summary>Negate instance vector in place</summary>
        [Description ("Negate instance vector in place")]
        public void NegateInPlace ()
        {
        // Applying this twice restores the original values exactly, since negating a double is
        // exact.
        x = -x;
        y = -y;
        }
        /// <summary>Replace instance vector by unit vector in direction of Vector.
        ///returns prior magnitude.</summary>
        [Description ("Replace instance vector by unit vector in direction of Vector.  Return prior magnitude.")]
        public double Normalize (
                [Description ("Unnormalized vector")]
                ref DVector2d Vector
                )
        {
        // The magnitude is read from the source first. For (3,4) it is 5, so the instance becomes
        // (0.6,0.8) and 5 is returned. A zero-length source is copied unchanged, leaving (0,0) and
        // returning 0 instead of dividing by zero. A positive return means the instance now has
        // unit length, up to rounding.
        double magnitude = Vector.Magnitude;
        if (magnitude > 0)
            {
            // One reciprocal and two multiplications replace two divisions.
            double a = 1.0/magnitude;
            x = Vector.x * a;
            y = Vector.y * a;
            }
        else
            {
            x = Vector.x;
            y = Vector.y;
            }
        return magnitude;
        }
        /// <summary>Replace instance vector by contents scaled to given length.  Returns value is prior magnitude.</summary>
        [Description ("Replace instance vector by contents scaled to given length.  Returns value is prior magnitude.")]
        public double ScaleToLength (
                [Description ("Length of result vector")]
                double length
                )
        {
        // Passes the instance as the source to the two-argument overload. That overload reads the
        // magnitude before writing, and each written axis reads only its own source axis, so the
        // aliasing gives the same result as a separate copy.
        return ScaleToLength (ref this, length);
        }
        /// <summary>Replace instance vector by Vector scaled to given length.  Return prior magnitude.</summary>
        [Description ("Replace instance vector by Vector scaled to given length.  Return prior magnitude.")]
        public double ScaleToLength (
                [Description ("Source vector")]
                ref DVector2d Vector,
                [Description ("Length of output vector")]
                double length
                )
        {
        // (3,4) scaled to length 10 uses a = 10/5 = 2, giving (6,8) and returning 5. A negative
        // length flips the direction.
        double magnitude = Vector.Magnitude;
        if (magnitude > 0.0)
            {
            double a = length / magnitude;
            x = Vector.x * a;
            y = Vector.y * a;
            }
        else
            {
            // A zero source has no direction, so the result is placed along the x axis: (0,0) with
            // length 3 becomes (3,0) and 0 is returned.
            x = length;
            y = 0.0;
            }
        return magnitude;
        }
        /// <summary>Normalize the instance vector in place.  Return prior magnitude as method value.</summary>
        [Description ("Normalize the instance vector in place.  Return prior magnitude as method value.")]
        public double NormalizeInPlace ()
        {
        // In-place form of Normalize. The prior length is returned, and a zero vector is left as
        // (0,0) with 0 returned, so the return value tells whether the instance became a unit
        // vector.
        double magnitude = Magnitude;
        if (magnitude > 0)
            {
            double a = 1.0/magnitude;
            x = x*a;
            y = y*a;
            }
        return magnitude;
        }
        /// <summary>Replace instance value by normalized bisector of Vector1 and Vector2</summary>
        [Description ("Replace instance value by normalized bisector of Vector1 and Vector2")]
        public void NormalizedBisector (
                [Description ("First input vector")]
                ref DVector2d Vector1,
                [Description ("Second input vector")]
                ref DVector2d Vector2
                )
        {
            // Each input is scaled to unit length first, so the longer input does not pull the
            // bisector toward itself. (1,0) and (0,2) become (1,0) and (0,1), average to
            // (0.5,0.5), and normalize to about (0.7071,0.7071).
            DVector2d normVector1 = new DVector2d (), normVector2 = new DVector2d ();
            normVector1.Normalize (ref Vector1);
            normVector2.Normalize (ref Vector2);
            // If the inputs point in opposite directions, the average is (0,0) and
            // NormalizeInPlace leaves it there, so the instance ends as the zero vector. The same
            // happens when both inputs are zero.
            SumOf (ref normVector1, 0.5, ref normVector2, 0.5);
            NormalizeInPlace();
        }
        /// <summary>Test if instance vector is parallel to parameter vector.</summary>
        [Description ("Test if instance vector is parallel to parameter vector.")]
        public bool IsParallelTo (
                [Description ("Candidate parallel vector")]
                ref DVector2d Vector2
                )
        {
        // A negative dot product means the vectors are more than 90° apart, so opposite directions
        // are rejected before the angle test; IsParallelOrOppositeTo omits this step.
        if (DotProduct (ref Vector2) < 0.0)
            return false;
        double cross = CrossProduct (ref Vector2);
        double smallAngle = Geometry.SmallAngle;
        // Compares the squared cross product with |A|²·|B|²·SmallAngle², which amounts to sin²θ ≤
        // SmallAngle² with no square root or division. A zero vector on either side makes both
        // sides 0, so it counts as parallel to every vector.
        return cross * cross <=  Vector2.MagnitudeSquared * MagnitudeSquared
                        * smallAngle * smallAngle;
        }
        /// <summary>Test if the instance vector is parallel or opposite to parameter vector.</summary>
        [Description ("Test if the instance vector is parallel or opposite to parameter vector.")]
        public bool IsParallelOrOppositeTo (
                [Description ("Candidate parallel vector.")]
                ref DVector2d Vector2
                )
        {
        // Without the dot-product check, both same and opposite directions pass: (1,0) against
        // (−2,0) gives a cross product of 0 and returns true.
        double cross = CrossProduct (ref Vector2);
        double smallAngle = Geometry.SmallAngle;
        return cross * cross <=  Vector2.MagnitudeSquared * MagnitudeSquared
                        * smallAngle * smallAngle;
        }
        /// <summary>Test if instance is perpendicular to parameter vector.</summary>
        [Description ("Test if instance is perpendicular to parameter vector.")]
        public bool IsPerpendicularTo (
                [Description ("Candidate perpendicular vector.")]
                ref DVector2d Vector2
                )
        {
        double dot = DotProduct (ref Vector2);
        double smallAngle = Geometry.SmallAngle;
        // Same squared form as the parallel test, with the dot product in place of the cross
        // product, so it accepts |cosθ| ≤ SmallAngle; the squared lengths are written as self dot
        // products. (1,0) against (0,3) gives a dot product of 0 and returns true, and a zero
        // vector on either side also returns true.
        return dot * dot <= Vector2.DotProduct (ref Vector2) * DotProduct (ref this) * smallAngle * smallAngle;
        }
        /// <summary>Rotate the instance vector in place around the z axis.</summary>
        [Description ("Rotate the instance vector in place around the z axis.")]
        public void Rotate (
                [Description ("Angle to rotate.")]
                Angle theta
                )
        {
        double c;
        double s = theta.Sin;
        c = theta.Cos;
        double a, b;
        // The original x and y are saved in b and a before either field is written, because the
        // new y needs the old x. Rotating (1,0) by a quarter turn uses c = 0 and s = 1, so x = 1·0
        // − 0·1 = 0 and y = 0·0 + 1·1 = 1. The result is the counterclockwise (0,1), up to
        // rounding in the cosine.
        b = x;
        a = y;
        x = b*c - a * s;
        y = a*c + b * s;
        }
        /// <summary>Replace the instance vector by Vector rotated by angle theta around the z axis.</summary>
        [Description ("Replace the instance vector by Vector rotated by angle theta around the z axis.")]
        public void
                Rotate (
                [Description ("Vector to rotate around z axis.")]
                ref DVector3d Vector,
                [Description ("Angle to rotate")]
                Angle theta
                )
        {
        double c;
        double s = theta.Sin;
        c = theta.Cos;
        double a, b;
        // Reads the x and y of the 3D vector and writes the rotated pair to the instance. The
        // source z is dropped, and because the source is a different type it cannot be the
        // instance itself.
        b = Vector.x;
        a = Vector.y;
        x = b*c - a * s;
        y = a*c + b * s;
        }
        /// <summary>Cross product of instance vector and Vector2.</summary>
        [Description ("Cross product of instance vector and Vector2.")]
        public double CrossProduct (
                [Description ("Second vector of cross product")]
                ref DVector2d Vector2
                )
        {
        // The 2D cross product x·B.y − y·B.x. It is positive when Vector2 lies counterclockwise
        // from the instance within a half turn and negative when clockwise. It is zero when the
        // two are parallel or opposite, or when either is zero. (1,0) cross (0,1) is 1.
        return Vector2.y*x - Vector2.x * y;
        }
        /// <summary>Test if the line containing the instance vector is in the smaller sector between
        /// the lines containing undirected Vector0 and Vector1.</summary>
        [Description ("Test if the line containing the instance vector is in the smaller sector between the lines containing undirected Vector0 and Vector1.")]
        public bool IsVectorInSmallerSector (
                [Description ("First vector for bounding sectors.")]
                ref DVector2d Vector0,
                [Description ("Second vector for bounding sectors.")]
                ref DVector2d Vector1)
        {
        // The sign of Vector0 × Vector1 decides which of the two starts the sector under 180°. The
        // instance is then inside when it is counterclockwise from that start and the other end is
        // counterclockwise from it. With Vector0 (1,0), Vector1 (0,1) and the instance (1,1), all
        // three cross products are 1 and the result is true. Swapping the two arguments sends the
        // test to the else branch, which gives the same answer. Zero cross products count as
        // inside, so boundary directions are included.
        if (Vector0.CrossProduct(ref Vector1) >= 0.0)
                return Vector0.CrossProduct(ref this) >= 0.0
                        && CrossProduct (ref Vector1) >= 0.0;
        else
                return Vector1.CrossProduct (ref this) >= 0.0
                        && CrossProduct (ref Vector0) >= 0.0;
        }
        /// <summary>Test if the instance vector is in the CCW sector
        /// from (directed) Vector0 to Vector1, when viewed with the
        /// cross product of the two vectors towards eye.
        /// </summary>
        [Description ("Test if the instance vector is in the CCW sector from (directed) Vector0 to Vector1, when viewed with the cross product of the two vectors towards eye.")]
        public bool IsVectorInCCWSector (
                [Description ("Vector at start of sector.")]
                ref DVector2d Vector0,
                [Description ("Vector at end of sector.")]
                ref DVector2d Vector1)
        {
        // When Vector1 is counterclockwise from Vector0 within a half turn, the instance must be
        // inside both bounds, so both tests must pass. Otherwise the sector sweeps more than a
        // half turn, and either test passing is enough. With Vector0 (1,0) and Vector1 (0,−1), the
        // cross product is −1, so the sweep is 270°. (−1,0) passes on the first test, while (1,−1)
        // fails both and returns false.
        if (Vector0.CrossProduct(ref Vector1) >= 0.0)
                return Vector0.CrossProduct(ref this) >= 0.0
                        && CrossProduct (ref Vector1) >= 0.0;
        else
                return Vector0.CrossProduct(ref this) >= 0.0
                        || CrossProduct (ref Vector1) >= 0.0;
        }
        /// <summary>Simultaneously replace VectorU by (c*VectorU+s*VectorV),
        /// and VectorV by (-s*VectorU + c*VectorV), with both vector specified
        /// by components.</summary>
        [Description ("Simultaneously replace VectorU by (c*VectorU+s*VectorV), and VectorV by (-s*VectorU + c*VectorV), with both vector specified by components.")]
        public static void GivensRotationInPlace (
                [Description ("x component of U vector (read/write)")] ref double ux,
                [Description ("y component of U vector (read/write)")] ref double uy,
                [Description ("z component of U vector (read/write)")] ref double uz,
                [Description ("x component of V vector (read/write)")] ref double vx,
                [Description ("y component of V vector (read/write)")] ref double vy,
                [Description ("z component of V vector (read/write)")] ref double vz,
                [Description ("Cosine of rotation")] double c,
                [Description ("Sine of rotation")] double s)
        {
        // newU and newV hold the rotated x and y until every output has been computed, because
        // each new component needs the old values of both U and V. Writing ux before computing
        // newV.x would feed the already rotated ux into it. In the z pair, vz can be written
        // before uz only because its formula reads the old uz, which is still in place. With c = 0
        // and s = 1, U (1,0,0) and V (0,1,0) become (0,1,0) and (−1,0,0).
        DVector2d newU;
        DVector2d newV;
        newU.x = vx*s + c*ux;
        newU.y = uy*c + vy*s;
        newV.x = vx*c - s*ux;
        newV.y = vy*c - uy*s;
        double newUz = uz*c + vz*s;
        vz = vz*c - uz*s;
        uz = newUz;
        ux = newU.x; uy = newU.y;
        vx = newV.x; vy = newV.y;
        }
/// <summary>Simultaneously replace VectorU by (c*VectorU+s*VectorV),
/// and VectorV by (-s*VectorU + c*VectorV)</summary>
        [Description ("Simultaneously replace VectorU by (c*VectorU+s*VectorV), and VectorV by (-s*VectorU + c*VectorV)")]
        public static void GivensRotationInPlace (
                [Description ("U vector to rotate (read/write)")] ref DVector2d VectorU,
                [Description ("V vector to rotate (read/write)")] ref DVector2d VectorV,
                [Description ("Cosine of rotation")] double c,
                [Description ("Sine of rotation")] double s)
        {
        // Same rotation for two DVector2d values. Assigning both results through newU and newV at
        // the end keeps every formula reading the original inputs. With c = 0 and s = 1, U becomes
        // the old V and V becomes the negated old U; c = 1 and s = 0 leave both unchanged.
        DVector2d newU;
        DVector2d newV;
        newU.x = VectorU.x*c + VectorV.x*s;
        newU.y = VectorU.y*c + VectorV.y*s;
        newV.x = VectorV.x*c - VectorU.x*s;
        newV.y = VectorV.y*c - VectorU.y*s;
        VectorU = newU; VectorV = newV;
        }
        /// <summary>Replace (possibly skewed) VectorU and VectorV by perpendicular major/minor axis vectors
        /// for the ellipse they span.  Apply the same Givens rotation to VectorR and VectorS.</summary>
        [Description ("Replace (possibly skewed) VectorU and VectorV by perpendicular major/minor axis vectors for the ellipse they span.  Apply the same Givens rotation to VectorR and VectorS.")]
        public static void ImplicitJacobiStep (
                [Description ("First vector to orthogonalize.")]
                ref DVector2d VectorU,
                [Description ("Second vector to orthogonalize.")]
                ref DVector2d VectorV,
                [Description ("Computed cosine of rotation angle.")] out double c,
                [Description ("Computed sine of rotation angle.")] out double s,
                [Description ("Vector to rotate (to indicate evolving composite rotation)")]
                ref DVector2d VectorR,
                [Description ("Vector to rotate (to indciated evolving composite rotation)")]
                ref DVector2d VectorS
                )
        {
        // The two arguments are U·U − V·V and 2·U·V, the terms of the classical Jacobi relation
        // tan2θ = 2U·V / (U·U − V·V). That relation gives the rotation that makes the rotated pair
        // perpendicular. Trig.HalfAngleFunctions turns these terms into c and s, which the caller
        // also receives through the out parameters.
        Trig.HalfAngleFunctions (out c, out s, 
          VectorU.DotProduct(ref VectorU) - VectorV.DotProduct(ref VectorV),
            VectorU.DotProduct(ref VectorV) * 2.0
          );
        // U and V are rotated first, then R and S receive the identical c and s. If the same R and
        // S are passed to repeated steps, they record the product of all rotations applied.
        GivensRotationInPlace (ref VectorU, ref VectorV, c, s);
        GivensRotationInPlace (ref VectorR, ref VectorS, c, s);
        }
        /// <summary>Apply a two sided jacobi step to the xy rows and columns of a
        /// (presumably symmetric) 3x3 matrix.Also apply rotation to two row vectors,
        /// which are usually the rows of an evolving composite rotation matrix.
        /// </summary>
        [Description ("Apply a two sided jacobi step to the xy rows and columns of a (presumably symmetric) 3x3 matrix.Also apply rotation to two row vectors, which are usually the rows of an evolving composite rotation matrix.")]
        public static void JacobiStep (
                [Description ("xx matrix entry (read/write)")] ref double axx,
                [Description ("xy matrix entry (read/write)")] ref double axy,
                [Description ("xz matrix entry (read/write)")] ref double axz,
                [Description ("yx matrix entry (read/write)")] ref double ayx,
                [Description ("yy matrix entry (read/write)")] ref double ayy,
                [Description ("yz matrix entry (read/write)")] ref double ayz,
                [Description ("zx matrix entry (read/write)")] ref double azx,
                [Description ("zy matrix entry (read/write)")] ref double azy,
                [Description (" returned cosine of rotation angle.")] out double c,
                [Description (" returned sine of rotation angle.")] out double s,
                [Description ("First vector of Givens rotation.  Usually a row of an evolving rotation matrix.")]
                ref DVector2d VectorR,
                [Description ("Second vector of Givens rotation. Usually a row of an evolving rotation matrix.")]
                ref DVector2d VectorS
                )
        {
        // Uses axx − ayy and 2·axy, the matrix form of the same Jacobi terms. ayx is not read
        // here, so the step relies on the xy and yx entries matching.
        Trig.HalfAngleFunctions (out c, out s,
          axx - ayy,
            axy * 2.0
          );
        // The first call treats the x and y columns, (axx, ayx, azx) and (axy, ayy, azy), as the U
        // and V vectors. The second call rotates the x and y rows, reading the values the column
        // pass just wrote. Together they form a two-sided rotation on x and y. azz is not a
        // parameter because a rotation in the xy plane leaves it unchanged. azx and azy change
        // only in the column pass, and axz and ayz only in the row pass.
        GivensRotationInPlace (ref axx, ref ayx, ref azx, ref axy, ref ayy, ref azy, c, s);
        GivensRotationInPlace (ref axx, ref axy, ref axz, ref ayx, ref ayy, ref ayz, c, s);
        // The rows VectorR and VectorS get the same rotation, so successive steps can be composed
        // into one rotation matrix.
        GivensRotationInPlace (ref VectorR, ref VectorS, c, s);
        }
        /// <summary>
        /// Runs once, before the static fields are first read, and is the only place where the
        /// readonly constants can be assigned. Zero is set explicitly even though a default
        /// DVector2d is already (0,0).
        /// </summary>
        static DVector2d ()
        {
        Zero = new DVector2d (0.0, 0.0);
        UnitX = new DVector2d (1.0, 0.0);
        UnitY = new DVector2d (0.0, 1.0);
        }
} // DVector2d
} // Bentley.Geometry
