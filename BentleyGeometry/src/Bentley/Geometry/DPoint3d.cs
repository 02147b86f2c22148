using System;
using System.ComponentModel;

namespace Bentley.Geometry
{
// **********************************************************************************
/// <summary>
///  A DPoint3d is a structure with members that are double precision coordinates in 3d space.
/// Most of the methods are named static methods, as in DPoint2d.</summary>
[Serializable]
public struct DPoint3d
{
    /// <summary> x coordinate </summary>
    public double x;
    /// <summary> y coordinate</summary>
    public double y;
    /// <summary> z coordinate</summary>
    public double z;

/// <summary>
/// Read-only constant for DPoint3d (0,0,0) </summary>
[Description ("Read-only constant for DPoint3d (0,0,0)")]
public static readonly DPoint3d Zero = new DPoint3d (0.0, 0.0, 0.0);

/// <summary>
/// Constructor from immediate x,y components, with z zero.</summary>
/// <param name="ax">X part.</param>
/// <param name="ay">Y part.</param>
    [Description ("Constructor from immediate x,y, with z zero")]
    public DPoint3d ([Description ("x part")]  double ax, [Description ("y part")]  double ay)
        {
        x  = ax;
        y  = ay;
        z  = 0.0;
        }
/// <summary>
/// Constructor from immediate x,y,z components.</summary>
/// <param name="ax">X part.</param>
/// <param name="ay">Y part.</param>
/// <param name="az">Z part.</param>
    [Description ("Constructor from immediate x,y,z")]
    public DPoint3d ([Description ("x part")]  double ax, [Description ("y part")]  double ay, [Description ("z part")]  double az)
        {
        x  = ax;
        y  = ay;
        z  = az;
        }
/// <summary>
/// Sum an origin and 2 scaled vectors into the instance.</summary>
/// <param name="Origin">Point to be added.</param>
/// <param name="Vector1">First vector to be scaled and added.</param>
/// <param name="scale1">First scale factor.</param>
/// <param name="Vector2">Second vector to be scaled and added.</param>
/// <param name="scale2">Second scale factor.</param>
    [Description ("Sum an origin and 2 scaled vectors.  Place result in instance.")]
    public void SumOf
        (
        [Description ("Origin of sum")]ref DPoint3d Origin,
        [Description ("First vector to be scaled and added.")]ref DVector3d Vector1,
        [Description ("First scale factor.")]double scale1,
        [Description ("Second vector to be scaled and added.")]ref DVector3d Vector2,
        [Description ("Second scale factor.")]double scale2
        )
        {
        this = FromSumOf (ref Origin, ref Vector1, scale1, ref Vector2, scale2);
        }
/// <summary>
/// Sum an origin and scaled vector into the instance.</summary>
/// <param name="Origin">Point to be added.</param>
/// <param name="Vector">Vector to be scaled and added.</param>
/// <param name="scale">Scale factor.</param>
    [Description ("Sum an origin and scaled vector.  Place result in instance.")]
    public void SumOf
        (
        [Description ("Origin of sum")]ref DPoint3d Origin,
        [Description ("Vector to be scaled and added.")]ref DVector3d Vector,
        [Description ("Scale factor.")]double scale
        )
        {
        this = FromSumOf (ref Origin, ref Vector, scale);
        }
/// <summary>
/// Sum point and 2 scaled vectors.  Return as static</summary>
/// <param name="Origin">Point to be added.</param>
/// <param name="Vector1">First vector to be scaled and added.</param>
/// <param name="scale1">First scale factor.</param>
/// <param name="Vector2">Second vector to be scaled and added.</param>
/// <param name="scale2">Second scale factor.</param>
/// <returns>Calculated point</returns>
    [Description ("Sum an origin and 2 scaled vectors.  Return result as static function value.")]
    public static DPoint3d FromSumOf
        (
        [Description ("Origin of sum")]ref DPoint3d Origin,
        [Description ("First vector to be scaled and added.")]ref DVector3d Vector1,
        [Description ("First scale factor.")]double scale1,
        [Description ("Second vector to be scaled and added.")]ref DVector3d Vector2,
        [Description ("Second scale factor.")]double scale2
        )
        {
        DPoint3d rVal = new DPoint3d ();
        rVal.x           = Vector1.x * scale1 + Vector2.x * scale2 + Origin.x;
        rVal.y           = Vector1.y * scale1 + Vector2.y * scale2 + Origin.y;
        rVal.z           = Vector1.z * scale1 + Vector2.z * scale2 + Origin.z;
        return rVal;
        }
/// <summary>
/// Compute sum of a scaled vector added to an origin point.</summary>
/// <param name="Origin">Point to be added.</param>
/// <param name="Vector">Vector to be scaled and added.</param>
/// <param name="scale">Scale factor.</param>
/// <returns>Calculated point</returns>
    [Description ("Sum an origin and scaled vector.  Return result as static function value.")]
    public static DPoint3d FromSumOf
        (
        [Description ("Origin of sum")]ref DPoint3d Origin,
        [Description ("Vector to be scaled and added.")]ref DVector3d Vector,
        [Description ("Scale factor.")]double scale
        )
        {
        DPoint3d rVal = new DPoint3d ();
        rVal.x           = Vector.x * scale + Origin.x;
        rVal.y           = Vector.y * scale + Origin.y;
        rVal.z           = Vector.z * scale + Origin.z;
        return rVal;
        }
/// <summary>
/// Compute weighted sum of three DPoint3d.</summary>
/// <param name="Point1">First point.</param>
/// <param name="scale1">scale factor for first point.</param>
/// <param name="Point2">Second point.</param>
/// <param name="scale2">scale factor for second point.</param>
/// <param name="Point3">Third point.</param>
/// <param name="scale3">scale factor for third point.</param>
/// <returns>Calculated point</returns>
    [Description ("Return sum of scaled DPoint3d's by value.")]
    public static DPoint3d FromSumOf
        (
        [Description ("First point")]ref DPoint3d Point1,
        [Description ("scale factor for first point")]double scale1,
        [Description ("Second point")]ref DPoint3d Point2,
        [Description ("scale factor for second point")]double scale2,
        [Description ("Third point")]ref DPoint3d Point3,
        [Description ("scale factor for third point")]double scale3
        )
        {
        // The scales are not required to sum to 1, so this is an affine combination only when
        // they do.
        DPoint3d rVal = new DPoint3d ();
        rVal.x           = Point1.x * scale1 + Point2.x * scale2 + Point3.x * scale3;
        rVal.y           = Point1.y * scale1 + Point2.y * scale2 + Point3.y * scale3;
        rVal.z           = Point1.z * scale1 + Point2.z * scale2 + Point3.z * scale3;
        return rVal;
        }
/// <summary>
/// Replace the instance by the product of a transform and a point, translation included.</summary>
/// <param name="Transform">Transform part of product.</param>
/// <param name="Point">Point part of product.</param>
    [Description ("Replace the instance point by the product of the Transform and Point, translation included.")]
    public void ProductOf
        (
        [Description ("Transform part of product.")]ref DTransform3d Transform,
        [Description ("Point part of product.")]ref DPoint3d Point
        )
        {
        this = Point;
        ProductOf (ref Transform, x, y, z);
        }
/// <summary>
/// Replace the instance by the product of a transform and a point given as components, translation included.</summary>
/// <param name="Transform">Transform part of product.</param>
/// <param name="Ax">x part of point</param>
/// <param name="Ay">y part of point</param>
/// <param name="Az">z part of point</param>
    [Description ("Replace the instance point by the product of the Transform and a point given as components, translation included.")]
    public void ProductOf
        (
        [Description ("Transform part of product.")]ref DTransform3d Transform,
        [Description ("x part of point")]double Ax,
        [Description ("y part of point")]double Ay,
        [Description ("z part of point")]double Az
        )
        {
        x = Transform.coffxx * Ax + Transform.coffxy * Ay + Transform.coffxz * Az + Transform.coffxw;
        y = Transform.coffyx * Ax + Transform.coffyy * Ay + Transform.coffyz * Az + Transform.coffyw;
        z = Transform.coffzx * Ax + Transform.coffzy * Ay + Transform.coffzz * Az + Transform.coffzw;
        }
/// <summary>
/// Return the largest absolute value of the x,y,z parts.  </summary>
/// <returns>The maximum absolute value.</returns>
    [Description ("Return the largest absolute value from the x,y,z parts.")]
    public double MaxAbs()
        {
        double d    = Math.Abs (x);
        Geometry.UpdateMax (ref d, Math.Abs (y));
        Geometry.UpdateMax (ref d, Math.Abs (z));
        return d;
        }
/// <summary>
/// Return the largest absolute value of the difference between this point and another point.</summary>
/// <param name="Target">target of difference calculation</param>
/// <returns>maximum absolute value</returns>
[Description ("return the largest absolute value of x,y,z difference between this and another DPoint3d.")]
public double MaxAbsDiff
(
[Description ("Target for difference calculation")]
ref DPoint3d Target
)
    {
    double d    = 0.0;
    Geometry.UpdateMax (ref d, Math.Abs (Target.x - x));
    Geometry.UpdateMax (ref d, Math.Abs (Target.y - y));
    Geometry.UpdateMax (ref d, Math.Abs (Target.z - z));
    return d;
    }
/// <summary>
/// Compute the (non negative) distance between this DPoint3d and a target DPoint3d.</summary>
/// <param name="Target">DPoint3d</param>
/// <returns>3D distance</returns>
    [Description ("Distance to a target DPoint3d")]
    public double Distance (
        [Description ("Target")]
        ref DPoint3d Target)
        {
        double dx = Target.x - this.x;
        double dy = Target.y - this.y;
        double dz = Target.z - this.z;
        return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }
/// <summary>
/// Compute distance between two points in the xy plane.</summary>
/// <param name="Target">Target DPoint3d.</param>
/// <returns>Double precision distance.</returns>
    [Description ("Distance to a DPoint3d target point, using only xy parts")]
    public double DistanceXY
        (
        [Description ("Target")]
        ref DPoint3d Target
        )
        {
        double dx = Target.x - this.x;
        double dy = Target.y - this.y;
        return Math.Sqrt(dx * dx + dy * dy);
        }
/// <summary>
/// Compute a DPoint3d at a fractional position between the first and second.  Where the fractional     position is [0,1], with 0 as point0 and 1 as point1.  </summary>
/// <param name="Point0">Start DPoint3d.</param>
/// <param name="fractionParameter">Fractional position.  0 is start, 1 is end</param>
/// <param name="Point1"> End DPoint3d.</param>
    [Description ("Compute a DPoint3d at fractional position between two DPoint3d.  Replaces contents of the instance object.")]
    public void Interpolate
        (
        [Description ("Start DPoint3d.")]ref DPoint3d Point0,
        [Description ("Fractional position.  0 is start, 1 is end")]double fractionParameter,
        [Description ("End DPoint3d.")]ref DPoint3d Point1
        )
        {
        this = FromInterpolate (ref Point0, fractionParameter, ref Point1);
        }
/// <summary>
/// Compute a DPoint3d at a fractional position between the first and second.  Where the fractional     position is [0,1], with 0 as point0 and 1 as point1.  </summary>
/// <param name="Point0">Start DPoint3d.</param>
/// <param name="fractionParameter">Fractional position.  0 is start, 1 is end</param>
/// <param name="Point1"> End DPoint3d.</param>
/// <returns>Interpolated point.</returns>
    [Description ("Compute a DPoint3d at fractional position between two DPoint3d.  Returns result as static method value.")]
    public static DPoint3d FromInterpolate
        (
        [Description ("Start DPoint3d.")]ref DPoint3d Point0,
        [Description ("Fractional position.  0 is start, 1 is end")]double fractionParameter,
        [Description ("End DPoint3d.")]ref DPoint3d Point1
        )
        {
        DPoint3d rVal = new DPoint3d ();
        rVal.x = (Point1.x - Point0.x) * fractionParameter + Point0.x;
        rVal.y = (Point1.y - Point0.y) * fractionParameter + Point0.y;
        rVal.z = (Point1.z - Point0.z) * fractionParameter + Point0.z;
        return rVal;
        }
    }   // End of DPoint3d structure
}
