using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Bentley.Geometry
{
    /// <group>Geometry</group>
    [System.Serializable]
    public partial struct DRange3d
    {
        /// <summary>
        /// low end of range in x, y, and z.
        /// </summary>
        public DPoint3d low;

        /// <summary>
        /// high end of range in x, y, and z.
        /// </summary>
        public DPoint3d high;

        /// <summary>
        /// Constant instance with an initialized null range.
        /// </summary>
        public static readonly DRange3d NullRange = new DRange3d(double.MaxValue, double.MinValue);

        /// <summary>
        /// Constant instance with an initialized range with no null values.
        /// </summary>
        public static readonly DRange3d InfiniteRange = new DRange3d(double.MinValue, double.MaxValue);
        /// <summary>
        /// Constructor with range in all directions
        /// </summary>
        /// <param name="aLow">range low value</param>
        /// <param name="aHigh">range high value</param>
        private DRange3d (double aLow, double aHigh)
        {
        // Used only for the sentinels: MaxValue low with MinValue high gives the null range, and
        // the reverse gives the infinite one.
        low.x = aLow; low.y = aLow; low.z = aLow;
        high.x = aHigh; high.y = aHigh; high.z = aHigh;
        }
        /// <summary>
        /// Constructor with all components given.
        /// </summary>
        private DRange3d (double xLow, double yLow, double zLow, double xHigh, double yHigh, double zHigh)
            {
            low.x = xLow;
            low.y = yLow;
            low.z = zLow;
            high.x = xHigh;
            high.y = yHigh;
            high.z = zHigh;
            }
        /// <summary>
        /// Constructor for a range around a single point.
        /// </summary>
        private DRange3d (ref DPoint3d Point)
            {
            low = Point;
            high = Point;
            }
        /// <summary>
        /// Property read for range low point.
        /// </summary>
        public DPoint3d Low
            {
            [Description ("Property read for range low point.")]
            get {return low;}
            [Description ("Property write for range low point.")]
            [param: Description ("New low point")]
            set {low = value;}
            }
        /// <summary>
        /// Property read for range high point.
        /// </summary>
        public DPoint3d High
            {
            [Description ("Property read for range high point.")]
            get { return high;}
            [Description ("Property write for range high point.")]
            [param: Description ("New low point")]
            set { high = value;}
            }

        /// <summary>
        /// Return true iff the range is non-NULL and has strictly positive x extent.
        /// </summary>
        [Description ("Return true iff the range is non-NULL and has strictly positive x extent.")]
        [return: MarshalAs (UnmanagedType.U1)]
        public Boolean IsXRangePositive ()
            {
            // The null check comes first because a null range has high below low, which the
            // comparison alone would already reject; this keeps the rule explicit.
            return !IsNull () && high.x > low.x;
            }
        /// <summary>
        /// Return true iff the range is non-NULL and has strictly positive y extent.
        /// </summary>
        [Description ("Return true iff the range is non-NULL and has strictly positive y extent.")]
        [return: MarshalAs (UnmanagedType.U1)]
        public Boolean IsYRangePositive ()
            {
            return !IsNull () && high.y > low.y;
            }
        /// <summary>
        /// Return true iff the range is non-NULL and has strictly positive z extent.
        /// </summary>
        [Description ("Return true iff the range is non-NULL and has strictly positive z extent.")]
        [return: MarshalAs (UnmanagedType.U1)]
        public Boolean IsZRangePositive ()
            {
            return !IsNull () && high.z > low.z;
            }
        /// <summary>
        /// Return true iff the range is non-NULL and has non-negative x extent.
        /// <remarks> For an open ball this is strictly positive.</remarks>
        /// <remarks> For a degenerate plane or ray, this is zero.</remarks>
        /// </summary>
        [Description ("Return true iff the range is non-NULL and has non-negative x extent.")]
        [return: MarshalAs (UnmanagedType.U1)]
        public Boolean IsXRangeZeroOrPositive ()
            {
            // Zero extent counts here, so a range built from a single point passes.
            return !IsNull () && high.x >= low.x;
            }
        /// <summary>
        /// Return true iff the range is non-NULL and has non-negative y extent.  For an open ball this is strictly positive.  For a degenerate plane or ray, this is zero.
        /// </summary>
        [Description ("Return true iff the range is non-NULL and has non-negative y extent.")]
        [return: MarshalAs (UnmanagedType.U1)]
        public Boolean IsYRangeZeroOrPositive ()
            {
            return !IsNull () && high.y >= low.y;
            }
        /// <summary>
        /// Return true iff the range is non-NULL and has non-negative z extent.
        /// </summary>
        [Description ("Return true iff the range is non-NULL and has non-negative z extent.")]
        [return: MarshalAs (UnmanagedType.U1)]
        public Boolean IsZRangeZeroOrPositive ()
            {
            return !IsNull () && high.z >= low.z;
            }
        /// <summary>
        /// Returns a range around a single point.
        /// <param name="Point">Point</param>
        /// </summary>
        [Description ("Returns a range around a single point.")]
        public static DRange3d FromPoint([Description ("Point")]ref DPoint2d Point)
            {
            // A two-dimensional point is placed at z zero, so the range has zero z extent.
            return new DRange3d (Point.x, Point.y, 0.0, Point.x, Point.y, 0.0);
            }
        /// <summary>
        /// Returns a range around a single point given as componets.
        /// <param name="ax">x component</param>
        /// <param name="ay">y component</param>
        /// <param name="az">z component</param>
        /// </summary>
        [Description ("Returns a range around a single point given as componets.")]
        public static DRange3d FromPoint([Description ("x component")]double ax, [Description ("y component")]double ay, [Description ("z component")]double az)
            {
            return new DRange3d (ax, ay, az, ax, ay, az);
            }
        /// <summary>
        /// Return a range around a single point.
        /// <param name="Point">Point</param>
        /// </summary>
        [Description ("Return a range around a single point.")]
        public static DRange3d FromPoint([Description ("Point")] ref DPoint3d Point)
            {
            return new DRange3d (ref Point);
            }
        /// <summary>
        /// Returns a range around 4 points.
        /// </summary>
        /// <param name="PointA">First point</param>
        /// <param name="PointB">Second point</param>
        /// <param name="PointC">Third point</param>
        /// <param name="PointD">Fourth point</param>
        [Description ("Returns a range around 4 points.")]
        public static DRange3d FromPoints([Description ("First point")]ref DPoint3d PointA, [Description ("Second point")]ref DPoint3d PointB, [Description ("Third point")]ref DPoint3d PointC, [Description ("Fourth point")]ref DPoint3d PointD)
            {
            // Starting from PointA rather than NullRange gives a valid range at once; the later
            // points only widen it.
            DRange3d Range = new DRange3d (ref PointA);
            Range.Extend (ref PointB);
            Range.Extend (ref PointC);
            Range.Extend (ref PointD);
            return Range;
            }
        /// <summary>
        /// Returns a range around 3 points.
        /// </summary>
        /// <param name="PointA">First point</param>
        /// <param name="PointB">Second point</param>
        /// <param name="PointC">Third point</param>
        [Description ("Returns a range around 3 points.")]
        public static DRange3d FromPoints([Description ("First point")]ref DPoint3d PointA, [Description ("Second point")]ref DPoint3d PointB, [Description ("Third point")]ref DPoint3d PointC)
            {
            DRange3d Range = new DRange3d (ref PointA);
            Range.Extend (ref PointB);
            Range.Extend (ref PointC);
            return Range;
            }
        /// <summary>
        /// Returns a range around two points.
        /// </summary>
        /// <param name="PointA">First point</param>
        /// <param name="PointB">Second point</param>
        [Description ("Returns a range around two points.")]
        public static DRange3d FromPoints([Description ("First point")]ref DPoint3d PointA, [Description ("Second point")]ref DPoint3d PointB)
            {
            DRange3d Range = new DRange3d (ref PointA);
            Range.Extend (ref PointB);
            return Range;
            }

        /// <summary>
        /// Extend range by ellipse point at angle.
        /// </summary>
        /// <param name="Ellipse">Ellipse</param>
        /// <param name="theta">Angle to test and evaluate</param>
        [Description ("Extend range by ellipse point at angle.")]
        public void ExtendIfInSweep ([Description ("Ellipse")]ref DEllipse3d Ellipse, [Description ("Angle to test and evaluate")]Angle theta)
            {
            // Points outside the sweep are skipped, so an extreme angle only counts when the arc
            // passes through it.
            if (Ellipse.SweepContains (theta))
                {
                DPoint3d Point = Ellipse.PointAtAngle (theta);
                this.Extend (ref Point);
                }
            }
        /// <summary>
        /// Extend a homogeneous point.  Ignore point if weight is 0.
        /// </summary>
        [Description ("Extend a homogeneous point.  Ignore point if weight is 0.")]
        public void Extend([Description ("Point")]ref DPoint4d HPoint)
            {
            double c;
            double denominator;
            // Coordinates are divided by the weight, so a point with weight 2 and x, y, z of 2, 4,
            // 6 extends the range by 1, 2, 3. The point is used only when SafeDivide reports
            // success, which the trailing comment ties to a weight of zero being skipped.
            if (Geometry.SafeDivide (out denominator, 1.0, HPoint.w, 0.0))   // ignore weight 0.
                {
                c = HPoint.x * denominator;
                if (c < low.x) low.x = c;
                if (c > high.x) high.x = c;

                c = HPoint.y * denominator;
                if (c < low.y) low.y = c;
                if (c > high.y) high.y = c;

                c = HPoint.z * denominator;
                if (c < low.z) low.z = c;
                if (c > high.z) high.z = c;
                }
            }
        /// <summary>
        /// Extend a (previously initialized) range by a point given as components.
        /// </summary>
        /// <param name="ax">x component</param>
        /// <param name="ay">y component</param>
        /// <param name="az">z component</param>
        [Description ("Extend a (previously initialized) range by a point given as components.")]
        public void Extend ([Description ("x component")] double ax, [Description ("y component")] double ay, [Description ("z component")] double az)
            {
            // Each axis compares separately, so a range that is null on entry takes the point as
            // both low and high on the first call.
            if (ax < low.x) low.x = ax;
            if (ax > high.x) high.x = ax;
            if (ay < low.y) low.y = ay;
            if (ay > high.y) high.y = ay;
            if (az < low.z) low.z = az;
            if (az > high.z) high.z = az;
            }
        /// <summary>
        /// Extend a (previously initialized) range by a single point.
        /// </summary>
        [Description ("Extend a (previously initialized) range by a single point.")]
        public void Extend([Description ("Point")]ref DPoint3d Point)
            {
            // Works on a null range as well as an initialized one, because MaxValue and MinValue
            // lose every comparison with a finite point.
            if (Point.x < low.x) low.x = Point.x;
            if (Point.x > high.x) high.x = Point.x;
            if (Point.y < low.y) low.y = Point.y;
            if (Point.y > high.y) high.y = Point.y;
            if (Point.z < low.z) low.z = Point.z;
            if (Point.z > high.z) high.z = Point.z;
            }
        /// <summary>
        /// Extend a (previously initialized) range by the points of a contiguous buffer.
        /// </summary>
        /// <param name="PointArray">First point of the buffer</param>
        /// <param name="numPoint">number of points</param>
        [Description ("Extend a (previously initialized) range by the points of a contiguous buffer.")]
        public void Extend([Description ("Contiguous buffer of points")]ref DPoint3d PointArray, [Description ("number of points")]int numPoint)
            {
            for (int i = 0; i < numPoint; i++)
                Extend (ref System.Runtime.CompilerServices.Unsafe.Add (ref PointArray, i));
            }
        /// <summary>
        /// Extend range by ellipse point at angle, without sweep test
        /// </summary>
        /// <param name="Ellipse">Ellipse</param>
        /// <param name="theta">Angle to test and evaluate</param>
        [Description ("Extend range by ellipse point at angle, without sweep test")]
        public void Extend([Description ("Ellipse")]ref DEllipse3d Ellipse, [Description ("Angle to test and evaluate")]Angle theta)
            {
            // No sweep test is made here; callers use this only when the angle is known to lie on
            // the arc, such as a full circle.
            DPoint3d Point = Ellipse.PointAtAngle (theta);
            this.Extend (ref Point);
            }

        /// <summary>
        /// Return a range initialized from an array of points.
        /// </summary>
        /// <param name="PointArray">Contiguous buffer of points</param>
        /// <param name="numPoint">number of points</param>
        [Description ("Return a range initialized from an array of points.")]
        public static DRange3d FromArray ([Description ("Contiguous buffer of points")]ref DPoint3d PointArray, [Description ("number of points")]int numPoint)
            {
            // Starting from NullRange lets the first extended point set both low and high, since
            // every finite coordinate is below MaxValue and above MinValue.
            DRange3d range = NullRange;
            range.Extend (ref PointArray, numPoint);
            return range;
            }
        /// <summary>
        /// Returns range of points in an array
        /// </summary>
        /// <param name="Points">Source array</param>
        [Description ("Returns range of points in an array")]
        public static DRange3d FromArray([Description ("Source array")]DPoint3d[] Points)
            {
            int i;
            int n = Points.Length;
            // An empty array leaves the range in the null state.
            DRange3d Range = NullRange;
            for (i = 0; i < n; i++)
                {
                Range.Extend (ref Points[i]);
                }
            return Range;
            }
        /// <summary>
        /// Returns a range around an elliptical arc.
        /// </summary>
        /// <param name="Ellipse">Ellipse</param>
        [Description ("Returns a range around an elliptical arc.")]
        public static DRange3d FromEllipse([Description ("Ellipse")]ref DEllipse3d Ellipse)
            {
            // The arc ends are taken first because a partial sweep can stop between extremes;
            // without them a short arc near no axis extreme would get an empty or too small range.
            DPoint3d PointA = Ellipse.PointAtFraction (0.0);
            DPoint3d PointB = Ellipse.PointAtFraction (1.0);
            DRange3d Range = FromPoints (ref PointA, ref PointB);

            DVector3d V0 = Ellipse.Vector0;
            DVector3d V90 = Ellipse.Vector90;
            Angle ThetaStart = Ellipse.StartAngle;
            Angle ThetaSweep = Ellipse.SweepAngle;

            // Each coordinate of a point on the ellipse varies as V0 cos(theta) plus V90
            // sin(theta). Its derivative is zero where tan(theta) equals V90 over V0, which Atan2
            // gives as one angle; the other extreme lies pi further on. For example, V0.x 3 and
            // V90.x 4 give theta of about 53 degrees, where x reaches plus 5 past the center, and
            // about 233 degrees, where it reaches minus 5.
            Angle ThetaX = Angle.Atan2 (V90.x, V0.x);
            Angle ThetaXM = Angle.FromSumOf (ThetaX, Angle.PI);

            Angle ThetaY = Angle.Atan2 (V90.y, V0.y);
            Angle ThetaYM = Angle.FromSumOf (ThetaY, Angle.PI);
            Angle ThetaZ = Angle.Atan2 (V90.z, V0.z);
            Angle ThetaZM = Angle.FromSumOf (ThetaZ, Angle.PI);
            // A full circle holds every extreme angle, so the sweep test is skipped; a partial arc
            // adds only the extremes its sweep contains.
            if (ThetaSweep.IsFullCircle)
                {
                Range.Extend (ref Ellipse, ThetaX);
                Range.Extend (ref Ellipse, ThetaXM);
                Range.Extend (ref Ellipse, ThetaY);
                Range.Extend (ref Ellipse, ThetaYM);
                Range.Extend (ref Ellipse, ThetaZ);
                Range.Extend (ref Ellipse, ThetaZM);
                }
            else
                {
                Range.ExtendIfInSweep (ref Ellipse, ThetaX);
                Range.ExtendIfInSweep (ref Ellipse, ThetaXM);
                Range.ExtendIfInSweep (ref Ellipse, ThetaY);
                Range.ExtendIfInSweep (ref Ellipse, ThetaYM);
                Range.ExtendIfInSweep (ref Ellipse, ThetaZ);
                Range.ExtendIfInSweep (ref Ellipse, ThetaZM);
                }
            return Range;
            }
        /// <summary>
        /// Apply a transform to all 8 points of a range cube. Return the range around the transformed points.
        /// <param name="Transform">Transform</param>
        /// <param name="Range">Range to transform</param>
        /// </summary>
        [Description ("Apply a transform to all 8 points of a range cube. Return the range around the transformed points.")]
        public static DRange3d FromTransformedRange([Description ("Transform")]ref DTransform3d Transform, [Description ("Range to transform")]ref DRange3d Range)
            {
            DRange3d boundRange = new DRange3d ();
            DPoint3d xyz = DPoint3d.Zero;
            // A null range is returned as null rather than transformed, so the MaxValue and
            // MinValue corners are never pushed through the transform.
            if (Range.IsNull ())
                {
                boundRange = NullRange;
                }
            else
                {
                // All eight corners are needed because a rotation can carry any corner to the new
                // extreme; transforming only low and high can miss it.
                xyz.ProductOf (ref Transform, Range.low.x, Range.low.y, Range.low.z);
                boundRange = new DRange3d (ref xyz);

                xyz.ProductOf (ref Transform, Range.low.x, Range.low.y, Range.high.z);
                boundRange.Extend (ref xyz);

                xyz.ProductOf (ref Transform, Range.low.x, Range.high.y, Range.low.z);
                boundRange.Extend (ref xyz);

                xyz.ProductOf (ref Transform, Range.low.x, Range.high.y, Range.high.z);
                boundRange.Extend (ref xyz);

                xyz.ProductOf (ref Transform, Range.high.x, Range.low.y, Range.low.z);
                boundRange.Extend (ref xyz);

                xyz.ProductOf (ref Transform, Range.high.x, Range.low.y, Range.high.z);
                boundRange.Extend (ref xyz);

                xyz.ProductOf (ref Transform, Range.high.x, Range.high.y, Range.low.z);
                boundRange.Extend (ref xyz);

                xyz.ProductOf (ref Transform, Range.high.x, Range.high.y, Range.high.z);
                boundRange.Extend (ref xyz);
                }
            return boundRange;
            }

        private unsafe static void ConditionalIntervalUnion(double* aLow, double* aHigh,
                                        [Description ("")] double bLow, [Description ("")] double bHigh)
                                    
        {
        // An inverted b (bHigh below bLow) is treated as empty and leaves a untouched, so a null b
        // never widens the union.
        if (bHigh >= bLow)
            {
            if (bLow < *aLow) *aLow = bLow;
            if (bHigh > *aHigh) *aHigh = bHigh;
            }
        }
        private unsafe static void ConditionalIntervalIntersect(double* aLow, double* aHigh,
                                        [Description ("")] double bLow, [Description ("")] double bHigh)
                                        
        {
        // An inverted b or an inverted a means one side is empty, so the intersection is empty and
        // a is reset below.
        if (bHigh >= bLow &&  *aHigh >= *aLow)
            {
            *aLow  = Math.Max (*aLow, bLow);
            *aHigh = Math.Min (*aHigh, bHigh);
            // Only a non-empty overlap is kept; every other case falls through and resets a to the
            // null values, low MaxValue and high MinValue.
            if (*aHigh >= *aLow)
                return;
            }
        *aLow  = double.MaxValue;
        *aHigh = double.MinValue;
        }


        /// <summary>
        /// Extend the x component of a (previously initialized) range.
        /// </summary>
        /// <param name="ax">x component</param>
        [Description ("Extend the x component of a (previously initialized) range.")]
        public void ExtendX ([Description ("x component")] double ax)
            {
            if (ax < low.x) low.x = ax;
            if (ax > high.x) high.x = ax;
            }

        /// <summary>
        /// Extend the y component of a (previously initialized) range.
        /// </summary>
        /// <param name="ay">y component</param>
        [Description ("Extend the y component of a (previously initialized) range.")]
        public void ExtendY ([Description ("y component")] double ay)
            {
            if (ay < low.y) low.y = ay;
            if (ay > high.y) high.y = ay;
            }

        /// <summary>
        /// Extend the z component of a (previously initialized) range.
        /// </summary>
        /// <param name="az">z component</param>
        [Description ("Extend the z component of a (previously initialized) range.")]
        public void ExtendZ ([Description ("z component")] double az)
            {
            if (az < low.z) low.z = az;
            if (az > high.z) high.z = az;
            }
        /// <summary>
        /// Inquire the (absolute, positive) size of the range in the x direction.  Returns false if the range is in the null state.
        /// </summary>
        [Description ("Inquire the (absolute, positive) size of the range in the x direction.  Returns false if the range is in the null state.")]
        [return: MarshalAs (UnmanagedType.U1)]
        public Boolean GetXSize([Description ("returned size, or zero if null range.")]out double size)
            {
            // A null range reports a size of zero and returns false, so callers must check the
            // result before using size.
            if (this.IsNull ())
                {
                size = 0.0;
                return false;
                }
            // Math.Abs reports an inverted but non-null axis as a positive size instead of a
            // negative one.
            size = Math.Abs (high.x - low.x);
            return true;
            }
        /// <summary>
        /// Inquire the (absolute, positive) size of the range in the y direction.  Returns false if the range is in the null state.
        /// </summary>
        [Description ("Inquire the (absolute, positive) size of the range in the y direction.  Returns false if the range is in the null state.")]
        [return: MarshalAs (UnmanagedType.U1)]
        public Boolean GetYSize([Description ("returned size, or zero if null range.")]out double size)
            {
            if (this.IsNull ())
                {
                size = 0.0;
                return false;
                }
            size = Math.Abs (high.y - low.y);
            return true;
            }
        /// <summary>
        /// Inquire the (absolute, positive) size of the range in the z direction.  Returns false if the range is in the null state.
        /// </summary>
        [Description ("Inquire the (absolute, positive) size of the range in the z direction.  Returns false if the range is in the null state.")]
        [return: MarshalAs (UnmanagedType.U1)]
        public Boolean GetZSize([Description ("returned size, or zero if null range.")]out double size)
            {
            if (this.IsNull ())
                {
                size = 0.0;
                return false;
                }
            size = Math.Abs (high.z - low.z);
            return true;
            }
        /// <summary>
        /// Test if this instance completely contains a point given by components.
        /// </summary>
        [Description ("Test if this instance completely contains a point given by components.")]
        [return: MarshalAs (UnmanagedType.U1)]
        public Boolean Contains([Description ("x component")] double ax, [Description ("y component")] double ay, [Description ("z component")] double az)
            {
            // Bounds are inclusive, so points on a face count as contained. A null range contains
            // no finite point, because every coordinate is below its MaxValue low.
            if (ax < low.x) return false;
            if (ax > high.x) return false;
            if (ay < low.y) return false;
            if (ay > high.y) return false;
            if (az < low.z) return false;
            if (az > high.z) return false;
            return true;
            }
        /// <summary>
        /// Test if this instance contains a point.
        /// </summary>    
        /// <param name="Point">Candidate contained point</param>
        [Description ("Test if this instance contains a point.")]
        [return: MarshalAs (UnmanagedType.U1)]
        public Boolean Contains ([Description ("Candidate contained point")]ref DPoint3d Point)
            {
            if (Point.x < low.x) return false;
            if (Point.x > high.x) return false;
            if (Point.y < low.y) return false;
            if (Point.y > high.y) return false;
            if (Point.z < low.z) return false;
            if (Point.z > high.z) return false;

            return true;
            }
        /// <summary>
        /// Test if this instance completely contains a range.
        /// </summary>  
        /// <param name="RangeB">Candidate contained range</param>
        [Description ("Test if this instance completely contains a range.")]
        [return: MarshalAs (UnmanagedType.U1)]
        public Boolean Contains ([Description ("Candidate contained range")]ref DRange3d RangeB)
            {
            // Containment is tested face by face. A null RangeB has low MaxValue and high
            // MinValue, so its comparisons against a finite range go either way and are not a test
            // of emptiness.
            if (RangeB.low.x < low.x) return false;
            if (RangeB.high.x > high.x) return false;
            if (RangeB.low.y < low.y) return false;
            if (RangeB.high.y > high.y) return false;
            if (RangeB.low.z < low.z) return false;
            if (RangeB.high.z > high.z) return false;
            return true;
            }
        [Description ("")]
        [return: MarshalAs (UnmanagedType.U1)]
        public Boolean ContainsXY ([Description ("x component")] double ax, [Description ("y component")] double ay)
            {
            // Only x and y are tested; z is ignored, so a point anywhere along z passes.
            if (ax < low.x) return false;
            if (ax > high.x) return false;
            if (ay < low.y) return false;
            if (ay > high.y) return false;
            return true;
            }
        [Description ("")]
        [return: MarshalAs (UnmanagedType.U1)]
        public Boolean ContainsXY ([Description ("Candidate contained point")]ref DPoint3d Point)
            {
            if (Point.x < low.x) return false;
            if (Point.x > high.x) return false;
            if (Point.y < low.y) return false;
            if (Point.y > high.y) return false;
            return true;
            }

        [Description ("")]
        [return: MarshalAs (UnmanagedType.U1)]
        public Boolean ContainsXY ([Description ("Candidate contained point")]ref DRange3d RangeB)
            {
            // Only the x and y extents are compared; the z extents of both ranges are ignored.
            if (RangeB.low.x < low.x) return false;
            if (RangeB.high.x > high.x) return false;
            if (RangeB.low.y < low.y) return false;
            if (RangeB.high.y > high.y) return false;
            return true;
            }


        [Description ("")]
        public void ScaleAboutCenter([Description ("Scale Factor")] double ScaleFactor)
            {
            double delta;
            // Each side moves by half the growth, so the center stays fixed. With a width of 10
            // and a factor of 2, shift is 0.5 and delta is 5, giving a width of 20. A factor of 1
            // leaves the range unchanged, and a factor below 1 shrinks it.
            double shift = (ScaleFactor - 1.0) * 0.5;
            delta = (high.x - low.x) * shift;
            high.x += delta;
            low.x -= delta;

            delta = (high.y - low.y) * shift;
            high.y += delta;
            low.y -= delta;
                
            delta = (high.z - low.z) * shift;
            high.z += delta;
            low.z -= delta;
            }

        /// <summary>
        /// Property read for vector from low to high.
        /// </summary>
        public DVector3d DiagonalVector
            {
            // A null range gives a large negative diagonal here, since nothing checks the null
            // state.
            [Description ("Property read for vector from low to high.")]
            get {return new DVector3d(high.x - low.x, high.y - low.y, high.z - low.z);}
            }

        /// <summary>
        /// Test if this range is in the null state.
        /// </summary>
        [Description ("")]
        [return: MarshalAs (UnmanagedType.U1)]
        public Boolean IsNull ()
            {
            // Null means all six values sit exactly at the sentinels NullRange uses. A range that
            // is inverted on only some axes is not null here, though IsEmpty reports it.
            return  low.x == double.MaxValue
                && low.y == double.MaxValue
                && low.z == double.MaxValue
                && high.x == double.MinValue
                && high.y == double.MinValue
                && high.z == double.MinValue;
            }
        /// <summary>
        /// Test if high component in any direction is strictly less than low.
        /// </summary>
        [Description ("Test if high component in any direction is strictly less than low.")]
        [return: MarshalAs (UnmanagedType.U1)]
        public Boolean IsEmpty ()
            {
            // A null range is also empty, since MinValue is below MaxValue on every axis.
            return high.x < low.x || high.y < low.y || high.z < low.z;
            }

        /// <summary>
        /// Return largest absolute coordinate; return 0 if IsEmpty
        /// </summary>
        [Description ("Return largest absolute coordinate; return 0 if IsEmpty")]
        public double MaxAbs()
            {
            // An empty range, including the null one, returns 0 rather than the huge sentinel
            // coordinates.
            if (this.IsEmpty ())
                return 0.0;
            // The largest absolute coordinate sits in one of the two corners, since every other
            // point lies between them on each axis.
            double smallest = low.MaxAbs ();
            double largest = high.MaxAbs ();
            return Math.Max (smallest, largest);
            }
        [Description("")]
        public double MaxAbsEdgeLength()
            {
            // The empty check keeps the sentinel difference, MinValue minus MaxValue, out of the
            // result.
            if (this.IsEmpty ())
                return 0.0;
            // The largest component of the low to high diagonal is the longest edge; for a
            // diagonal of 3, 7, 2 this returns 7.
            DVector3d xyz = this.DiagonalVector;
            return xyz.MaxAbs ();
            }

        }
}
