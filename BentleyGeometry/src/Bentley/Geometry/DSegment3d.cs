namespace Bentley.Geometry
{
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

/// <summary>
///     C# class for a 3d segment from a start point to an end point.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Sequential)]
public struct DSegment3d
    {
    /// <summary>
    /// The start point comes before the end point; this order is the sequential layout used when
    /// the struct is marshalled.
    /// </summary>
    DPoint3d xyz0;
    DPoint3d xyz1;
    /// <summary>
    ///     Property read for segment start point.
    /// </summary>
    public DPoint3d StartPoint
        {
        [Description("Property read for segment start point.")]
        get { return  xyz0;}
        [Description("Property read for segment start point.")]
        [param: Description ("Start Point")]
        set { xyz0 = value;}
        }
    /// <summary>
    ///     Property read for segment end point.
    /// </summary>
    public DPoint3d EndPoint
        {
        [Description("Property read for segment end point.")]
        get { return xyz1;}
        [Description("Property read for segment end point.")]
        [param: Description ("Start Point")]
        set { xyz1 = value;}
        }
    /// <summary>
    ///     Property read for segment length.
    /// </summary>
    public double Length
        {
        [Description("Property read for segment length.")]
        get 
            {
            return xyz0.Distance (ref xyz1);
            }
        }
    /// <summary>
    ///     Property read for length of xy projection of segment.
    /// </summary>
    public double LengthXY
        {
        [Description("Property read for length of xy projection of segment.")]
        get 
            {
            return xyz0.DistanceXY (ref xyz1);
            }
        }
    /// <summary>
    ///     Property read for vector from start to end.
    /// </summary>
    public DVector3d Extent
        {
        [Description("Property read for vector from start to end.")]
        get 
            {
            return new DVector3d(ref xyz0, ref xyz1);
            }
        }
    /// <summary>
    ///     Property read for unit vector from start towards end.
    /// </summary>
    public DVector3d UnitTangent
        {
        [Description("Property read for unit vector from start towards end.")]
        get 
            {
            DVector3d tangent = new DVector3d(ref xyz0, ref xyz1);
            // A zero-length segment yields whatever NormalizeInPlace leaves for a zero vector.
            tangent.NormalizeInPlace();
            return tangent;
            }
        }
    /// <summary>
    ///     Constructor from xy coordinates of start and end points, both to have z=0
    /// </summary>
    /// <param name="ax">Start point x</param>
    /// <param name="ay">Start point y</param>
    /// <param name="bx">End point x</param>
    /// <param name="by">End point y</param>
    [Description ("Constructor from xy coordinates of start and end points, both to have z=0")]
    public DSegment3d ([Description ("Start point x")]double ax, [Description ("Start point y")]double ay, [Description ("End point x")]double bx, [Description ("End point y")]double by)
        {
        // The two-argument DPoint3d constructor is used so that both endpoints lie at z = 0.
        xyz0 = new DPoint3d(ax, ay);
        xyz1 = new DPoint3d(bx, by);
        }
    /// <summary>
    ///     Consructor from start and end point coordinates.
    /// </summary>
    /// <param name="ax">Start point x</param>
    /// <param name="ay">Start point y</param>
    /// <param name="az">Start point z</param>
    /// <param name="bx">End point x</param>
    /// <param name="by">End point y</param>
    /// <param name="bz">End point z</param>
    [Description ("Consructor from start and end point coordinates.")]
    public DSegment3d ([Description ("Start point x")]double ax, [Description ("Start point y")]double ay, [Description ("Start point z")]double az, [Description ("End point x")]double bx, [Description ("End point y")]double by, [Description ("End point z")]double bz)
        {
        xyz0 = new DPoint3d(ax, ay, az);
        xyz1 = new DPoint3d(bx, by, bz);
        }
    /// <summary>
    ///     Constructor from start and end points.
    /// </summary>
    /// <param name="start">Start point</param>
    /// <param name="end">End point</param>
    [Description ("Constructor from start and end points.")]
    public DSegment3d ([Description ("Start point")]ref DPoint3d start, [Description ("End point")]ref DPoint3d end)
        {
        xyz0 = start;
        xyz1 = end;
        }
    /// <summary>
    ///     Return point and two derivative at fractional position
    /// </summary>
    /// <param name="fraction">Fractional coordinate.</param>
    /// <param name="Derivative1">Computed first derivative.</param>
    /// <param name="Derivative2">Computed second derivative.</param>
    [Description ("Return point and two derivative at fractional position")]
    public DPoint3d PointAtFraction ([Description ("Fractional coordinate.")]double fraction, [Description ("Computed first derivative.")]out DVector3d Derivative1, [Description ("Computed second derivative.")]out DVector3d Derivative2)
        {
        Derivative1 = new DVector3d(ref xyz0, ref xyz1);
        // A line segment has constant velocity, so the second derivative is always zero.
        Derivative2 = DVector3d.Zero;
        // The first derivative is the full start-to-end vector, not a unit tangent, so fraction
        // 0.5 on a segment from (0,0,0) to (4,0,0) returns (2,0,0) with derivative (4,0,0).
        return DPoint3d.FromSumOf (ref xyz0, ref Derivative1, fraction);
        }
    /// <summary>
    ///     Return point and derivative at fractional position
    /// </summary>
    /// <param name="fraction">Fractional coordinate.</param>
    /// <param name="Derivative1">First derivative vector.</param>
    [Description ("Return point and derivative at fractional position")]
    public DPoint3d PointAtFraction ([Description ("Fractional coordinate.")]double fraction, [Description ("First derivative vector.")]out DVector3d Derivative1)
        {
        Derivative1 = new DVector3d(ref xyz0, ref xyz1);
        return DPoint3d.FromSumOf (ref xyz0, ref Derivative1, fraction);
        }
    /// <summary>
    ///     Return a point at fractional coordiante.
    /// </summary>
    /// <param name="fraction">Fractional coordinate.</param>
    [Description ("Return a point at fractional coordiante.")]
    public DPoint3d PointAtFraction ([Description ("Fractional coordinate.")]double fraction)
        {
        return DPoint3d.FromInterpolate (ref xyz0, fraction, ref xyz1);
        }
    /// <summary>
    ///     Return fractional coordinate where a point projects to the segment.
    /// </summary>
    /// <param name="SpacePoint">Point to project</param>
    [Description ("Return fractional coordinate where a point projects to the segment.")]
    public double FractionAtPoint ([Description ("Point to project")]ref DPoint3d SpacePoint)
        {
        double fraction;
        DVector3d tangent = new DVector3d(ref xyz0, ref xyz1);
        // The fraction is the projection of start→point onto start→end divided by the squared
        // length. For the segment (0,0,0)-(2,0,0) and the point (3,5,0) that is 6/4 = 1.5. The
        // result is unbounded, and it is 0 for a zero-length segment.
        DVector3d fromStart = new DVector3d(ref xyz0, ref SpacePoint);
        Geometry.SafeDivide (out fraction, tangent.DotProduct (ref fromStart), tangent.DotProduct (ref tangent), 0.0);
        return fraction;
        }
    /// <summary>
    ///     Compute the closest point to a space point, optionally considering only the bounded segment
    /// </summary>
    /// <param name="SpacePoint">Point to project</param>
    /// <param name="bounded">true to consider only the bounded segment.</param>
    /// <param name="fraction">Computed fraction.</param>
    /// <param name="ClosePoint">Computed point.</param>
    [Description ("Compute the closest point to a space point, optionally considering only the bounded segment")]
    public void ClosestFractionAndPoint ([Description ("Point to project")]ref DPoint3d SpacePoint, [Description ("true to consider only the bounded segment.")][MarshalAs (UnmanagedType.U1)]bool bounded, [Description ("Computed fraction.")]out double fraction, [Description ("Computed point.")]out DPoint3d ClosePoint)
        {
        DVector3d tangent = new DVector3d(ref xyz0, ref xyz1);
        DVector3d fromStart = new DVector3d(ref xyz0, ref SpacePoint);
        Geometry.SafeDivide (out fraction, tangent.DotProduct (ref fromStart), tangent.DotProduct (ref tangent), 0.0);
        // Clamping happens after the division, so for a bounded query the closest point is the
        // nearer endpoint whenever the projection falls outside [0,1].
        if (bounded)
            {
            if (fraction > 1.0)
                fraction = 1.0;
            else if (fraction < 0.0)
                fraction = 0.0;
            }
        ClosePoint = DPoint3d.FromSumOf (ref xyz0, ref tangent, fraction);
        }
    /// <summary>
    ///     Compute the closest point to a space point, using only xy parts, and optionally considering only the bounded segment
    /// </summary>
    /// <param name="SpacePoint">Point to project</param>
    /// <param name="bounded">true to consider only the bounded segment.</param>
    /// <param name="fraction">Computed fraction.</param>
    /// <param name="ClosePoint">Computed point.</param>
    [Description ("Compute the closest point to a space point, using only xy parts, and optionally considering only the bounded segment")]
    public void ClosestFractionAndPointXY ([Description ("Point to project")]ref DPoint3d SpacePoint, [Description ("true to consider only the bounded segment.")][MarshalAs (UnmanagedType.U1)]bool bounded, [Description ("Computed fraction.")]out double fraction, [Description ("Computed point.")]out DPoint3d ClosePoint)
        {
        DVector3d tangent = new DVector3d(ref xyz0, ref xyz1);
        DVector3d fromStart = new DVector3d(ref xyz0, ref SpacePoint);
        // Only x and y enter the dot products, but the returned point is interpolated in 3D, so
        // its z follows the segment.
        Geometry.SafeDivide (out fraction, tangent.DotProductXY (ref fromStart), tangent.DotProductXY (ref tangent), 0.0);
        if (bounded)
            {
            if (fraction > 1.0)
                fraction = 1.0;
            else if (fraction < 0.0)
                fraction = 0.0;
            }
        ClosePoint = DPoint3d.FromSumOf (ref xyz0, ref tangent, fraction);
        }
    /// <summary>
    ///     Transform the input segment.
    ///     Return as instance contents.
    /// </summary>
    /// <param name="transform">Transform to apply.</param>
    /// <param name="segment">Segment to transform.</param>
    [Description ("Transform the input segment.  Return as instance contents.")]
    public void ProductOf ([Description ("Transform to apply.")]ref DTransform3d transform, [Description ("Segment to transform.")]ref DSegment3d segment)
        {
        xyz0.ProductOf (ref transform, ref segment.xyz0);
        xyz1.ProductOf (ref transform, ref segment.xyz1);
        }
    /// <summary>
    ///     Compute (apparent) intersection of xy parts of two segments.
    /// </summary>
    /// <param name="lineA">First line</param>
    /// <param name="lineB">second line</param>
    /// <param name="fractionA">Fractional coordinate of intersection on line A.</param>
    /// <param name="pointA">Point on line A.</param>
    /// <param name="fractionB">Fractional coordinate of intersection on line B.</param>
    /// <param name="pointB">Point on line B.</param>
    /// <returns>Return false if parallel or colinear.</returns>
    [Description ("Compute (apparent) intersection of xy parts of two segments.  Return false if parallel or colinear.")]
    [return : MarshalAs (UnmanagedType.U1)]
    public static bool IntersectXY ([Description ("First line")]ref DSegment3d lineA, [Description ("second line")]ref DSegment3d lineB, [Description ("Fractional coordinate of intersection on line A.")]out double fractionA, [Description ("Point on line A.")]out DPoint3d pointA, [Description ("Fractional coordinate of intersection on line B.")]out double fractionB, [Description ("Point on line B.")]out DPoint3d pointB)
        {
        bool found;
        DVector3d U = new DVector3d(ref lineA.xyz0, ref lineA.xyz1);
        DVector3d V = new DVector3d(ref lineB.xyz0, ref lineB.xyz1);
        DVector3d vectorAB = new DVector3d(ref lineA.xyz0, ref lineB.xyz0);
        // The system solves A0 + fA·U = B0 + fB·V in xy. Fractions are in units of each segment's
        // full extent, so values in [0,1] mean the hit lies within that segment.
        found = Geometry.Solve2x2 (out fractionA, out fractionB,
                U.x, -V.x,
                U.y, -V.y, vectorAB.x, vectorAB.y);
        // Both points are computed even when the solve fails, so when found is false they rest
        // on whatever fractions Solve2x2 left.
        pointA = DPoint3d.FromSumOf (ref lineA.xyz0, ref U, fractionA);
        pointB = DPoint3d.FromSumOf (ref lineB.xyz0, ref V, fractionB);
        return found;
        }

    /// <summary>
    ///     Compute a line segment joining two unbounded lines at their closest approach.
    /// </summary>
    /// <param name="lineA">First line</param>
    /// <param name="lineB">Second line</param>
    /// <param name="segment">Computed segment</param>
    /// <param name="fractionA">Fractional coordinate on first line</param>
    /// <param name="fractionB">Fractional coordinate on second line</param>
    [Description ("Compute a line segment joining two unbounded lines at their closest approach.")]
    [return : MarshalAs (UnmanagedType.U1)]
    public static bool ClosestApproachSegment ([Description ("First line")]ref DSegment3d lineA, [Description ("Second line")]ref DSegment3d lineB, [Description ("Computed segment")]out DSegment3d segment, [Description ("Fractional coordinate on first line")]out double fractionA, [Description ("Fractional coordinate on second line")]out double fractionB)
        {
        double yc, L0, L1;
        fractionA = 0;
        fractionB = 0;
        bool planar;
        DPoint3d pointA, pointB;
        DPoint3d pa0 = lineA.xyz0;
        DPoint3d pb0 = lineB.xyz0;
        DVector3d curve0 = new DVector3d(ref pa0, ref lineA.xyz1);
        DVector3d curve1 = new DVector3d(ref pb0, ref lineB.xyz1);
        // The directions are normalized so that the solved parameters are distances along each
        // line; L0 and L1 are kept to convert those distances back into fractions.
        L0 = curve0.NormalizeInPlace ();
        L1 = curve1.NormalizeInPlace ();
        DVector3d wv = new DVector3d(ref pa0, ref pb0);
        yc = curve0.DotProduct (ref curve1);
        // This sets the gap vector between the two lines perpendicular to both unit directions.
        // The system is singular when the lines are parallel (yc = ±1), and then the returned flag
        // is false.
        planar = Geometry.Solve2x2 (out fractionA, out fractionB,
                1, -yc, yc, -1, wv.DotProduct (ref curve0), wv.DotProduct (ref curve1));

        // The points are built with the unit directions and the distance parameters, before the
        // parameters are turned into fractions.
        pointB = DPoint3d.FromSumOf (ref pb0, ref curve1, fractionB);
        pointA = DPoint3d.FromSumOf (ref pa0, ref curve0, fractionA);
        // For a zero-length line, L0 or L1 is zero; its fraction is then 0 and the result false.
        planar &= Geometry.SafeDivide (out fractionA, fractionA, L0, 0.0);
        planar &= Geometry.SafeDivide (out fractionB, fractionB, L1, 0.0);
        segment = new DSegment3d { StartPoint = pointA, EndPoint = pointB };
        return planar;
        }
}
}
