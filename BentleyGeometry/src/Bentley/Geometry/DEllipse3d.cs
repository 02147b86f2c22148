using System;

using System.ComponentModel;                   // for DisplayName, Category and Description

namespace Bentley.Geometry
{
    /// <summary>
    /// A DEllipse3d is an elliptical arc, or full ellipse.
    /// It is defined by
    /// <list type="bullet">
    /// <item> Center Point -- corresponds to parameteric (0,0) </item>
    /// <item> vector0 -- from center to parameter (1, 0) </item>
    /// <item> vector90 -- from center to parameter (0, 1) </item>
    /// <item> startAngle -- parameter angle, typically 0 </item>
    /// <item> sweepAngle - ellipse sweep angle , limited by full circle</item>
    /// </list>
    ///
    /// </summary>

    [System.Serializable]
    public partial struct DEllipse3d
    {
        /// <summary>
        /// Points are center + vector0 cos t + vector90 sin t. The axes need not be perpendicular
        /// or of equal length.
        /// </summary>
        DPoint3d mCenter;
        DVector3d mVector0;
        DVector3d mVector90;
        Angle mStartAngle;
        Angle mSweepAngle;
        #region Constructors

        /// <summary>
        /// Full ellipse from xy components of center and vectors.
        /// </summary>
        [Description ("Full ellipseCONSTRUCTOR from xy components of center and vectors.")]
        public DEllipse3d
            (
            [Description ("Center x")] double cx,
            [Description ("Center y")] double cy,
            [Description ("0 degree vector x")] double ux,
            [Description ("0 degree vector y")] double uy,
            [Description ("90 degree vector x")] double vx,
            [Description ("90 degree vector y")] double vy
            )
        {
            mCenter = new DPoint3d (cx, cy);
            mVector0 = new DVector3d (ux, uy);
            mVector90 = new DVector3d (vx, vy);
            mStartAngle = Angle.FromRadians (0);
            mSweepAngle = Angle.FromRadians (Angle.TWOPI.Radians);
            }

        /// <summary>
        /// Full ellipse from components of center and vectors.
        /// </summary>
        [Description ("Full ellipseCONSTRUCTOR from components of center and vectors.")]
        public DEllipse3d
            (
            [Description ("Center x")] double cx,
            [Description ("Center y")] double cy,
            [Description ("Center z")] double cz,
            [Description ("0 degree vector x")] double ux,
            [Description ("0 degree vector y")] double uy,
            [Description ("0 degree vector z")] double uz,
            [Description ("90 degree vector x")] double vx,
            [Description ("90 degree vector y")] double vy,
            [Description ("90 degree vector z")] double vz
            )
        {
            mCenter = new DPoint3d (cx, cy, cz);
            mVector0 = new DVector3d (ux, uy, uz);
            mVector90 = new DVector3d (vx, vy, vz);
            mStartAngle = Angle.FromRadians (0);
            mSweepAngle = Angle.FromRadians (Angle.TWOPI.Radians);
            }

        /// <summary>
        /// Constructor from xy components of center, vectors, and angles.
        /// </summary>
        [Description ("Constructor from xy components of center, vectors, and angles.")]
        public DEllipse3d
            (
            [Description ("Center x")] double cx,
            [Description ("Center y")] double cy,
            [Description ("0 degree vector x")] double ux,
            [Description ("0 degree vector y")] double uy,
            [Description ("90 degree vector x")] double vx,
            [Description ("90 degree vector y")] double vy,
            [Description ("Parametric start angle")] Angle startAngle,
            [Description ("Parametric sweep angle")] Angle sweepAngle
            )
        {
            mCenter = new DPoint3d (cx, cy);
            mVector0 = new DVector3d (ux, uy);
            mVector90 = new DVector3d (vx, vy);
            mStartAngle = startAngle;
            mSweepAngle = sweepAngle;
            }


        /// <summary>
        /// Constructor from components of center, vectors, and angles.
        /// </summary>
        [Description ("Constructor from components of center, vectors, and angles.")]
        public DEllipse3d
            (
            [Description ("Center x")] double cx,
            [Description ("Center y")] double cy,
            [Description ("Center z")] double cz,
            [Description ("0 degree vector x")] double ux,
            [Description ("0 degree vector y")] double uy,
            [Description ("0 degree vector z")] double uz,
            [Description ("90 degree vector x")] double vx,
            [Description ("90 degree vector y")] double vy,
            [Description ("90 degree vector z")] double vz,
            [Description ("Parametric start angle")] Angle startAngle,
            [Description ("Parametric sweep angle")] Angle sweepAngle
            )
        {
            mCenter = new DPoint3d (cx, cy, cz);
            mVector0 = new DVector3d (ux, uy, uz);
            mVector90 = new DVector3d (vx, vy, vz);
            mStartAngle = startAngle;
            mSweepAngle = sweepAngle;
            }

        /// <summary>
        /// Full ellipse from center and vectors.
        /// </summary>
        [Description ("Full ellipseCONSTRUCTOR from center and vectors.")]
        public DEllipse3d
            (
            [Description ("Center")] ref DPoint3d center,
            [Description ("0 degree vector")] ref DVector3d vector0,
            [Description ("90 degree vector")] ref DVector3d vector90
            )
            : this (ref center, ref vector0, ref vector90, Angle.Zero, Angle.TWOPI)
            {
            }

        /// <summary>
        /// Constructor from center, vectors, and angles.
        /// </summary>
        [Description ("Constructor from center, vectors, and angles.")]
        public DEllipse3d
            (
            [Description ("Center")] ref DPoint3d center,
            [Description ("0 degree vector")] ref DVector3d vector0,
            [Description ("90 degree vector")] ref DVector3d vector90,
            [Description ("Parametric start angle")] Angle startAngle,
            [Description ("Parametric sweep angle")] Angle sweepAngle
            )
        {
            mCenter = center;
            mVector0 = vector0;
            mVector90 = vector90;
            mStartAngle = startAngle;
            mSweepAngle = sweepAngle;
            }
        #endregion

        #region Properties

        /// <summary>
        /// Center of ellipse.
        /// </summary>
        public DPoint3d Center { [Description ("Center of ellipse.")] get { return mCenter; } }

        /// <summary>
        /// Vector from center to 0 degree point.
        /// </summary>
        public DVector3d Vector0 { [Description ("Vector from center to 0 degree point.")] get { return mVector0;} }
        /// <summary>
        /// Vector from center to 90 degree point.
        /// </summary>
        public DVector3d Vector90 { [Description ("Vector from center to 90 degree point.")] get { return mVector90;} }
        /// <summary>
        /// Parametric angle of arc start point.
        /// </summary>
        public Angle StartAngle { [Description ("Parametric angle of arc start point.")] get { return mStartAngle; } }
        /// <summary>
        /// Parametric angle of arc sweep.
        /// </summary>
        public Angle SweepAngle { [Description ("Parametric angle of arc sweep.")] get{ return mSweepAngle; } }
        /// <summary>
        /// Parametric end angle of arc end point.
        /// </summary>
        public Angle EndAngle { [Description ("Parametric end angle of arc end point.")] get {return Angle.FromRadians (mSweepAngle.Radians + mStartAngle.Radians); } }

        /// <summary>
        /// Unit normal to plane of ellipse.
        /// </summary>
        public DVector3d UnitNormal
            {
            [Description ("Unit normal to plane of ellipse.")]
            get
                {
                DVector3d unitV = DVector3d.Zero;
                unitV.NormalizedCrossProduct (ref mVector0, ref mVector90);
                return unitV;
                }
            }

        /// <summary>
        /// Unormalized perpendicular to plane of ellipse.
        /// </summary>
        public DVector3d RawNormal
            {
            [Description ("Unormalized perpendicular to plane of ellipse.")]
            get
                {
                DVector3d rawNormal = default (DVector3d);
                rawNormal.CrossProduct (ref mVector0, ref mVector90);
                return rawNormal;
                }
            }
        #endregion
        #region Statics

        /// <summary>
        /// Unit circle at origin
        /// </summary>
        public  static DEllipse3d UnitCircle
             {
            [Description ("Unit circle at origin")]
            get
                {
                return new DEllipse3d (0,0,0, 1,0,0, 0,1,0, Angle.Zero, Angle.TWOPI);
                }
             }
        /// <summary>
        /// Return a full circle parallel to xy plane
        /// </summary>
        [Description ("Return a full circle parallel to xy plane")]
        public static DEllipse3d FromCenterRadiusXY
            (
            [Description ("Circle center")] ref DPoint3d Center,
            [Description ("Circle radius")] double radius
            )
            {
            return new DEllipse3d (Center.x, Center.y, Center.z,
                                    radius, 0, 0,
                                    0, radius, 0);
            }


        /// <summary>
        /// Returns an ellipse whose axis vectors are scaled columns from a matrix.
        /// </summary>
        [Description ("Returns an ellipse whose axis vectors are scaled columns from a matrix.")]
        public static DEllipse3d FromScaledMatrix
            (
            [Description ("Ellipse Center")] ref DPoint3d Center,
            [Description ("Matrix whose x and y columns ares scaled to become 0 and 90 degree vectors.")]ref DMatrix3d Matrix,
            [Description ("scaled factor for x column")] double a0,
            [Description ("scale factor for y column")] double a90,
            [Description ("Parametric start angle")] Angle StartAngle,
            [Description ("Parametric sweep angle")] Angle SweepAngle
            )
            {
            DVector3d u = Matrix.GetColumn (0);
            DVector3d v = Matrix.GetColumn (1);
            u.ScaleInPlace (a0);
            v.ScaleInPlace (a90);
            return new DEllipse3d (ref Center, ref u, ref v, StartAngle, SweepAngle);
            }
        /// <summary>
        /// Return a full circle parallel to yz plane
        /// </summary>
        [Description ("Return a full circle parallel to yz plane")]
        public static DEllipse3d FromCenterRadiusYZ
            (
            [Description ("Circle center")] ref DPoint3d Center,
            [Description ("circle radius")] double radius
            )
            {
            return new DEllipse3d (Center.x, Center.y, Center.z,
                                    0, radius, 0,
                                    0, 0, radius);
            }

        /// <summary>
        /// Return a full circle parallel to zx plane
        /// </summary>
        [Description ("Return a full circle parallel to zx plane")]
        public static DEllipse3d FromCenterRadiusZX
            (
            [Description ("Circle center")] ref DPoint3d Center,
            [Description ("circle radius")] double radius
            )
            {
            return new DEllipse3d (Center.x, Center.y, Center.z,
                                    0, 0, radius,
                                    radius, 0, 0);
            }

        /// <summary>
        /// Return a full circle from center, radius, and plane normal.
        /// </summary>
        [Description ("Return a full circle from center, radius, and plane normal.")]
        public static DEllipse3d FromCenterRadiusNormal
            (
              [Description ("circle center")] ref DPoint3d Center,
              [Description ("circle radius")] double radius,
              [Description ("plane normal")] ref DVector3d Normal
            )
            {
            DVector3d X, Y, Z;
            Normal.GetNormalizedTriad (out X, out Y,out Z);
            X.ScaleInPlace (radius);
            Y.ScaleInPlace (radius);
            return new DEllipse3d (ref Center, ref X, ref Y);
            }
        #endregion

        #region Class Factories

        /// <summary>
        /// Replace contents by circular arc through 3 points.  
        /// Returns false if points are colinear or identical.
        /// </summary>
        [Description ("Replace contents by circular arc through 3 points.  Returns false if points are colinear or identical.")]
        public bool InitCircularArcFromStartMiddleEnd
            (
            [Description ("arc start point")] ref DPoint3d StartPoint,
            [Description ("any intermediate point along arc")] ref DPoint3d MidPoint,
            [Description ("arc end point")] ref DPoint3d EndPoint
            )
            {
            DVector3d vector01 = new DVector3d (ref StartPoint, ref MidPoint);
            DVector3d vector12 = new DVector3d (ref MidPoint, ref EndPoint);
            DVector3d unitNormal = DVector3d.Zero;
            DVector3d vector0 = DVector3d.Zero;
            DVector3d vector90 = DVector3d.Zero;
            // A zero cross product means the points are colinear or identical.
            if (unitNormal.NormalizedCrossProduct (ref vector01, ref vector12) == 0.0)
                return false;
            // vector0 and vector90 here are in-plane perpendiculars to the two chords, used only
            // as ray directions. The stored axes are rebuilt from the center below.
            vector0.CrossProduct (ref vector01, ref unitNormal);
            vector90.CrossProduct (ref vector12, ref unitNormal);
            DRay3d rayA = DRay3d.FromOriginAndDirection (ref StartPoint, ref vector0);
            DRay3d rayB = DRay3d.FromOriginAndDirection (ref EndPoint, ref vector90);
            DSegment3d segment;
            double fractionA_unused, fractionB_unused;
            if (DRay3d.ClosestApproachSegment (ref rayA, ref rayB, out segment,out fractionA_unused, out fractionB_unused))
                {
                DPoint3d intersectPoint = segment.StartPoint;
                // The closest-approach point of the two perpendiculars is the midpoint's
                // reflection through the center, so the center lies halfway between it and
                // MidPoint.
                mCenter = DPoint3d.FromInterpolate (ref MidPoint, 0.5, ref intersectPoint);
                mVector0.DifferenceOf (ref StartPoint, ref mCenter);
                // Crossing normal x vector0 gives an axis of equal length, perpendicular in-plane,
                // so the ellipse is a circle starting at StartPoint.
                mVector90.CrossProduct (ref unitNormal, ref mVector0);
                mStartAngle = Angle.FromRadians (0);
                Angle sweepAngle = vector01.AngleTo (ref vector12);
                // The angle between the chords equals half the arc's central angle, so it is
                // doubled. Turning by 60 degrees between the chords gives a 120 degree sweep.
                mSweepAngle = Angle.FromRadians (sweepAngle.Radians * 2);
                return true;
                }
            else
                return false;
            }

        /// <summary>
        /// Replace contents by circular arc inscribed in triangle.Returns false, leaves instance unchanged, if points are colinear or identical.
        /// </summary>
        [Description ("Replace contents by circular arc inscribed in triangle.Returns false, leaves instance unchanged, if points are colinear or identical.")]
        public bool InitCircleFromTriangleIncenter
            (
            [Description ("Triangle point")] ref DPoint3d pointA,
            [Description ("Triangle point")]ref DPoint3d pointB,
            [Description ("Triangle point")]ref DPoint3d pointC
            )
            {
            double sideA = pointB.Distance (ref pointC);
            double sideB = pointC.Distance (ref pointA);
            double sideC = pointA.Distance (ref pointB);
            double perimeter = sideA + sideB + sideC;
            DVector3d planeNormal = DVector3d.Zero;
            planeNormal.CrossProductToPoints (ref pointA, ref pointB, ref pointC);
            // The cross product of the edges has magnitude twice the area. The result is unit
            // normal, and its length times 0.5 is the area.
            double area = planeNormal.NormalizeInPlace () * 0.5;
            // Incenter weights are the opposite side lengths over the perimeter. For a 3-4-5
            // triangle the weights are 3/12, 4/12 and 5/12.
            double weightA = sideA; double weightB = sideB; double weightC = sideC;
            double radius;
            // Inradius = 2 * area / perimeter. For the 3-4-5 triangle this is 12/12 = 1. A zero
            // perimeter makes the divide fail and leaves the instance unchanged.
            if (   Geometry.SafeDivideInPlace (ref weightA, ref weightB, ref weightC, perimeter)
                && Geometry.SafeDivide (out radius, area * 2, perimeter, 0.0))
                {
                DPoint3d center = DPoint3d.FromSumOf (ref pointA, weightA, ref pointB, weightB, ref pointC, weightC);
                this = DEllipse3d.FromCenterRadiusNormal (ref center, radius, ref planeNormal);
                return true;
                }
            else
                return false;
            }

        /// <summary>
        /// Replace contents by fillet between rays..  Returns false if rays are colinear or parallel.
        /// </summary>
        [Description ("Replace contents by fillet between rays..  Returns false if rays are colinear or parallel.")]
        public bool InitCircularFilletBetweenRays
            (
            [Description ("incoming ray")]ref DRay3d RayA,
            [Description ("outgoing ray")]ref DRay3d RayB,
            [Description ("fillet radius")] double Radius
            )
            {
            DVector3d vectorA = RayA.NormalizedDirection;
            DVector3d vectorB = RayB.NormalizedDirection;
            // vectorA points back along the incoming ray, so both vectors leave the corner and
            // their angle is the interior corner angle.
            vectorA.NegateInPlace ();

            // Step 1: find the segment between the closest approach points of the two rays.
                double fractionA, fractionB;
                DSegment3d approachSegment;
                if (DRay3d.ClosestApproachSegment (ref RayA, ref RayB,
                                out approachSegment, out fractionA, out fractionB)
                        )
                    {
                    // Step 2: Get half the angle.
                    Angle sweepAngle = vectorA.AngleTo (ref vectorB);
                    // The fillet sweep is the supplement of the interior corner angle. A 90 degree
                    // corner gives a 90 degree sweep.
                    Angle fullAngle     = Angle.FromRadians (Angle.PI.Radians - sweepAngle.Radians);
                    Angle halfAngle     = Angle.FromRadians (fullAngle.Radians * 0.5);
                    // Distance from the corner to the tangency point is Radius / tan(interior/2),
                    // written here as tan of half the supplement. For a right-angle corner it
                    // equals Radius.
                    double distance = halfAngle.Tan * Radius;
                    DPoint3d startPoint = approachSegment.StartPoint;
                    DPoint3d centerGoal = DPoint3d.FromSumOf (ref startPoint, ref vectorA, distance);
                    DVector3d planeNormal = DVector3d.Zero;
                    DVector3d vectorC = DVector3d.Zero;
                    DVector3d radialVector = DVector3d.Zero;
                    planeNormal.NormalizedCrossProduct (ref vectorB, ref vectorA);
                    radialVector.CrossProduct (ref planeNormal, ref vectorA);
                    radialVector.ScaleInPlace (Radius);
                    vectorC.CrossProduct (ref planeNormal, ref radialVector);
                    mVector0 = radialVector;
                    mVector90 = vectorC;
                    // centerGoal is the tangency point on ray A. The center lies one radius inward
                    // along the perpendicular, and the arc starts at that tangency point.
                    mCenter = DPoint3d.FromSumOf (ref centerGoal, ref radialVector, -1.0);
                    mStartAngle = Angle.Zero;
                    mSweepAngle = fullAngle;
                    return true;
                    }
            return false;
            }


        /// <summary>
        /// Ellipse from center, one axis endpoint, and another passthrough point.
        /// </summary>
        [Description ("Ellipse from center, one axis endpoint, and another passthrough point.")]
        public bool InitEllipticalArcFromCenterAxisEnd
                (
                [Description ("Circle center")]ref DPoint3d CenterPoint,
                [Description ("Axis endpoint, becomes start of arc")] ref DPoint3d AxisPoint,
                [Description ("Endpoint")] ref DPoint3d EndPoint
                )
            {
            DVector3d vector0, vector90, vector0Norm;
            DMatrix3d matrix = new DMatrix3d ();
            double sinRatio;
            bool result = false;
            vector0 = new DVector3d (ref CenterPoint, ref AxisPoint);
            vector90 = new DVector3d (ref CenterPoint, ref EndPoint);
            if (matrix.InitOrthogonalFrameFromXYVectors (ref vector0, ref vector90))
                {
                // Express vector90 in the local frame and recover sine and cosine of the end angle.
                double ax = vector0.Magnitude;
                DVector3d vector90Lat = new DVector3d ();
                vector90Lat.ProductOfTranspose (ref matrix, ref vector90);
                // Local x of vector90 over |vector0|, treated as the sine of the end angle.
                // cosSquared must be strictly positive, so sinRatio of exactly 1 fails.
                if (Geometry.SafeDivide (out sinRatio, vector90Lat.x, ax, 0.0))
                    {
                    double cosSquared = 1 - sinRatio * sinRatio;
                    if (cosSquared > 0.0)
                        {
                        double cosine = Math.Sqrt (cosSquared);
                        double cosRatio;
                        if (Geometry.SafeDivide (out cosRatio, vector90Lat.y, cosine, 0.0))
                            {
                            vector0Norm = new DVector3d ();
                            vector0Norm.ProductOf (ref matrix, 0.0, cosRatio, 0.0);
                            DEllipse3d ellipse = new DEllipse3d (ref CenterPoint, ref vector0, ref vector0Norm, 
                                Angle.Zero,
                                Angle.Atan2 (cosine, sinRatio));
                            this = ellipse;
                            result = true;
                            }
                        }
                    }
                }
            // On any failure the instance is reset to the unit circle rather than left as it was,
            // and false is returned.
            if (!result)
                {
                this = DEllipse3d.UnitCircle;
                }
            return result;
            }

        /// <summary>
        /// Initialize as a circular arc with given start, start direction, and endpoint.
        /// </summary>
        [Description ("Initialize as a circular arc with given start, start direction, and endpoint.")]
        public bool InitCircularArcFromStartTangentEnd
            (
            [Description ("Start point of arc")]ref DPoint3d StartPoint,
            [Description ("Tangent direction at start")]ref DVector3d StartTangent,
            [Description ("End point of arc")]ref DPoint3d EndPoint
            )
            {
            DMatrix3d matrix = new DMatrix3d ();
            DVector3d chordVector = new DVector3d (ref StartPoint, ref EndPoint);
            if (matrix.InitOrthogonalFrameFromXYVectors (ref StartTangent, ref chordVector))
                {
                // The matrix has the x vector = StartTangent and two perpendicular vectors.
                DVector3d zxyChord = new DVector3d ();
                zxyChord.ProductOfTranspose (ref matrix, ref chordVector);
                // Compute the chord relative to the frame of the start tangent . . .
                double zz = zxyChord.x;
                double xx = zxyChord.y;
                double sweepRatio;
                // The radius comes from the chord's offsets along and across the tangent: r =
                // (xx^2 + zz^2) / (2 xx). A chord (1,1) gives r = 1. When xx is zero the chord
                // runs along the tangent and the divide fails.
                if (Geometry.SafeDivide (out sweepRatio, xx * xx + zz * zz, xx * 2, 0.0))
                    {
                    DVector3d xvu, zvu;
                    DPoint3d center = new DPoint3d ();
                    xvu = new DVector3d ();
                    zvu = new DVector3d ();
                    xvu.ProductOf (ref matrix, 0, -sweepRatio, 0);
                    zvu.ProductOf (ref matrix, sweepRatio, 0, 0);
                    center.SumOf (ref StartPoint, ref xvu, -1.0);
                    Angle sweepAngle = Angle.Atan2(zz, sweepRatio - xx);
                    // The sweep is forced positive so the arc leaves along StartTangent.
                    Angle forwardSweep = sweepAngle.NormalizeToPositive ();
                    this = new DEllipse3d (ref center, ref xvu, ref zvu, Angle.Zero, forwardSweep);
                    return true;
                    }
                }
            // Failure resets the instance to the unit circle.
            this = DEllipse3d.UnitCircle;
            return false;
            }

        /// <summary>
        /// Initialize a circular arc from center, start, and end.
        /// </summary>
        [Description ("Initialize a circular arc from center, start, and end.")]
        public bool InitCircularArcFromCenterStartEnd
            (
            [Description ("Circle center")]ref DPoint3d CenterPoint,
            [Description ("Start point of arc")]ref DPoint3d StartPoint,
            [Description ("Defines end point.")]ref DPoint3d EndPoint
            )
            {
                DVector3d vector0, vector90;
                vector0 = new DVector3d (ref CenterPoint, ref StartPoint);
                vector90 = new DVector3d (ref CenterPoint, ref EndPoint);
                DVector3d unitNormal = DVector3d.Zero;
                double magnitude = unitNormal.NormalizedCrossProduct (ref vector0, ref vector90);
                double cosine = vector0.DotProduct (ref vector90);
                // Rejects start and end directions that are nearly parallel or antiparallel,
                // relative to their dot product. The sweep from atan2 is then in (0, pi), the
                // shorter way round.
                if (magnitude > Math.Abs (cosine) * Bentley.Geometry.Geometry.SmallAngle)
                    {
                    // vector90 is rebuilt perpendicular to vector0 with the same length, which
                    // makes the result a circle. The radius is taken from the start point only.
                    vector90.CrossProduct (ref unitNormal, ref vector0);
                    mVector0 = vector0;
                    mVector90 = vector90;
                    mCenter.x = CenterPoint.x;
                    mCenter.y = CenterPoint.y;
                    mCenter.z = CenterPoint.z;
                    mStartAngle = Angle.FromRadians (0);
                    mSweepAngle = Angle.Atan2 (magnitude, cosine);
                    return true;
                    }
                return false;
            }

        #endregion
        #region Operations

        /// <summary>
        /// Returns the point at an angle in parameter space.
        /// </summary>
        /// <param name="theta">Parametric angle</param>
        /// <param name="Derivative1">Computed tangent vector</param>
        /// <returns>Point on circle</returns>
        [Description ("Returns the point at an angle in parameter space.")]
        public DPoint3d PointAtAngle
            (
            [Description ("Parametric angle")]Angle theta,
            [Description ("Computed tangent vector")] out DVector3d Derivative1
            )
            {
            double s, c;
            c = theta.Cos;
            s = theta.Sin;
            Derivative1 = new DVector3d ();
            Derivative1.SumOf (ref mVector0, -s, ref mVector90, c);
            return DPoint3d.FromSumOf (ref mCenter, ref mVector0, c, ref mVector90, s);
            }


        /// <summary>
        /// Returns the point at an angle in parameter space.
        /// </summary>
        [Description ("Returns the point at an angle in parameter space.")]
        public DPoint3d PointAtAngle
            (
            [Description ("Parametric angle")]Angle theta
            )
            {
            double s, c;
            c = theta.Cos;
            s = theta.Sin;
            return DPoint3d.FromSumOf (ref mCenter, ref mVector0, c, ref mVector90, s);
            }

        /// <summary>
        /// Return true if able to compute the local xy coordinates of a space point
        ///  in the (possibly scaled and skewed) coordinate system where the ellipse is a circle.
        /// </summary>
        /// <param name="SpacePoint">Space point</param>
        /// <param name="xx">coordinates in local system.</param>
        /// <param name="yy">coordinates in local system.</param>
        /// <returns>true if the SpacePoint and ellipse span exactly a plane.</returns>
        [Description ("Return true if able to compute the local xy coordinates of a space point in the (possibly scaled and skewed) coordinate system where the ellipse is a circle.")]
        public bool PointToPlaneCoordinates
            (
            [Description ("Space point")] ref DPoint3d SpacePoint,
            [Description ("coordinates in local system.")] out double xx,
            [Description ("coordinates in local system.")] out double yy
            )
            {
            // Solve the normal equations for the coefficients of Vector0 and Vector90.
            double x11 = mVector0.DotProduct (ref mVector0);
            double x12 = mVector0.DotProduct (ref mVector90);
            double x22 = mVector90.DotProduct (ref mVector90);
            DVector3d vector = new DVector3d (ref mCenter, ref SpacePoint);
            double y1 = vector.DotProduct (ref mVector0);
            double y2 = vector.DotProduct (ref mVector90);
            return Geometry.Solve2x2 (out xx, out yy, x11, x12, x12, x22, y1, y2);
            }

        /// <summary>
        /// Returns the positional parameter [0,1] at a space point.
        /// </summary>
        [Description ("Returns the ellipse's fractional coordinate of a space point.")]
        public double FractionAtPoint
            (
            [Description ("Space point to convert to fraction.")] ref DPoint3d SpacePoint
            )
            {
            double xx, yy;
            PointToPlaneCoordinates (ref SpacePoint, out xx, out yy);
            return Angle.AngleToFractionInSweep (Angle.Atan2 (yy, xx), mStartAngle, mSweepAngle);
            }

        /// <summary>
        /// Convert a parametric angle to a fractional coordinate on the ellipse.
        /// </summary>
        [Description ("Convert a parametric angle to a fractional coordinate on the ellipse.")]
        public double FractionAtAngle
            (
            [Description ("Parametric angle")] Angle theta
            )
            {
            return Angle.AngleToFractionInSweep (theta, mStartAngle, mSweepAngle);
            }
        /// <summary>
        /// Convert a fractional coordinate to a parametric angle.
        /// </summary>
        [Description ("Convert a fractional coordinate to a parametric angle.")]
        public Angle AngleAtFraction
            (
            [Description ("Fractional coordinate")] double fraction
            )
            {
            return Angle.FromSumOf (mStartAngle, mSweepAngle, fraction);
            }

        /// <summary>
        /// Returns the point at a fractional coordinate of the arc.
        /// </summary>
        [Description ("Returns the point at a fractional coordinate of the arc.")]
        public DPoint3d PointAtFraction
            (
            [Description ("Fractional coordinate")] double fraction
            )
            {
            return PointAtAngle (AngleAtFraction (fraction));
            }

        /// <summary>
        /// Returns the point and its tangent (per radian of the parametric angle) at a fractional coordinate of the arc.
        /// </summary>
        [Description ("Returns the point and its tangent (per radian of the parametric angle) at a fractional coordinate of the arc.")]
        public DPoint3d PointAtFraction
            (
            [Description ("Fractional coordinate")] double fraction,
            [Description ("Computed tangent vector, per radian")] out DVector3d Derivative1
            )
            {
            return PointAtAngle (AngleAtFraction (fraction), out Derivative1);
            }

        /// <summary>
        /// Finds the closest ellipse point for a given space point, optionally considering only the bounded part.
        /// </summary>
        [Description ("Finds the closest ellipse point for a given space point, optionally considering only the bounded part.")]
        public void ClosestFractionAndPoint
            (
            [Description ("Space point to project.")] ref DPoint3d SpacePoint,
            [Description ("true to restrict search to bounded part of ellipse.")]bool bounded ,
            [Description ("Fractional coordinate of closest point")] out double fraction,
            [Description ("Closest point")] out DPoint3d ClosePoint
            )
            {
            double[] pPoly = new double[5];
            Angle[] pRadians = new Angle[5];
            DVector3d vector = new DVector3d (ref mCenter, ref SpacePoint);
            // These are the coefficients of d/dtheta of |C + U cos + V sin - P|^2 / 2, grouped by
            // sin, cos, cos^2 - sin^2 and sin*cos.
            double wc, ws, wcc, wcs, maxCoefficient;

            wc = -vector.DotProduct (ref mVector0);
            ws = vector.DotProduct (ref mVector90);
            wcc = -mVector0.DotProduct (ref mVector90);
            wcs = mVector0.DotProduct (ref mVector0) - mVector90.DotProduct (ref mVector90);

            Polynomials.Power.Zero (pPoly);
            Polynomials.Power.Accumulate (pPoly, Polynomials.Trig.SW, wc);
            Polynomials.Power.Accumulate (pPoly, Polynomials.Trig.CW, ws);
            Polynomials.Power.Accumulate (pPoly, Polynomials.Trig.CCminusSS, wcc);
            Polynomials.Power.Accumulate (pPoly, Polynomials.Trig.SC, wcs);
            maxCoefficient = 0.0;
            Geometry.UpdateMaxAbs (ref maxCoefficient, wc);
            Geometry.UpdateMaxAbs (ref maxCoefficient, ws);
            Geometry.UpdateMaxAbs (ref maxCoefficient, wcc);
            Geometry.UpdateMaxAbs (ref maxCoefficient, wcs);
            int numRoot;
            // The closest points are roots of the derivative of squared distance, written as a
            // trig polynomial in cos and sin. maxCoefficient is the largest coefficient magnitude,
            // which gives the solver its scale for tolerance.
            Polynomials.Trig.SolveAngles (pPoly, 4, maxCoefficient, pRadians, out numRoot);
            // No root, which can happen for a degenerate ellipse, falls back to the start point at
            // fraction 0, whether or not the search is bounded.
            if (numRoot == 0)
                {
                fraction = 0;
                ClosePoint = this.PointAtFraction (0);
                }
            else
                {
                DPoint3d candidatePoint = default(DPoint3d);
                ClosePoint = this.PointAtFraction (0.0);
                double distAtMin = ClosePoint.Distance (ref SpacePoint);

                fraction = 0;
                // On a bounded search the endpoints are candidates too, because the nearest point
                // of an arc can be an endpoint where the derivative is not zero. The start point
                // is always taken as the first candidate.
                if (bounded)
                    {
                    candidatePoint = this.PointAtFraction (1.0);
                     double distance = candidatePoint.Distance (ref SpacePoint);
                     if (distance < distAtMin)
                        {
                        fraction = 1.0;
                        distAtMin = distance;
                        ClosePoint = candidatePoint;
                        }
                    }
                int i;
                for (i = 0; i < numRoot; i++)
                    {
                    Angle theta = pRadians[i];
                    double c = theta.Cos;
                    double s = theta.Sin;
                    candidatePoint.SumOf (ref mCenter, ref mVector0, c, ref mVector90, s);
                    double distance = candidatePoint.Distance (ref SpacePoint);
                    double currentFraction = Angle.AngleToFractionInSweep (theta, mStartAngle, mSweepAngle);
                    // An unbounded search accepts any root, so the fraction can fall outside
                    // [0,1].
                    if (!bounded || (currentFraction >= 0 && currentFraction <= 1))
                        {
                        if (distance < distAtMin)
                            {
                            distAtMin = distance;
                            ClosePoint = candidatePoint;
                            fraction = currentFraction;
                            }
                        }
                    }
                }

            }

        /// <summary>
        /// Finds the closest XY ellipse point for a given space point XY, optionally considering only the bounded part.
        /// </summary>
        [Description ("Finds the closest XY ellipse point for a given space point XY, optionally considering only the bounded part.")]
        public void ClosestFractionAndPointXY
            (
            [Description ("Space point to project.")] ref DPoint3d SpacePoint,
            [Description ("true to restrict search to bounded part of ellipse.")] bool bounded,
            [Description ("Fractional coordinate of closest point")] out double fraction,
            [Description ("Closest point")] out DPoint3d ClosePoint
            )
            {
            DEllipse3d ellipse = this;
            ellipse.mVector90.z = 0.0;
            ellipse.mVector0.z = 0.0;
            ellipse.mCenter.z = 0.0;
            DPoint3d newSpacePoint = SpacePoint;
            newSpacePoint.z = 0.0;
            DPoint3d closePoint;
            ellipse.ClosestFractionAndPoint (ref newSpacePoint, bounded, out fraction, out closePoint);
            // The fraction is found on the flattened copy, but the returned point is taken on the
            // real 3D ellipse at that fraction.
            ClosePoint = PointAtFraction (fraction);
            }

        /// <summary>
        /// Replace the instance ellipse by a transform applied to an ellipse.
        /// </summary>
        [Description ("Replace the instance ellipse by a transform applied to an ellipse.")]
        public void ProductOf
            (
            [Description ("Transform to apply.")] ref DTransform3d transform,
            [Description ("Ellipse to transform.")] ref DEllipse3d ellipse
            )
            {
            mCenter.ProductOf (ref transform, ref ellipse.mCenter);
            mVector0.ProductOf (ref transform, ref ellipse.mVector0);
            mVector90.ProductOf (ref transform, ref ellipse.mVector90);
            mStartAngle = ellipse.mStartAngle;
            mSweepAngle = ellipse.mSweepAngle;
            }



        /// <summary>
        /// Find points on ellipseA, ellipseB where the ellipses appear to intersect in XY parts only.  Caller must allocate all arrays to size 4 or more.  Returns false if the ellipses are coincident.
        /// </summary>
        [Description ("Find points on ellipseA, ellipseB where the ellipses appear to intersect in XY parts only.  Caller must allocate all arrays to size 4 or more.  Returns false if the ellipses are coincident.")]
        public static bool IntersectXY
            (
            [Description ("First ellipse")] ref DEllipse3d ellipseA,
            [Description ("Second ellipse")]ref DEllipse3d ellipseB,
            [Description ("Array of 0 to 4 fractional coordinates on first ellipse.")] double[] fractionA,
            [Description ("Array of 0 to 4 points on first ellipse.")] DPoint3d[] pointA,
            [Description ("Array of 0 to 4 fractional coordinates on first ellipse.")] double[] fractionB,
            [Description ("Array of 0 to 4 poitns on second ellipse.")] DPoint3d[] pointB,
            [Description ("Number of intersections computed.")]out int NumIntersection
            )
            {
            NumIntersection = 0;
            bool result = false;
            DTransform3d transformA;
            DTransform3d inverseA;
            DTransform3d transformB;
            DTransform3d inverseB;

            DVector3d v0, v90;
            DPoint3d center;
            double areaA;
            bool validA, validB;
            v90 = ellipseA.Vector90;
            v0 = ellipseA.Vector0;
            center = ellipseA.Center;
            validA = DTransform3d.InitZProjectionWithInverse (out transformA, out inverseA, out areaA,
                                                ref center, ref v0, ref v90);
            DVector3d vB0, vB90;
            DPoint3d ctrB;
            double areaB;
            vB90 = ellipseB.Vector90;
            vB0 = ellipseB.Vector0;
            ctrB = ellipseB.Center;
            validB = DTransform3d.InitZProjectionWithInverse (out transformB, out inverseB, out areaB,
                                                ref ctrB, ref vB0, ref vB90);
            result = true;
            NumIntersection = 0;
            if (validA)
                {
                // The intersection runs in the local frame of whichever ellipse has the larger
                // projected area, which is likely the better conditioned of the two. Outputs are
                // passed in swapped order when B is chosen, so fractionA and pointA always belong
                // to ellipseA.
                if (!validB || areaA > areaB)
                    result = IntersectXY (ref ellipseA, ref inverseA,
                                 ref ellipseB,
                                 fractionA, pointA, fractionB, pointB, out NumIntersection);
                else
                    result = IntersectXY (ref ellipseB, ref inverseB,
                                 ref ellipseA,
                                 fractionB, pointB, fractionA, pointA, out NumIntersection);
                }
            else
                {
                // When neither projection is valid, true is returned with zero intersections.
                if (validB)
                    result = IntersectXY (ref ellipseB, ref inverseB,
                                  ref ellipseA,
                                    fractionB, pointB, fractionA, pointA, out NumIntersection);
                }

            return result;
            }

        private static bool IntersectXY
            (
            [Description ("")] ref DEllipse3d ellipseA,
            [Description ("")] ref DTransform3d AWorldToLocal,
            [Description ("")] ref DEllipse3d ellipseB,
            [Description ("")] double[] fractionA,
            [Description ("")] DPoint3d[] pointA,
            [Description ("")] double[] fractionB,
            [Description ("")] DPoint3d[] pointB,
            [Description ("")]out int NumIntersection
            )
            {
            NumIntersection = 0;
            Angle[] anglesA = new Angle[4], anglesB = new Angle[4];

            // Transform B to local coordinates . . .
            DEllipse3d bLocal = ellipseB;
            // In A's local frame, A is the unit circle, so only B's xy components need to go to
            // the unit-circle solver.
            bLocal.ProductOf (ref AWorldToLocal, ref ellipseB);

            bool result =
            Polynomials.Trig.SolveUnitCircleEllipseIntersection (
                bLocal.Center.x, bLocal.Center.y,
                bLocal.Vector0.x, bLocal.Vector0.y,
                bLocal.Vector90.x, bLocal.Vector90.y,
                anglesB, anglesA, out NumIntersection
            );
            int i;
            if (NumIntersection > 0)
                {
                for (i = 0; i < NumIntersection; i++)
                    {
                    // anglesA are angles on A's unit circle, and those are the same as A's
                    // parametric angles. Each is converted through its own ellipse to a fraction
                    // and a point. Intersections outside either arc's sweep are not filtered out.
                    fractionA[i] = ellipseA.FractionAtAngle (anglesA[i]);
                    fractionB[i] = ellipseB.FractionAtAngle (anglesB[i]);
                    pointA[i] = ellipseA.PointAtAngle (anglesA[i]);
                    pointB[i] = ellipseB.PointAtAngle (anglesB[i]);
                    }
                }

            return result;
            }
        #endregion

        #region Tests

        /// <summary>
        /// Test if ellipse is circular, i.e. axes are perpendicular and have the same magnitude.  Also returns radius and then normal to the plane of the ellipse.
        /// </summary>
        [Description ("Test if ellipse is circular, i.e. axes are perpendicular and have the same magnitude.  Also returns radius and then normal to the plane of the ellipse.")]
        public bool IsCircular
            (
            [Description ("Radius of circle.  If non circular, radius of a circle with same area as the ellipse.")]
            out double radius,
            [Description ("normal to plane of ellipse.")] out DVector3d normal
            )
            {
            double radius0 = mVector0.Magnitude;
            double radius90 = mVector90.Magnitude;
            double radiusMax = (radius0 > radius90) ? radius0 : radius90;
            normal = new DVector3d ();
            double cross = normal.NormalizedCrossProduct (ref mVector0, ref mVector90);
            // The cross magnitude is |v0||v90| sin, which is area/pi. Its square root is the
            // equal-area radius, and that matches the larger axis only when the axes are equal and
            // perpendicular.
            radius = Math.Sqrt (cross);
            return Math.Abs (radius - radiusMax) <= Geometry.SmallAngle * radiusMax;
            }

        /// <summary>
        /// Test if ellipse is circular, i.e. axes are perpendicular and have the same magnitude.
        /// </summary>
        [Description ("Test if ellipse is circular, i.e. axes are perpendicular and have the same magnitude.")]
        public bool IsCircular ()
            {
            double rad;
            DVector3d norm;
            return IsCircular (out rad, out norm);
            }
        /// <summary>
        /// Test if the ellipse has full circle sweep of its angular parameter.
        /// </summary>
        [Description ("Test if the ellipse has full circle sweep of its angular parameter.")]
        public bool IsFull ()
            {
            return mSweepAngle.IsFullCircle;
            }
        /// <summary>
        /// Test if the ellipse has near zero sweep of its angular parameter.
        /// </summary>
        [Description ("Test if the ellipse has near zero sweep of its angular parameter.")]
        public bool IsNearZeroSweep ()
            {
            return mSweepAngle.IsNearZero;
            }

        /// <summary>
        /// Test if the ellipse contains an angular parameter.
        /// </summary>
        [Description ("Test if the ellipse contains an angular parameter.")]
        public bool SweepContains
            (
            [Description ("Angle to test")] Angle theta
            )
            {
            return theta.InSweep (mStartAngle, mSweepAngle);
            }

        #endregion
        #region modify

        /// <summary>
        /// Extend the ellipse axes by specified signed distance.  Positive distances are outward, negative distances are inward.
        /// </summary>
        [Description ("Extend the ellipse axes by specified signed distance.  Positive distances are outward, negative distances are inward.")]
        public void ExtendAxesInPlace
            (
            [Description ("distance to extend 0 degree axis.")] double distance0,
            [Description ("Distance to extend 90 degree axis.")] double distance90
            )
            {
            // Each axis keeps its direction and gets distance added to its length. A zero-length
            // axis normalizes to nothing and stays degenerate.
            double radius0 = mVector0.NormalizeInPlace ();
            double radius90 = mVector90.NormalizeInPlace ();
            mVector0.ScaleInPlace (radius0 + distance0);
            mVector90.ScaleInPlace (radius90 + distance90);
            }

        /// <summary>
        /// Convert ellipsse to major/minor axis form.  Returns false if ellipe is degenerate.
        /// </summary>
        [Description ("Convert ellipsse to major/minor axis form.  Returns false if ellipe is degenerate.")]
        public bool GetMajorMinorData
            (
            [Description ("Center")] out DPoint3d CenterOut,
            [Description ("Matrix whose x,y columns are the major and minor axis directions.")] out DMatrix3d MatrixOut,
            [Description ("Major axis length")] out double MajorAxisLengthOut,
            [Description ("Minor axis length")] out double MinorAxisLengthOut,
            [Description ("Parametric angle of start point.")] out Angle StartAngleOut,
            [Description ("Parametric angle of end point.")] out Angle SweepAngleOut

            )
            {
            DEllipse3d ellipse = this;
            ellipse.ShiftAxesToTrueMajorMinorInPlace ();
            DVector3d vector0Out = ellipse.Vector0;
            DVector3d vector90Out = ellipse.Vector90;
            CenterOut = ellipse.Center;
            MajorAxisLengthOut = ellipse.Vector0.Magnitude;
            MinorAxisLengthOut = ellipse.Vector90.Magnitude;
            StartAngleOut = ellipse.StartAngle;
            SweepAngleOut = ellipse.SweepAngle;
            MatrixOut = new DMatrix3d ();
            if (MatrixOut.InitOrthogonalFrameFromXYVectors (ref vector0Out, ref vector90Out))
                return true;
            else
                {
                DVector3d xAxis, yAxis, zAxis;
                // On a degenerate frame, a triad built around vector0 is still returned, with
                // vector0's direction as the z column, so the out matrix is always filled.
                vector0Out.GetNormalizedTriad (out yAxis, out zAxis, out xAxis);
                MatrixOut.InitColumns (ref xAxis, ref yAxis, ref zAxis);
                return false;
                }
            }

        #endregion
        #region Arc Length

        /// <summary>
        /// Returns the arc length of the ellipse.
        /// </summary>
        [Description ("Returns the arc length of the ellipse.")]
        public double ArcLength ()
            {
            double arcLength;
            double lastArcLength;

            DMatrix3d matrix;

            double majorAxis, minorAxis;
            Angle startAngle, sweepAngle;
            DPoint3d center;

            // Integration uses the major/minor form, so the integrand depends only on the two axis
            // lengths and the parametric angle.
            GetMajorMinorData (out center, out matrix, out majorAxis, out minorAxis, out startAngle, out sweepAngle);
            int currentNumPoint = 4;
            double radians0 = startAngle.Radians;
            double sweepRadians = sweepAngle.Radians;

            double deltaStepRadians = sweepRadians * 0.25;

            double cp, cm;

            double sp = SumTangentMagnitudes (majorAxis, minorAxis,
                        radians0, sweepRadians, 2);


            cp = SumTangentMagnitudes (majorAxis, minorAxis,
                    radians0 + deltaStepRadians, deltaStepRadians, 3);
            // Offset of the first midpoint, half a step past the start, so the cm samples fall
            // between the cp samples.
            double totalDeltaStep = deltaStepRadians / 2;

            cm = SumTangentMagnitudes (majorAxis, minorAxis,
                    radians0 + totalDeltaStep, deltaStepRadians, 4);


            // Simpson's rule over the quarter-steps: sp holds the two ends, cp the interior step
            // points, cm the midpoints, weighted 1, 2 and 4, times step/6. For a full circle of
            // radius 1 every tangent magnitude is 1, so with 4 steps of pi/2 the sum is (16 + 6 +
            // 2) * (pi/2) / 6 = 2pi.
            lastArcLength = (cm * 4.0 + cp * 2.0 + sp) * deltaStepRadians * (1.0 / 6.0);
            arcLength = lastArcLength;


            int iLoop;

            // Each pass halves the step: the old midpoints join the interior points (cp = cm +
            // cp), and only the new midpoints are evaluated. At most 8 halvings, so at most 4 *
            // 2^8 = 1024 steps.
            for (iLoop = 0; iLoop < 8; iLoop++)
                {
                currentNumPoint <<= 1;
                cp = cm + cp;
                deltaStepRadians = totalDeltaStep;
                totalDeltaStep = deltaStepRadians * 0.5;

                cm = SumTangentMagnitudes (majorAxis, minorAxis,
                        radians0 + totalDeltaStep, deltaStepRadians, currentNumPoint);

                arcLength = (cm * 4.0 + cp * 2.0 + sp) * deltaStepRadians * (1.0 / 6.0);

                // Stops when two successive estimates agree to a relative LooseRelTol. If the loop
                // runs out first, the last estimate is returned without any failure signal.
                if (Math.Abs (arcLength - lastArcLength) <= Math.Abs (arcLength) * Geometry.LooseRelTol)
                    break;
                lastArcLength = arcLength;
                }

            return arcLength;

            }

        /// <summary>
        /// Returns the arc length of the ellipse, using specified Gaussian integration
        /// </summary>
        [Description ("Returns the arc length of the ellipse, using specified Gaussian integration")]
        public double ArcLength2 (
            [Description ("Maximum subinterval size, in radians")] double maxStepRadians,
            [Description ("Number of Gauss points per interval")] int numGauss
            )
            {
            TangentMagnitudeAtRadiansFunction integrand = new TangentMagnitudeAtRadiansFunction (ref this);
            // Integrates the tangent magnitude from the start to the end angle. A negative sweep
            // reverses the limits.
            return GaussianQuadrature.Integrate (integrand, StartAngle.Radians, EndAngle.Radians, maxStepRadians, numGauss);
            }
        /// <summary>
        /// Compute the fraction of (bounded) ellipse at which arc length is reached. Return true if achieved.
        /// </summary>
        [Description ("Compute the fraction of (bounded) ellipse at which arc length is reached. Return true if achieved.")]
        public bool ArcLengthToFraction
            (
            [Description ("Arc length to find.  Must be positive and at most the arc length of the ellipse.")] double arcLength,
            [Description ("Computed fraction.   0 if requested arcLength is negative, 1 if requested is larger than possible.")] out double fraction
            )
            {
            Angle sweep = SweepAngle;          // Sweep of this ellipse ...
            double sweepRadians = sweep.Radians;
            fraction = 0.0;
            // A negative side is non informative -- fraction would be 0.
            if (arcLength < 0.0)
                {
                return false;
                }

            // Iteration starts at fraction 1 with the full length, so a request equal to the total
            // converges on the first step.
            double trailingArcLength = ArcLength ();        // This is the total actual arcLength.  We intend to find the matching fraction for input arcLength
            double trailingFraction = 1.0;          // Start the iteration from the end of the arc.
            DPoint3d pointPivot;
            if (arcLength > trailingArcLength)
                {
                // Requested length exceeds the arc length.
                fraction = 1.0;
                return false;       // this is a failure indication.
                }

            DVector3d derivative;
            // derivative is the tangent at the current fraction, per radian of the parametric
            // angle.
            pointPivot = PointAtFraction (1.0, out derivative);
            int iLoop;
            // At most 20 Newton steps. Once they are used up, false is returned with fraction
            // still 0.
            for (iLoop = 0; iLoop < 20; iLoop++)
                {
                double delta = (arcLength - trailingArcLength);
                // Newton step on fraction: d(length)/d(fraction) = |tangent| * sweep. A length
                // deficit of 0.1 where the tangent is 2 and the sweep is pi/2 moves the fraction
                // by about 0.1 / pi.
                double f = delta / (derivative.Magnitude * sweepRadians);
                trailingFraction += f;
                // No point in refining to within roundoff ...
                if (Math.Abs (f) < Geometry.LooseRelTol)
                    {
                    fraction = trailingFraction;
                    return true;
                    }

                pointPivot = PointAtFraction (trailingFraction, out derivative);
                DEllipse3d trailingEllipse = this;
                trailingEllipse.mSweepAngle = Angle.FromRadians (mSweepAngle.Radians * trailingFraction);
                // The length up to the current fraction is recomputed from scratch by integrating
                // a copy of the ellipse whose sweep is scaled by that fraction. Each Newton step
                // therefore costs a full ArcLength call.
                trailingArcLength = trailingEllipse.ArcLength ();
                }
            return false;           // failure.
            }

        #endregion

        /// <summary>
        /// Sum tangent magnitudes of a pure major/minor ellipse at regularly spaced points.
        /// </summary>
        [Description ("Sum tangent magnitudes of a pure major/minor ellipse at regularly spaced points.")]
        private static double SumTangentMagnitudes
            (
            [Description ("x axis length")] double a,
            [Description ("y axis length")] double b,
            [Description ("parametric start angle.")] double startRadians,
            [Description ("parametric angle step.")] double stepRadians,
            [Description ("number of points.")] int numPoint
            )
            {
            double g = 0.0;
            double cthk, sthk, theta;
            double a2 = a * a;
            double b2 = b * b;
            int i;
            for (i = 0; i < numPoint; i++)
                {
                theta = i * stepRadians + startRadians;
                cthk = Math.Cos (theta);
                sthk = Math.Sin (theta);
                // Tangent magnitude of x = a cos t, y = b sin t is sqrt(a^2 sin^2 t + b^2 cos^2
                // t). For a = 2, b = 1 at t = 0 this gives 1; at t = pi/2 it gives 2.
                g += Math.Sqrt (cthk * cthk * b2 + sthk * sthk * a2);
                }
            return g;
            }

        /// <summary>
        /// Shift axes so that the 0-degree axis points to a specified angle in prior parameter space
        /// </summary>
        [Description ("Shift axes so that the 0-degree axis points to a specified angle in prior parameter space")]
        public void ShiftAxesInPlace
            (
            [Description ("Angle parameter in space of the input ellipse.")] Angle theta
            )
            {
            double c = theta.Cos;
            double s = theta.Sin;
            // The axes are rotated within the parameter space and the start angle is shifted back
            // by theta, so the traced points stay the same.
            DVector3d Vector0A = DVector3d.FromSumOf (ref mVector0, c, ref mVector90, s);
            DVector3d Vector90A = DVector3d.FromSumOf (ref mVector0, -s, ref mVector90, c);
            Angle StartAngleA = Angle.FromRadians (mStartAngle.Radians - theta.Radians);
            mVector0 = Vector0A;
            mVector90 = Vector90A;
            mStartAngle = StartAngleA;
            }

        /// <summary>
        /// Shift axes so that they are perpendicular, with the 0-degree axis the major one.  The points of the ellipse stay the same.
        /// </summary>
        [Description ("Shift axes so that they are perpendicular, with the 0-degree axis the major one.  The points of the ellipse stay the same.")]
        public void ShiftAxesToTrueMajorMinorInPlace ()
            {
            double c, s;
            // Same half-angle rule as DVector3d.ImplicitJacobiStep: the rotated axes are
            // perpendicular, and the one from the positive root is the longer.
            Trig.HalfAngleFunctions (out c, out s,
                mVector0.DotProduct (ref mVector0) - mVector90.DotProduct (ref mVector90),
                mVector0.DotProduct (ref mVector90) * 2.0);
            ShiftAxesInPlace (Angle.Atan2 (s, c));
            }

        /// <summary>
        /// Alter start and end angles to reverse the direction of the arc.
        /// </summary>
        [Description ("Alter start and end angles to reverse the direction of the arc.")]
        public void ReverseInPlace ()
            {
            // The new start is the old end and the sweep changes sign, so the same points are
            // traced backward.
            mStartAngle = Angle.FromSumOf (mStartAngle, mSweepAngle);
            mSweepAngle.NegateInPlace ();
            }

        /// <summary>
        /// Replace the start and end angles.
        /// </summary>
        [Description ("Replace the start and end angles.")]
        public void SetAngleRange
            (
            [Description ("Parametric start angle")] Angle StartAngle,
            [Description ("Parametric end angle")] Angle EndAngle
            )
            {
            mStartAngle = StartAngle;
            // The sweep is the plain difference of the two angles, so its sign follows the
            // argument order.
            mSweepAngle = EndAngle - StartAngle;
            }

        /// <summary>
        /// Replace the sweep angle.
        /// </summary>
        [Description ("Replace the sweep angle.")]
         public void SetSweepAngle
            (
            [Description ("Sweep angle")] Angle Sweep
            )
            {
            mSweepAngle = Sweep;
            }

        /// <summary>
        /// Replace both the start and sweep angle so that it covers the complementary arc, starting at the former endpoint and sweeping the same forward direction.
        /// </summary>
        [Description ("Replace both the start and sweep angle so that it covers the complementary arc, starting at the former endpoint and sweeping the same forward direction.")]
        public void ForwardComplementInPlace ()
            {
            mStartAngle = Angle.FromSumOf (mStartAngle, mSweepAngle);
            mSweepAngle = mSweepAngle.ForwardComplement ();
            }

        /// <summary>
        /// Update the sweep angle so that it covers the complementary arc, 
        /// beginning at the start point and proceeding to the end in the opposite sweep direction.
        /// </summary>
        [Description ("Update the sweep angle so that it covers the complementary arc, beginning at the start point and proceeding to the end in the opposite sweep direction.")]
        public void ReverseComplementInPlace ()
            {
            mSweepAngle = mSweepAngle.ReverseComplement ();
            }

        /// <summary>
        /// Initialize as a circular arc  with given start point, end point, and length.  Return false if the points and vectors are coplanar.
        /// </summary>
        [Description ("Initialize as a circular arc  with given start point, end point, and length.  Return false if the points and vectors are coplanar.")]
        public bool InitCircularArcFromStartEndArcLength
            (
            [Description ("Arc start point.")] ref DPoint3d StartPoint,
            [Description ("Arc end point.")] ref DPoint3d EndPoint,
            [Description ("Length of arc.")] double ArcLength,
            [Description ("Additional in-plane vector.  The arc bulge is in the direction of this vector.")] ref DVector3d PlaneVector
            )
            {
            bool result = false;
            double halfAngle, chordRatio, angleStep;
            int numIter;
            double chordLength = StartPoint.Distance (ref EndPoint);
            angleStep = Geometry.SmallAngle;
            // An arc no longer than its chord has no solution, and false is returned.
            if (chordLength < ArcLength)
                {
                // Ratio of chord to arc, sin(u)/u with u the half angle. Newton solves sin u = u *
                // chordRatio. The starting guess is chosen by how close the ratio is to 1.
                chordRatio = chordLength / ArcLength;
                if (chordRatio < Bentley.Geometry.Module.ChordRatioLimit)
                    halfAngle = (1.0 - chordRatio * (Math.PI / 4.0)) * Math.PI;
                else
                    halfAngle = Math.Sqrt ((1.0 - chordRatio) * 6.0);

                /* Iterate using Newton steps */
                angleStep = 1;
                numIter = 0;
                while (Math.Abs (angleStep) > Geometry.SmallAngle
                    )
                    {
                    if (halfAngle > Bentley.Geometry.Angle.PI.Radians)
                        halfAngle = Bentley.Geometry.Angle.PI.Radians;

                    // Clamps keep u in a range where the Newton step stays meaningful. A collapse
                    // below the minimum restarts at pi/2.
                    if (halfAngle < Bentley.Geometry.Module.MinimumHalfAngle)
                        halfAngle = 0.5 * Bentley.Geometry.Angle.PI.Radians;

                    angleStep = (Math.Sin (halfAngle) - halfAngle * chordRatio) / (Math.Cos (halfAngle) - chordRatio);

                    halfAngle = halfAngle - angleStep;
                    numIter++;
                    if (numIter >= 20)
                        break;
                    }

                if (Math.Abs (angleStep) < Geometry.SmallAngle)
                    {
                    DVector3d u = new DVector3d (ref StartPoint, ref EndPoint);

                    double centerOffset;
                    DMatrix3d matrix = new DMatrix3d ();
                    DVector3d vectorV, vectorU;
                    if (matrix.InitOrthogonalFrameFromXYVectors (ref u, ref PlaneVector)
                        && Geometry.SafeDivide (out centerOffset, Math.Cos (halfAngle) * chordLength, Math.Sin (halfAngle) * 2, 1.0))
                        {
                        vectorU = matrix.GetColumn (2);
                        vectorV = matrix.GetColumn (1);

                        // The center is at the chord midpoint, offset across the chord by
                        // (chord/2) cot u, with its sign set by PlaneVector.
                        DPoint3d center = DPoint3d.FromSumOf (ref StartPoint, ref u, 0.5, ref vectorV, -centerOffset);

                        DVector3d vector0 = new DVector3d (ref center, ref StartPoint);
                        DVector3d vector90 = DVector3d.Zero;
                        vector90.CrossProduct (ref vector0, ref vectorU);
                        // u is the half angle, so the full sweep is 2u.
                        this = new DEllipse3d (ref center, ref vector0, ref vector90, Angle.Zero, Angle.FromRadians (halfAngle * 2));
                        result = true;
                        }
                    }
                }
            return result;
            }

        }
    }
