using System;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace Bentley.Geometry
    {
    /// <summary>
    /// Structure with DPOINT4d members.
    /// </summary>
[Serializable]
    public struct DPoint4d
    {
    /// <summary>
    ///  {x, y, z} members.</summary>
    public double  x,  y,  z;
    /// <summary>
    ///  homogeneous w factor</summary>
    public double  w;
    /// <summary>
    /// Constructor from xyzw components.</summary>
    /// <param name="ax">X component.</param>
    /// <param name="ay">Y component.</param>
    /// <param name="az">Z component.</param>
    /// <param name="aw">W component.</param>
    [Description ("Constructor from xyzw components")]
    public DPoint4d([Description ("x component")]double  ax,[Description ("y component")]double  ay,[Description ("z component")]double  az,[Description ("w component")]double  aw)
        {
        // All four components are stored as given. Nothing here divides by w, and no check is made
        // for w being zero.
        x = ax;
        y = ay;
        z = az;
        w = aw;
        }
    }


// **********************************************************************************
/// <summary>
///  A DPoint2d is a structure with members that are double precision coordinates in 2d space.  It can represent either a point or vector.
/// Most of the methods are named static methods.  This is because there are inherent ambiguities when instance methods accept instances of both DPoint2d and DVector.
/// For instance, does a "scale" method scale its vector operand, or scale the translation part of the point by 2?</summary>
[Serializable]
public struct DPoint2d
{
    /// <summary> x coordinate </summary>
    public double x;
    /// <summary> y coordinate</summary>
    public double y;

/// <summary>
/// Read-only constant for DPoint2d (0,0,0) </summary>
[Description ("Read-only constant for DPoint2d (0,0,0)")]
public static readonly DPoint2d Zero;


/// <summary>
/// Read-only constant for DPoint2d (1,0,0) </summary>
[Description ("Read-only constant for DPoint2d (1,0,0)")]
public static readonly DPoint2d UnitX;


/// <summary>
/// Read-only constant for DPoint2d (0,1,0) </summary>
[Description ("Read-only constant for DPoint2d (0,1,0)")]
public static readonly DPoint2d UnitY;

/// <summary>
/// Initialize the read-only constants. </summary>
    static DPoint2d ()
        {
        // Static readonly fields are set once, before first use of the type. Because this is a
        // struct, callers receive copies and cannot change the shared values.
        Zero  = new DPoint2d (0.0, 0.0);
        UnitX = new DPoint2d (1.0, 0.0);
        UnitY = new DPoint2d (0.0, 1.0);
        }


/// <summary>
/// x coordinate accessor </summary>
    public double X
    {
    [Description("x coordinate accessor")]
    get {return x;}
    [Description("Property read for x coordinate")]
    [param:Description("New x coordinate")]set {x = value;}
    }
/// <summary>
/// y coordinate accessor </summary>
    public double Y
    {
    [Description("y coordinate accessor")]
    get {return y;}
    [Description("Property read for y coordinate")]
    [param:Description("New y coordinate")]set {y = value;}
    }
/// <summary>
/// Magnitude of the vector </summary>
    [Description ("magnitude of vector")]
    public double Magnitude
    {
    [Description ("magnitude of vector")]
    get
        {
        // No scaling is applied before squaring, so components beyond about 1e154 overflow to
        // infinity. Example: (3,4) gives 5.
        return Math.Sqrt (y * y + x * x);
        }
    }
/// <summary>
/// Magnitude of the xy (planar) part of the vector </summary>
    [Description ("magnitude of xy parts of vector")]
    public double MagnitudeXY
    {
    [Description ("magnitude of xy parts of vector")]
    get
        {
        // For a 2D value the XY magnitude is always identical to Magnitude.
        return Math.Sqrt (y * y + x * x);
        }
    }
/// <summary>
/// Squared magnitude of the vector. </summary>
    [Description ("squared magnitude of vector")]
    public double MagnitudeSquared
    {
    [Description ("squared magnitude of vector")]
    get
        {
        return y * y + x * x;
        }
    }
/// <summary>
/// Squared magnitude of the xy parts of the vector </summary>
    [Description ("squared magnitude of xy parts of vector")]
    public double MagnitudeSquaredXY
    {
    [Description ("squared magnitude of xy parts of vector")]
    get
        {
        // This is identical to MagnitudeSquared because the struct has no z.
        return y * y + x * x;
        }
    }
/// <summary>
/// Constructor copying x,y from a DVector3d.</summary>
/// <param name="Source">Source vector.</param>
    [Description ("Copy xyz from DVector3d.")]
    public DPoint2d ([Description ("Source vector.")]ref DVector3d Source)
        {
        // The z of the source is discarded.
        x = Source.x;
        y = Source.y;
        }
/// <summary>
/// Constructor copying x,y from a DVector2d.</summary>
/// <param name="Source">Source vector</param>
    [Description ("Copy xyz from DVector2d.")]
    public DPoint2d ([Description ("Source vector")]ref DVector2d Source)
        {
        x = Source.x;
        y = Source.y;
        }
/// <summary>
/// Constructor copying x,y from a DPoint3d.</summary>
/// <param name="Source">Source point</param>
    [Description ("Copy from DPoint3d.")]
    public DPoint2d ([Description ("Source point")] ref DPoint3d Source)
        {
        x = Source.x;
        y = Source.y;
        }

/// <summary>
/// Constructor from immediate x,y components.</summary>
/// <param name="ax">X part.</param>
/// <param name="ay">Y part.</param>
    [Description ("Constructor from immediate x,y")]
    public DPoint2d ([Description ("x part")]  double ax, [Description ("y part")]  double ay)
        {
        x  = ax;
        y  = ay;
        }
/// <summary>
/// Set a single component identified by cylic index (0,1,2 = x,y,z)..</summary>
/// <param name="a">new value</param>
/// <param name="index">index</param>
    [Description ("Set a single component identified by cylic index (0,1,2 = x,y,z).")]
    public void SetComponent ([Description ("new value")]double a, [Description ("index")]int index)
        {
        // Any integer index is reduced by Geometry.Cyclic2dAxis. Only a result of 0 selects x, and
        // every other result writes y, so out-of-range indices never throw.
        if (Geometry.Cyclic2dAxis (index) == 0)
          x = a;
        else
          y = a;
        }
/// <summary>
/// Get a single component identified by cylic index (0,1,2 = x,y,z).</summary>
/// <param name="index">Component index.  x,y are 0,1</param>
/// <returns>Referenced component value.</returns>
    [Description ("Get a component by index.   Out of range index is interpretted cylclically.")]
    public double GetComponent ([Description ("Component index.  x,y are 0,1")]int index)
        {
        // This uses the same cyclic reduction as SetComponent, so reading and writing agree for
        // every index, including negative or large ones.
        if (Geometry.Cyclic2dAxis (index) == 0)
            return x;
        else
            return y;
        }
/// <summary>
/// Indexer for x,y components .</summary>
/// <returns>Referenced component value.</returns>
/// <param name="i">Component index.</param>
    [System.Runtime.CompilerServices.IndexerName ("Component")]
    public double  this [[Description ("Component index.")]int i]
        {
        [Description ("Property reader for a component by index.")]
        get
            {
            // The indexer delegates to GetComponent and SetComponent so that the indexer and the
            // named methods share one index rule.
            return GetComponent(i);
            }

        [Description ("Property writer for a component by index.")]
        [param:Description ("New component value")]
        set
            {
            // The argument order of SetComponent is value first, then index, which is the reverse
            // of the indexer's order.
            SetComponent(value, i);
            }
        }
/// <summary>
/// Copy values from a specified DPoint2d. </summary>
/// <param name="Source">Point to copy.</param>
[Description ("Copy from a DPoint2d")]
public void Init
(
[Description ("Point to copy")]
ref DPoint2d Source
)
    {
    x  = Source.x;
    y  = Source.y;
    }

/// <summary>
/// Copy values from a specified DVector2d. </summary>
/// <param name="Source">Vector to copy.</param>
[Description ("Copy from a DVector2d")]
public void Init
(
[Description ("Vector to copy")]
ref DVector2d Source
)
    {
    x  = Source.x;
    y  = Source.y;
    }

/// <summary>
/// Copy xy from DPoint3d (z is not copied) </summary>
/// <param name="Source">Source DPoint3d.</param>
[Description ("Copy from a DPoint3d")]
public void Init
(
[Description ("Source DPoint3d")]
ref DPoint3d Source
)
    {
    x  = Source.x;
    y  = Source.y;
    }

/// <summary>
/// Copy xy from DVector3d (z is not copied) </summary>
/// <param name="Source">Source DVector3d.</param>
[Description ("Copy from a DVector3d")]
public void Init
(
[Description ("Source DVector3d")]
ref DVector3d Source
)
    {
    x  = Source.x;
    y  = Source.y;
    }

/// <summary>
/// Initialize from immediate x,y values at z=0..</summary>
/// <param name="ax">X coordinate.</param>
/// <param name="ay">Y coordinate.</param>
[Description ("Initialize from immediate x,y values at z=0.")]
    public void Init
        (
        [Description ("x coordinate")]double ax,
        [Description ("y coordinate")]double ay
        )
        {
        x = ax;
        y = ay;
        }
/// <summary>
/// Initialize from polar radius and angle.</summary>
/// <param name="R">Radius.</param>
/// <param name="Theta">Angle.</param>
[Description ("Initialize from polar radius and angle at z=0.")]
    public void InitPolar
        (
        [Description ("Radius")]double R,
        [Description ("Angle")]Angle Theta)
        {
        // The cosine goes to x and the sine goes to y, so angle 0 points along +x and the angle
        // increases counterclockwise. A negative R flips the point through the origin. Example: R
        // 2 at 90 degrees gives (0,2) up to rounding.
        x = Theta.Cos * R;
        y = Theta.Sin * R;
        }
/// <summary>
/// Inplace vector addition. </summary>
/// <param name="Vector">Vector.</param>
    [Description ("Inplace vector addition.")]
    public void AddInPlace ([Description ("Vector to add")]ref DVector3d Vector)
        {
        // Only x and y of the DVector3d are used, and its z is ignored.
        x      = Vector.x + x;
        y      = Vector.y + y;
        }
/// <summary>
/// Inplace vector subtraction. </summary>
/// <param name="Vector2">Vector to subtract.</param>
    [Description ("Inplace vector subtraction.")]
    public void SubtractInPlace ([Description ("Vector to subtract")]ref DVector3d Vector2)
        {
        // As with AddInPlace, the z of Vector2 is ignored.
        x      = x - Vector2.x;
        y      = y - Vector2.y;
        }
/// <summary>
/// Multiply the instance point/vector by a scalar. </summary>
/// <param name="scale">Scale factor.</param>
    [Description ("Inplace scaling")]
    public void ScaleInPlace ([Description ("scale factor")]double scale)
        {
        x      = x * scale;
        y      = y * scale;
        }
/// <summary>
/// Sum point and 3 scaled vectors.  Put result in the instance.</summary>
/// <param name="Origin">Point to be scaled and added.</param>
/// <param name="Vector1">First vector.</param>
/// <param name="scale1"> first scale factor.</param>
/// <param name="Vector2">Second vector to be scaled and added.</param>
/// <param name="scale2">Second scale factor.</param>
/// <param name="Vector3">Third vector to be scaled and added.</param>
/// <param name="scale3">Third scale factor</param>
    [Description ("Sum an origin and 3 scaled vectors.  Place result in instance.")]
    public void SumOf
        (
        [Description ("Origin of sum")]ref DPoint2d Origin,
        [Description ("First vector to be scaled and added.")]ref DVector3d Vector1,
        [Description ("First scale factor.")]double scale1,
        [Description ("Second vector to be scaled and added.")]ref DVector3d Vector2,
        [Description ("Second scale factor.")]double scale2,
        [Description ("Third vector to be scaled and added.")]ref DVector3d Vector3,
        [Description ("Third scale factor")]double scale3
        )
        {
        // Only x and y of each DVector3d contribute to the sum. Their z parts are dropped.
        x           = Vector1.x * scale1 + Vector2.x * scale2 + Vector3.x * scale3 + Origin.x;
        y           = Vector1.y * scale1 + Vector2.y * scale2 + Vector3.y * scale3 + Origin.y;
        }
/// <summary>
/// Sum an origin and 2 scaled vectors into the instance.</summary>
/// <param name="Origin">Point to be scaled and added.</param>
/// <param name="Vector1">First vector to be scaled and added.</param>
/// <param name="scale1">First scale factor.</param>
/// <param name="Vector2">Second vector to be scaled and added.</param>
/// <param name="scale2">Second scale factor.</param>
    [Description ("Sum an origin and 2 scaled vectors.  Place result in instance.")]
    public  void SumOf
        (
        [Description ("Origin of sum")]ref DPoint2d Origin,
        [Description ("First vector to be scaled and added.")]ref DVector3d Vector1,
        [Description ("First scale factor.")]double scale1,
        [Description ("Second vector to be scaled and added.")]ref DVector3d Vector2,
        [Description ("Second scale factor.")]double scale2
        )
        {
        x           = Vector1.x * scale1 + Vector2.x * scale2 + Origin.x;
        y           = Vector1.y * scale1 + Vector2.y * scale2 + Origin.y;
        }
/// <summary>
/// Sum an origin and scaled vector into the instance.</summary>
/// <param name="Origin">Point to be scaled and added.</param>
/// <param name="Vector">Vector to be scaled and added.</param>
/// <param name="scale">Scale factor.</param>
    [Description ("Sum an origin and scaled vector.  Place result in instance.")]
    public void SumOf
        (
        [Description ("Origin of sum")]ref DPoint2d Origin,
        [Description ("Vector to be scaled and added.")]ref DVector3d Vector,
        [Description ("Scale factor.")]double scale
        )
        {
        x           = Vector.x * scale + Origin.x;
        y           = Vector.y * scale + Origin.y;
        }
/// <summary>
/// Sum an origin and vector into the instance.</summary>
/// <param name="Origin">Point to be scaled and added.</param>
/// <param name="Vector">Vector to be added.</param>
    [Description ("Add an origin and vector.  Result overwrites the instance.")]
    public void SumOf
        (
        [Description ("Origin for sum")]ref DPoint2d Origin,
        [Description ("Vector to add")]ref DVector3d Vector
        )
        {
        x           = Origin.x + Vector.x;
        y           = Origin.y + Vector.y;
        }
/// <summary>
/// Sum of three scaled vectors put into the instance.</summary>
/// <param name="Vector1">First vector.</param>
/// <param name="scale1">scale factor for first vector.</param>
/// <param name="Vector2">Second vector.</param>
/// <param name="scale2">scale factor for second vector.</param>
/// <param name="Vector3">Third vector.</param>
/// <param name="scale3">scale factor for third vector.</param>
    [Description ("Replace contents by sum of scaled DPoint2d's")]
    public void SumOf
        (
        [Description ("First vector")]ref DPoint2d Vector1,
        [Description ("scale factor for first vector")]double scale1,
        [Description ("Second vector")]ref DPoint2d Vector2,
        [Description ("scale factor for second vector")]double scale2,
        [Description ("Third vector")]ref DPoint2d Vector3,
        [Description ("scale factor for third vector")]double scale3
        )
        {
        // There is no origin term. The scales are not required to sum to 1, so this is an affine
        // combination only when they do. Example: scales 0.5 and 0.5 give the midpoint.
        x           = Vector1.x * scale1 + Vector2.x * scale2 + Vector3.x * scale3;
        y           = Vector1.y * scale1 + Vector2.y * scale2 + Vector3.y * scale3;
        }
/// <summary>
/// Sum of two scaled vectors put into the instance.</summary>
/// <param name="Vector1">First vector.</param>
/// <param name="scale1">scale factor for first vector.</param>
/// <param name="Vector2">Second vector.</param>
/// <param name="scale2">scale factor for second vector.</param>
    [Description ("Replace contents by sum of scaled DPoint2d's")]
    public void SumOf
        (
        [Description ("First vector")]ref DPoint2d Vector1,
        [Description ("scale factor for first vector")]double scale1,
        [Description ("Second vector")]ref DPoint2d Vector2,
        [Description ("scale factor for second vector")]double scale2
        )
        {
        // Example: (2,0) with scale 0.5 and (0,4) with scale 0.5 gives (1,2).
        x           = Vector1.x * scale1 + Vector2.x * scale2;
        y           = Vector1.y * scale1 + Vector2.y * scale2;
        }
/// <summary>
/// Sum point and 3 scaled vectors.  Return as a static.</summary>
/// <param name="Origin">Point to be scaled and added.</param>
/// <param name="Vector1">First vector to be scaled and added.</param>
/// <param name="scale1">First scale factor.</param>
/// <param name="Vector2">Second vector to be scaled and added.</param>
/// <param name="scale2">Second scale factor.</param>
/// <param name="Vector3">Third vector to be scaled and added.</param>
/// <param name="scale3">Third scale factor</param>
/// <returns>Calculated point</returns>
    [Description ("Sum an origin and 2 scaled vectors.  Return result as static function value.")]
    public static DPoint2d FromSumOf
        (
        [Description ("Origin of sum")]ref DPoint2d Origin,
        [Description ("First vector to be scaled and added.")]ref DVector3d Vector1,
        [Description ("First scale factor.")]double scale1,
        [Description ("Second vector to be scaled and added.")]ref DVector3d Vector2,
        [Description ("Second scale factor.")]double scale2,
        [Description ("Third vector to be scaled and added.")]ref DVector3d Vector3,
        [Description ("Third scale factor")]double scale3
        )
        {
        // The result starts from the default all-zero struct, and both fields are then
        // overwritten.
        DPoint2d rVal = new DPoint2d ();
        rVal.x           = Vector1.x * scale1 + Vector2.x * scale2 + Vector3.x * scale3 + Origin.x;
        rVal.y           = Vector1.y * scale1 + Vector2.y * scale2 + Vector3.y * scale3 + Origin.y;
        return rVal;
        }
/// <summary>
/// Sum point and 2 scaled vectors.  Return as static</summary>
/// <param name="Origin">Point to be scaled and added.</param>
/// <param name="Vector1">First vector to be scaled and added.</param>
/// <param name="scale1">First scale factor.</param>
/// <param name="Vector2">Second vector to be scaled and added.</param>
/// <param name="scale2">Second scale factor.</param>
/// <returns>Calculated point</returns>
    [Description ("Sum an origin and 2 scaled vectors.  Return result as static function value.")]
    public static DPoint2d FromSumOf
        (
        [Description ("Origin of sum")]ref DPoint2d Origin,
        [Description ("First vector to be scaled and added.")]ref DVector3d Vector1,
        [Description ("First scale factor.")]double scale1,
        [Description ("Second vector to be scaled and added.")]ref DVector3d Vector2,
        [Description ("Second scale factor.")]double scale2
        )
        {
        DPoint2d rVal = new DPoint2d ();
        rVal.x           = Vector1.x * scale1 + Vector2.x * scale2 + Origin.x;
        rVal.y           = Vector1.y * scale1 + Vector2.y * scale2 + Origin.y;
        return rVal;
        }
/// <summary>
/// Compute sum of a scaled vector added to an origin point.</summary>
/// <param name="Origin">Point to be scaled and added.</param>
/// <param name="Vector">Vector to be scaled and added.</param>
/// <param name="scale">Scale factor.</param>
/// <returns>Calculated point</returns>
    [Description ("Sum an origin and scaled vector.  Return result as static function value.")]
    public static DPoint2d FromSumOf
        (
        [Description ("Origin of sum")]ref DPoint2d Origin,
        [Description ("Vector to be scaled and added.")]ref DVector3d Vector,
        [Description ("Scale factor.")]double scale
        )
        {
        DPoint2d rVal = new DPoint2d ();
        rVal.x           = Vector.x * scale + Origin.x;
        rVal.y           = Vector.y * scale + Origin.y;
        return rVal;
        }
/// <summary>
/// Compute a point by translating an origin by a vector.</summary>
/// <param name="Origin">Point to be scaled and added.</param>
/// <param name="Vector">Vector added to the origin.</param>
/// <returns>Calculated point</returns>
    [Description ("Add an origin and vector.  Sum returned as static function value.")]
    public static DPoint2d FromSumOf
        (
        [Description ("Origin for sum")]ref DPoint2d Origin,
        [Description ("Vector to add")]ref DVector3d Vector
        )
        {
        DPoint2d rVal = new DPoint2d ();
        rVal.x           = Origin.x + Vector.x;
        rVal.y           = Origin.y + Vector.y;
        return rVal;
        }
/// <summary>
/// Compute weighted sum of three DPoint2d.</summary>
/// <param name="Vector1">First vector.</param>
/// <param name="scale1">scale factor for first vector.</param>
/// <param name="Vector2">Second to be scaled and added.</param>
/// <param name="scale2">scale factor for second vector.</param>
/// <param name="Vector3">Third to be scaled and added.</param>
/// <param name="scale3">scale factor for third vector.</param>
/// <returns>Calculated point</returns>
    [Description ("Return sum of DPoint2d's by value.")]
    public static DPoint2d FromSumOf
        (
        [Description ("First vector")]ref DPoint2d Vector1,
        [Description ("scale factor for first vector")]double scale1,
        [Description ("Second vector")]ref DPoint2d Vector2,
        [Description ("scale factor for second vector")]double scale2,
        [Description ("Third vector")]ref DPoint2d Vector3,
        [Description ("scale factor for third vector")]double scale3
        )
        {
        DPoint2d rVal = new DPoint2d ();
        rVal.x           = Vector1.x * scale1 + Vector2.x * scale2 + Vector3.x * scale3;
        rVal.y           = Vector1.y * scale1 + Vector2.y * scale2 + Vector3.y * scale3;
        return rVal;
        }
/// <summary>
/// Compute weighted sum of two DPoint2d.</summary>
/// <param name="Vector1">First vector.</param>
/// <param name="scale1">scale factor for first vector.</param>
/// <param name="Vector2">Second vector.</param>
/// <param name="scale2">scale factor for second vector.</param>
/// <returns>Calculated point</returns>
    [Description ("Return a sum of scaled DPoint2d's by value")]
    public static DPoint2d FromSumOf
        (
        [Description ("First vector")]ref DPoint2d Vector1,
        [Description ("scale factor for first vector")]double scale1,
        [Description ("Second vector")]ref DPoint2d Vector2,
        [Description ("scale factor for second vector")]double scale2
        )
        {
        DPoint2d rVal = new DPoint2d ();
        rVal.x           = Vector1.x * scale1 + Vector2.x * scale2;
        rVal.y           = Vector1.y * scale1 + Vector2.y * scale2;
        return rVal;
        }
/// <summary>
/// Return the largest absolute value of the x,y parts. </summary>
/// <param name="index">Index of largest absolute value</param>
/// <returns>Largest absolute vakue</returns>
    [Description ("Return the largest absolute value from the x,y,z parts.")]
    public double MaxAbs( [Description ("Index of largest absolute value")]out int index)
        {
        // Ties go to x, because y wins only when it is strictly larger. For example, (3,-3)
        // returns 3 with index 0.
        index = 0;
        double xAbs       = Math.Abs (x);
        // A NaN in y never compares greater than xAbs, so x is kept.
        if (Math.Abs (y) > xAbs) { xAbs = Math.Abs(y); index = 1; }
        return xAbs;
        }
/// <summary>
/// Return the largest absolute (per axis) value of the x,y parts.  </summary>
/// <returns>The maximum absolute value.</returns>
    [Description ("Return the largest absolute value from the x,y,z parts.")]
    public double MaxAbs()
        {
        // This is the same tie rule as the overload with an index, but without reporting which
        // axis won.
        double xAbs       = Math.Abs (x);
        if (Math.Abs (y) > xAbs) { xAbs = Math.Abs(y);}
        return xAbs;
        }
/// <summary>
/// Return the largest absolute value of the difference between this point and another point.</summary>
/// <param name="Target">target of difference calculation</param>
/// <returns>maximum absolute value</returns>
[Description ("return the largest absolute value of x,y,z difference between this and another DPoint2d.")]
public double MaxAbsDiff
(
[Description ("Target for difference calculation")]
ref DPoint2d Target
)
    {
    // The running maximum starts at 0.0 because absolute differences are never negative, so
    // identical points return 0. Example: this (1,5) and Target (4,3) give differences 3 and 2, so
    // the result is 3.
    double d    = 0.0;
    Geometry.UpdateMax (ref d, Math.Abs (Target.x - x));
    Geometry.UpdateMax (ref d, Math.Abs (Target.y - y));
    return d;
    }
/// <summary>
///  Test if the distance between this point and rthe target point is zero, within a tolerance    applied to all axes.</summary>
/// <param name="Target">Second point</param>
/// <param name="tolerance">tolerance for testing x,y,z difference.</param>
/// <returns>True if all axes are within tolerance.</returns>
    [Description ("Test if all x,y,z parts are within a tolerance.")]
    public bool IsEqual
        (
        [Description ("DPoint2d to compare")]ref DPoint2d Target,
        [Description ("per-axis tolerance")]double tolerance
        )
        {
        // The tolerance is applied per axis, not to the Euclidean distance. Points that differ by
        // (tol, tol) are equal here even though they lie sqrt(2)*tol apart. A negative tolerance
        // always returns false.
        return Math.Abs (this.x - Target.x)  <= tolerance
            && Math.Abs (this.y - Target.y)  <= tolerance;
        }
/// <summary>
/// Test if the distance between this DPoint2d and a second DPoint2d is zero.</summary>
/// <param name="Vector2"> Second DPoint2d</param>
/// <returns>True if each of the components is exactly equal.</returns>
    [Description ("Exact floating point equality test.")]
    public bool IsEqual
        (
        [Description ("DPoint2d to compare")]ref DPoint2d Vector2
        )
        {
        // This is an exact comparison with no tolerance. NaN components are never equal, and 0.0
        // equals -0.0.
        return     x == Vector2.x
            &&     y == Vector2.y;
        }

/// <summary>
/// Compute the (non negative) distance between this DPoint2d and a target DPoint2d.</summary>
/// <param name="Target">DPoint2d</param>
/// <returns>2D distance</returns>
    [Description ("Distance to a target DPoint2d")]
    public double Distance (
        [Description ("Target")]
        ref DPoint2d Target)
        {
        // The difference is taken as Target minus this. The sign does not affect the distance, but
        // the same convention is used in DistanceSquared. Example: (1,1) to (4,5) gives 5.
        double dx = Target.x - this.x;
        double dy = Target.y - this.y;
        return Math.Sqrt(dx * dx + dy * dy);
        }
/// <summary>
/// Compute the equavalent of a squared distance to a target DPoint2d.</summary>
/// <param name="Target">DPoint2d</param>
/// <returns>Squared 2D distance</returns>
    [Description ("Squared distance to a target DPoint2d")]
    public double DistanceSquared (
        [Description ("Target")]
        ref DPoint2d Target)
        {
        double dx = Target.x - this.x;
        double dy = Target.y - this.y;
        // No square root is taken, so this is the cheaper choice for comparing distances. The
        // ordering is the same as for Distance.
        return dx * dx + dy * dy;
        }
/// <summary>
/// Compute distance between two points in the xy plane.</summary>
/// <param name="Target">Target DPoint2d.</param>
/// <returns>Double precision distance.</returns>
    [Description ("Distance to a DPoint2d target point, using only xy parts")]
    public double DistanceXY
        (
        [Description ("Target")]
        ref DPoint2d Target
        )
        {
        // This is identical to Distance for 2D points.
        double dx = Target.x - this.x;
        double dy = Target.y - this.y;
        return Math.Sqrt(dx * dx + dy * dy);
        }

/// <summary>
/// Compute a DPoint2d at a fractional position between the first and second.  Where the fractional     position is [0,1], with 0 as vector0 and 1 as vector 1.  </summary>
/// <param name="Vector0">Start DPoint2d.</param>
/// <param name="xFraction">Fraction for x axis</param>
/// <param name="yFraction">Fraction for y axis</param>
/// <param name="zFraction">Fraction for z axis</param>
/// <param name="Vector1"> End DPoint2d.</param>
    [Description ("Compute a DPoint2d at fractional position between two DPoint2d, using separate fractions for each axis.  Replaces contents of the instance object.")]
    public void Interpolate
        (
        [Description ("DPoint2d at fraction 0")]ref DPoint2d Vector0,
        [Description ("x direction fraction")]double xFraction,
        [Description ("y direction fraction")]double yFraction,
        [Description ("z direction fraction")]double zFraction,
        [Description ("DPoint2d at fraction 1")]ref DPoint2d Vector1
        )
        {
        // Each axis uses its own fraction, so the result lies on the segment only when xFraction
        // equals yFraction. zFraction is accepted but never read, because a DPoint2d has no z.
        x = (Vector1.x - Vector0.x) * xFraction + Vector0.x;
        y = (Vector1.y - Vector0.y) * yFraction + Vector0.y;
        }
/// <summary>
/// Compute a DPoint2d at a fractional position between the first and second.  Where the fractional     position is [0,1], with 0 as vector0 and 1 as vector 1.  </summary>
/// <param name="Vector0">Start DPoint2d.</param>
/// <param name="fractionParameter">Fractional position.  0 is start, 1 is end</param>
/// <param name="Vector1"> End DPoint2d.</param>
    [Description ("Compute a DPoint2d at fractional position between two DPoint2d.  Replaces contents of the instance object.")]
    public void Interpolate
        (
        [Description ("Start DPoint2d.")]ref DPoint2d Vector0,
        [Description ("Fractional position.  0 is start, 1 is end")]double fractionParameter,
        [Description ("End DPoint2d.")]ref DPoint2d Vector1
        )
        {
        // Fraction 0 yields Vector0 and fraction 1 yields Vector1. Other values, including
        // negatives and values above 1, extrapolate linearly without clamping. Example: (0,0) to
        // (10,20) at 0.5 gives (5,10).
        x = (Vector1.x - Vector0.x) * fractionParameter + Vector0.x;
        y = (Vector1.y - Vector0.y) * fractionParameter + Vector0.y;
        }
/// <summary>
/// Compute a DPoint2d at a fractional position between the first and second.  Where the fractional     position is [0,1], with 0 as vector0 and 1 as vector 1.  </summary>
/// <param name="Vector0">Start DPoint2d.</param>
/// <param name="fractionParameter">Fractional position.  0 is start, 1 is end</param>
/// <param name="Vector1"> End DPoint2d.</param>
/// <returns>Interpolated vector.</returns>
    [Description ("Compute a DPoint2d at fractional position between two DPoint2d.  Returns result as static method value.")]
    public static DPoint2d FromInterpolate
        (
        [Description ("Start DPoint2d.")]ref DPoint2d Vector0,
        [Description ("Fractional position.  0 is start, 1 is end")]double fractionParameter,
        [Description ("End DPoint2d.")]ref DPoint2d Vector1
        )
        {
        DPoint2d rVal = new DPoint2d ();
        // This uses the same start-plus-scaled-difference form as the instance Interpolate, so
        // both give identical results for identical inputs.
        rVal.x = (Vector1.x - Vector0.x) * fractionParameter + Vector0.x;
        rVal.y = (Vector1.y - Vector0.y) * fractionParameter + Vector0.y;
        return rVal;
        }
/// <summary>
/// Compute the dot product of the vector from this point to a point1 with the vector from this point to point2.</summary>
/// <param name="Target1">Target point for first vector</param>
/// <param name="Target2">Target point for second vector</param>
/// <returns>Dot product</returns>
    [Description ("Return dot products of vectors from the instance to target points.")]
    public double DotProductToPoints
        (
        [Description ("Target point for first vector")]ref DPoint2d Target1,
        [Description ("Target point for second vector")]ref DPoint2d Target2
        )
        {
        // The result is the dot product of (Target1 - this) and (Target2 - this). It is zero when
        // the angle at this point is a right angle and negative when the angle is obtuse. Example:
        // this (0,0), Target1 (1,0), Target2 (0,1) gives 0.
        return   (Target1.y - y) * (Target2.y - y)
               + (Target1.x - x) * (Target2.x - x);
        }


/// <summary>
/// Form vectors from the origin (param) to this point and the two destination points.  Project    each vector into the plane perpendicular to the first.  Return true if the projected     vector to this point is within the smaller sector between the other two projected     vectors.</summary>
/// <param name="Origin">Origin for the vectors</param>
/// <param name="Target1">Target point for first vector.</param>
/// <param name="Target2">Target point for second vector.</param>
/// <returns>True if the vector to the instance is within the smaller sector, false otherwise.</returns>
    [Description ("Form vectors from the origin parameter to the instance point and the two boundary vectors.    Also form a vector from that origin to the instance point, and project it into the plane of the     other two vectors.    Test if the test vector is within the smaller angle between the other two vectors.")]
    public bool IsPointInSmallerSector
        (
        [Description ("Origin for vectors")]ref DPoint2d Origin,
        [Description ("Target point for first vector.")]ref DPoint2d Target1,
        [Description ("Target point for second vector.")]ref DPoint2d Target2
        )
        {
        // All three difference vectors are measured from Origin, so only directions relative to
        // Origin matter and the absolute position of the points does not. The result depends
        // entirely on DVector2d.IsVectorInSmallerSector.
        DVector2d V0 = DVector2d.Zero;
        DVector2d V1 = DVector2d.Zero;
        DVector2d V2 = DVector2d.Zero;
        V1.DifferenceOf (ref Target1, ref Origin);
        V2.DifferenceOf (ref Target2, ref Origin);
        // Here `ref this` passes the instance itself as the tip of the test vector. V0 is
        // therefore the vector from Origin to this point.
        V0.DifferenceOf (ref this, ref Origin);
        return V0.IsVectorInSmallerSector(ref V1, ref V2);
        }
/// <summary>
/// Form vectors from the origin (param) to this point and the two destination points.  Project    all three vectors into the plane perpendicular to the up vector.  Return true if the     vector to this point is within the ccw sweep from the first vector to the second,     with the up vector pointing to the eye.</summary>
/// <param name="Origin">Origin point.</param>
/// <param name="Target0">Target point for first vector.</param>
/// <param name="Target1">Target point for second vector.s</param>
/// <returns>True if the projected vector to this instance is within the projected smaller sector     between the projected vectors to the primary/secondary point.</returns>
    [Description ("Form vectors from the origin parameter to the instance point and the two boundary vectors.    Also form a vector from that origin to the instance point.    Project all three vectors into the plane perpendicular to the up vector.    Test if the vector to the instance is within a CCW sweep from the first vector to the second,          with the up vector pointing to the eye.")]
    public bool IsPointInCCWSector
        (
        [Description ("Origin point")]ref DPoint2d Origin,
        [Description ("Target point for first vector")]ref DPoint2d Target0,
        [Description ("Target point for second vector")]ref DPoint2d Target1
        )
        {
        // The sector starts at the direction to Target0 and ends at the direction to Target1.
        // Swapping Target0 and Target1 selects the complementary sweep, not the same one.
        DVector2d V0 = DVector2d.Zero;
        DVector2d V1 = DVector2d.Zero;
        DVector2d V2 = DVector2d.Zero;
        V1.DifferenceOf(ref Target0, ref Origin);
        V2.DifferenceOf(ref Target1, ref Origin);
        V0.DifferenceOf(ref this, ref Origin);
        // The counterclockwise test is delegated to DVector2d.IsVectorInCCWSector, with V1 as the
        // start direction and V2 as the end direction.
        return V0.IsVectorInCCWSector (ref V1, ref V2);
        }
    }   // End of DPoint2d structure
}
