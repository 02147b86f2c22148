/*
 * Models a ray in 3D as an origin point plus a direction vector that is not normalized, so that
 * origin + fraction * direction gives the point at any fraction, with fraction 1 at origin +
 * direction. Private constructors store or derive the two fields, and the public static factories
 * all build through them, putting z = 0 in the xy forms. Point evaluation, projection of a space
 * point onto the ray, and transformation read or write those same two fields. The static
 * intersection and closest-approach methods each reduce a pair of rays to a 2x2 linear system
 * solved by Geometry.Solve2x2 and then evaluate the resulting fractions back into points.
 */
using System;
using System.ComponentModel;

namespace Bentley.Geometry
{
    /// <summary>
    /// A DRay3d is a (finite or infinite) ray with origin and direction.
    /// </summary>
    [Serializable()]
    public partial struct DRay3d
        {
        /// <summary>
        /// Point reached at fraction 0; every point evaluation adds a multiple of the direction to
        /// this.
        /// </summary>
        internal DPoint3d       mOrigin;
        /// <summary>
        /// Kept at its given length, so its magnitude sets the scale of fractions: with direction
        /// (2,0,0), fraction 0.5 is one unit from the origin.
        /// </summary>
        internal DVector3d      mDirection;


        /// <summary>
        /// Property read for origin.
        /// </summary>
        public DPoint3d Origin
            {
            [
            Description("Property read for origin.")
            ]
            get { return mOrigin; }
            [
            Description("Property write for origin.")
            ]
            [
            param: Description ("Ray origin")
            ]
            set { mOrigin = value; }
            }

        /// <summary>
        /// Property read for (non-normalized) direction vector.
        /// </summary>
        public DVector3d Direction
            {
            [
            Description("Property read for (non-normalized) direction vector.")
            ]
            get { return mDirection; }
            [
            Description("Property write for (non-normalized) direction vector.")
            ]
            [
            param: Description ("Ray direction")
            ]
            set { mDirection = value; }
            }

        /// <summary>
        /// Property read for normalized direction vector.
        /// </summary>
        public DVector3d NormalizedDirection
            {
            // Normalizes a local copy, so the stored direction and every fraction computed from it
            // stay unchanged.
            [
            Description("Property read for normalized direction vector.")
            ]
            get { DVector3d normalized = mDirection; normalized.NormalizeInPlace (); return normalized; }
            }
            
        /// <summary>
        /// Property read for length from origin to parameter 1.  (Length of non-normalized direction vector).
        /// </summary>
        public double Length
            {
            // Equals the distance from fraction 0 to fraction 1, e.g. direction (3,4,12) gives 13.
            [
            Description("Property read for length from origin to parameter 1. (Length of non-normalized direction vector).")
            ]
            get { return mDirection.Magnitude;}
            }
            
        /// <summary>
        /// Property read for length from xy origin to xy parameter 1.  (Length of non-normalized xy direction vector).
        /// </summary>
        public double LengthXY
            {
            // Ignores z, so direction (3,4,12) gives 5; a direction along z alone gives 0.
            [
            Description("Property read for length from xy origin to xy parameter 1. (Length of non-normalized xy direction vector).")
            ]
            get { return mDirection.MagnitudeXY;}
            }
        
        
        /// <summary>
        /// Constructor from origin and direction as xyz components.
        /// </summary>
        [
        Description("Constructor from origin and direction as xyz components.")
        ]
        private DRay3d
            (
            [
            Description("Origin x")
            ]double    ax,
            [
            Description("Origin y")
            ]double    ay,
            [
            Description("Origin z")
            ]double    az,
            [
            Description("Direction x")
            ]double    dx,
            [
            Description("Direction y")
            ]double    dy,
            [
            Description("Direction z")
            ]double    dz
            )
            {
            // Both fields are assigned here because a struct constructor must set every field
            // before it returns.
            this.mOrigin = new DPoint3d(ax,ay,az);
            this.mDirection = new DVector3d(dx,dy,dz);
            }


        /// <summary>
        /// Constructor from origin and direction.
        /// </summary>
        [
        Description("Constructor from origin and direction.")
        ]
        private DRay3d
            (
            [
            Description("Origin")
            ]ref DPoint3d origin,
            [
            Description("Direction")
            ]ref DVector3d direction
            )
            {
            // The ref parameters only avoid copying on the call; the values are copied into the
            // fields, so later changes to the caller's variables do not affect this ray.
            this.mOrigin = origin;
            this.mDirection = direction;
            }


        /// <summary>
        /// Constructor from origin and target, which is reached at fraction 1.
        /// </summary>
        [
        Description("Constructor from origin and target, which is reached at fraction 1.")
        ]
        private DRay3d
            (
            [
            Description("Origin")
            ]ref DPoint3d origin,
            [
            Description("Target")
            ]ref DPoint3d target
            )
            {
            // The direction is target minus origin, so the target is reached at fraction 1 and
            // fraction 0.5 is the midpoint.
            this.mOrigin = origin;
            this.mDirection = new DVector3d (ref origin, ref target);
            }


        /// <summary>
        /// Returns a DRay3d from origin and direction given as xy components.
        /// </summary>
        [
        Description("Returns a DRay3d from origin and direction given as xy components.")
        ]
        public static DRay3d FromOriginAndDirection
            (
            [
            Description("Origin x")
            ]double    ax,
            [
            Description("Origin y")
            ]double    ay,
            [
            Description("Direction x")
            ]double    dx,
            [
            Description("Direction y")
            ]double    dy
            )
            {
            // Places the ray in the z = 0 plane with a direction that has no z part, so every
            // point it yields also has z = 0.
            return new DRay3d(ax,ay,0.0,dx,dy,0.0);
            }

        /// <summary>
        /// Returns a __THSITYPE__ from origin point and direction vector given by xyz components.
        /// </summary>
        [
        Description("Returns a __THSITYPE__ from origin point and direction vector given by xyz components.")
        ]
        public static DRay3d FromOriginAndDirection
            (
            [
            Description("Origin x")
            ]double    ax,
            [
            Description("Origin y")
            ]double    ay,
            [
            Description("Origin z")
            ]double    az,
            [
            Description("Direction x")
            ]double    dx,
            [
            Description("Direction y")
            ]double    dy,
            [
            Description("Direction z")
            ]double    dz
            )
            {
            // The six components are passed unchanged to the private constructor.
            return new DRay3d(ax,ay,az,dx,dy,dz);
            }


        /// <summary>
        /// Returns a DRay3d with origin and target point given as xy components.
        /// </summary>
        [
        Description("Returns a DRay3d with origin and target point given as xy components.")
        ]
        public static DRay3d FromOriginAndTarget
            (
            [
            Description("Origin x")
            ]double    ax,
            [
            Description("Origin y")
            ]double    ay,
            [
            Description("Target x")
            ]double    bx,
            [
            Description("Target y")
            ]double    by
            )
            {
            // The direction is formed as target minus origin here, e.g. origin (1,1) and target
            // (4,5) give direction (3,4), so the target is at fraction 1.
            return new DRay3d (ax,ay,0.0,bx-ax,by-ay,0.0);
            }

        /// <summary>
        /// Returns a __THSITYPE__ from origin and target points given by xyz components.
        /// </summary>
        [
        Description("Returns a __THSITYPE__ from origin and target points given by xyz components.")
        ]
        public static DRay3d FromOriginAndTarget
            (
            [
            Description("Origin x")
            ]double    ax,
            [
            Description("Origin y")
            ]double    ay,
            [
            Description("Origin z")
            ]double    az,
            [
            Description("Target x")
            ]double    bx,
            [
            Description("Target y")
            ]double    by,
            [
            Description("Target z")
            ]double    bz
            )
            {
            // The same subtraction as the xy form, applied to all three components.
            return new DRay3d(ax,ay,az,bx-ax,by-ay,bz-az);
            }


        /// <summary>
        /// Return a DRay3d with given origin and direction
        /// </summary>
        [
        Description("Return a DRay3d with given origin and direction")
        ]
        public static DRay3d FromOriginAndDirection
        (
        [Description ("Origin")]
        ref DPoint3d origin,
        [Description ("Direction")]
        ref DVector3d direction
        )
            {
            // Delegates to the origin-and-direction constructor, which copies both values.
            return new DRay3d (ref origin,ref direction);
            }


        /// <summary>
        /// Returns a DRay3d with given origin and target.
        /// </summary>
        [
        Description("Returns a DRay3d with given origin and target.")
        ]
        public static DRay3d FromOriginAndTarget
            (
            [
            Description("Origin")
            ] ref DPoint3d   origin,
            [
            Description("Target")
            ] ref DPoint3d   target
            )
            {
            // Overload resolution picks the origin-and-target constructor because the second
            // argument is a DPoint3d, so the direction becomes target minus origin.
            return new DRay3d(ref origin,ref target);
            }


///<summary>
/// Returns point and 2 derivatives at fractional position.
///</summary>
        [
        Description("Returns point and 2 derivatives at fractional position.")
        ]
        public DPoint3d PointAtFraction
            (
            [Description("fractional position")]
            double      fraction,
            [Description("Computed first derivative")]
            out DVector3d Derivative1,
            [Description("Compuated second derivative")]
            out DVector3d Derivative2
            )
            {
            // The ray is linear in the fraction, so the first derivative is the stored direction
            // at every fraction.
            Derivative1 = this.mDirection;
            // Always zero, because the direction does not change along the ray.
            Derivative2 = DVector3d.Zero;
            // Gives origin + fraction * direction; fractions outside 0..1 extrapolate past either
            // end.
            return DPoint3d.FromSumOf (ref this.mOrigin, ref Derivative1, fraction);
            }


        /// <summary>
        /// Returns a point and derivative at fractional position.
        /// </summary>
        [
        Description("Returns a point and derivative at fractional position.")
        ]
        public DPoint3d PointAtFraction
            (
            [Description("fractional position")]
            double      fraction,
            [Description("Computed first derivative")]
            out DVector3d Derivative1
            )
            {
            // Same result as the three-output overload, without the zero second derivative.
            Derivative1 = this.mDirection;
            return DPoint3d.FromSumOf (ref this.mOrigin, ref Derivative1, fraction);
            }


        /// <summary>
        /// Returns a point at fractional position.
        /// </summary>
        [
        Description("Returns a point at fractional position.")
        ]
        public DPoint3d PointAtFraction
            (
            [Description("fractional position")]
            double      fraction
            )
            {
            // E.g. origin (1,0,0), direction (2,2,0), fraction 0.5 gives (2,1,0).
            return DPoint3d.FromSumOf (ref this.mOrigin, ref this.mDirection, fraction);
            }


        /// <summary>
        /// Returns the fractional coordinate of the closest unbounded ray point to a SpacePoint
        /// </summary>
        [
        Description("Returns the fractional coordinate of the closest unbounded ray point to a SpacePoint")
        ]
        public double FractionAtPoint
            (
            [Description("Space point to project to the unbounded ray")]
            ref DPoint3d SpacePoint
            )
            {
            // The fraction is the dot of the direction with (SpacePoint - origin), divided by the
            // squared direction length, which gives the foot of the perpendicular from the point.
            double fraction;
            // Vector from the ray origin to the space point.
            DVector3d vector = new DVector3d (ref this.mOrigin, ref SpacePoint);

            // Worked case: origin (0,0,0), direction (2,0,0), point (3,5,0) gives 6 / 4 = 1.5, so
            // no clamping is applied here. A zero-length direction falls back to the 0.0 passed
            // last, which maps to the origin.
            Geometry.SafeDivide (out fraction, this.mDirection.DotProduct (ref vector), this.mDirection.DotProduct (ref this.mDirection), 0.0);
            return fraction;
            }


        /// <summary>
        /// Compute closest point and fractional position to a SpacePoint, optionally restricting to bounded ray.
        /// </summary>
        [
        Description("Compute closest point and fractional position to a SpacePoint, optionally restricting to bounded ray.")
        ]
        public void ClosestFractionAndPoint
            (
            [Description("SpacePoint")]
            ref DPoint3d SpacePoint,
            [Description("true to restrict to bounded ray.")]
            bool bounded,
            [Description("computed fractional position")]
            out double    fraction,
            [Description("Computed closest point")]
            out DPoint3d ClosePoint
            )
            {
            // Same projection as FractionAtPoint, repeated inline so the fraction can be clamped
            // before the point is built.
            DVector3d vector = new DVector3d (ref this.mOrigin, ref SpacePoint);
            // Unclamped fraction, from the dot with the origin-to-point vector over the squared
            // direction length; a zero direction gives 0.
            Geometry.SafeDivide (out fraction, this.mDirection.DotProduct (ref vector), this.mDirection.DotProduct (ref this.mDirection), 0.0);
            // Clamping to 0..1 treats the ray as the segment from the origin to origin +
            // direction. Above, 1.5 becomes 1 and the close point becomes (2,0,0), the segment's
            // far end.
            if (bounded)
                {
                if (fraction > 1.0)
                    {
                    fraction = 1.0;
                    }
                else if (fraction < 0.0)
                    {
                    fraction = 0.0;
                    }
                }

            // The point is built from the final, possibly clamped, fraction, so the fraction and
            // the point always agree.
            ClosePoint = DPoint3d.FromSumOf (ref this.mOrigin, ref this.mDirection, fraction);
            }


        /// <summary>
        /// Compute closest point and fractional position to a SpacePoint, using only xy parts and optionally restricting to bounded ray.
        /// </summary>
        [
        Description("Compute closest point and fractional position to a SpacePoint, using only xy parts and optionally restricting to bounded ray.")
        ]
        public void ClosestFractionAndPointXY
            (
            [Description("SpacePoint")]
            ref DPoint3d SpacePoint,
            [Description("true to restrict to bounded ray.")]
            bool bounded,
            [Description("computed fractional coordinate")]
            out double    fraction,
            [Description("computed point on ray.")]
            out DPoint3d ClosePoint
            )
            {
            // Same as ClosestFractionAndPoint, but both dot products ignore z, so the fraction
            // comes from the projection onto the xy plane.
            DVector3d vector = new DVector3d (ref this.mOrigin, ref SpacePoint);
            // An xy length of zero, as with a direction along z alone, makes the fraction fall
            // back to 0.
            Geometry.SafeDivide (out fraction, this.mDirection.DotProductXY (ref vector), this.mDirection.DotProductXY (ref this.mDirection), 0.0);
            // The 0..1 clamp is applied to the xy-derived fraction.
            if (bounded)
                {
                if (fraction > 1.0)
                    {
                    fraction = 1.0;
                    }
                else if (fraction < 0.0)
                    {
                    fraction = 0.0;
                    }
                }

            // The point uses the full 3D direction, so its z follows the ray rather than the space
            // point. E.g. origin (0,0,0), direction (1,0,5), point (2,3,9): fraction 2/1 = 2,
            // close point (2,0,10).
            ClosePoint = DPoint3d.FromSumOf (ref this.mOrigin, ref this.mDirection, fraction);
            }


        /// <summary>
        /// Apply a transform to the DRay3d
        /// </summary>
        [
        Description("Apply a transform to the DRay3d")
        ]
        public void ProductOf
        (
        [Description ("Transform to apply.")]
        ref DTransform3d transform,
        [Description ("Ray to transform")]
        ref DRay3d ray
        )
            {
            // Overwrites this ray with the transformed copy of the ray argument; origin and
            // direction go through their own ProductOf methods.
            this.mOrigin.ProductOf (ref transform, ref ray.mOrigin);
            // Each step writes a different field and reads only the matching field of the ray
            // argument, so the same ray can be passed as both this and the argument.
            this.mDirection.ProductOf (ref transform,  ref ray.mDirection);
            }


        /// <summary>
        /// Compute the (apparent) intersection of the xy parts of two (unbounded) rays.
        /// </summary>
        [
        Description("Compute the (apparent) intersection of the xy parts of two (unbounded) rays.")
        ]
        public static bool IntersectXY
            (
            [Description ("First ray")]
            ref DRay3d rayA,
            [Description ("Second ray")]
            ref DRay3d rayB,
            [Description ("fractional position on first ray")]
            out double fractionA,
            [Description ("coordinates on first ray")]
            out DPoint3d pointA,
            [Description ("fractional position on second ray")]
            out double fractionB,
            [Description ("coordinates on second ray")]
            out DPoint3d pointB
            )
            {
            // Solves origin A + fA * u = origin B + fB * v in x and y only; z is ignored, so the
            // rays need not meet in 3D.
            bool bOK;
            DVector3d vector;
            DVector3d uVector;
            DVector3d vVector;
            // Copies taken from the rays; these directions scale the fractions, so fractions are
            // in units of each ray's own direction.
            uVector = rayA.mDirection;
            vVector = rayB.mDirection;
            // Right-hand side of the system: the vector from origin A to origin B.
            vector = new DVector3d (ref rayA.mOrigin, ref rayB.mOrigin);
            // Rows are ux*fA - vx*fB = dx and uy*fA - vy*fB = dy, e.g. A from (0,0) along (1,0)
            // and B from (2,-1) along (0,1) give fA = 2, fB = 1. Parallel xy directions make the
            // matrix singular, and bOK then reports the failure.
            bOK = Geometry.Solve2x2 (out fractionA, out fractionB,
                                    uVector.x, -vVector.x, uVector.y, -vVector.y, vector.x, vector.y
                                    );
            // The points are computed whatever bOK returns, so callers should check the result
            // before using them.
            pointA = DPoint3d.FromSumOf (ref rayA.mOrigin, ref uVector, fractionA);
            // pointA and pointB share x and y when the solve succeeds but can differ in z, which
            // is why the intersection is only apparent in xy.
            pointB = DPoint3d.FromSumOf (ref rayB.mOrigin, ref vVector, fractionB);
            return bOK;
            }


        /// <summary>
        /// Compute the segment joining to (unbounded) rays at their closest approach.  Return false if parallel or colinear.
        /// </summary>
        [
        Description("Compute the segment joining to (unbounded) rays at their closest approach.  Return false if parallel or colinear.")
        ]
        public static bool ClosestApproachSegment
            (
            [Description ("first ray")]
            ref DRay3d rayA,
            [Description ("second ray")]
            ref DRay3d rayB,
            [Description ("segment joining the closest approach points")]
            out DSegment3d segment,
            [Description ("fractional position on first ray")]
            out double fractionA,
            [Description ("fractional position on second ray")]
            out double fractionB
            )
            {
            // Works with unit directions so the solved values fA and fB are distances along each
            // ray, converted to fractions at the end.
            double fA, fB, ab;
            bool bOK;
            DVector3d vectorAB, uHatNA, vHatNA;
            double magU, magV;
            DPoint3d pointA, pointB;
            // Local copies of the origins and directions, so normalizing and the ref arguments
            // below never modify the input rays.
            DPoint3d aOrigin = rayA.mOrigin;
            DPoint3d bOrigin = rayB.mOrigin;
            uHatNA = rayA.mDirection;
            vHatNA = rayB.mDirection;
            // The return value is kept as the original direction length; it becomes the divisor
            // that turns distances back into fractions.
            magU = uHatNA.NormalizeInPlace ();
            magV = vHatNA.NormalizeInPlace ();
            // Vector from origin A to origin B, used in both right-hand sides.
            vectorAB = new DVector3d (ref aOrigin, ref bOrigin);

            // With unit vectors this dot product is the cosine of the angle between the rays; it
            // is ±1 when they are parallel.
            ab = uHatNA.DotProduct (ref vHatNA);
            // The two rows say the joining vector (A + fA u) - (B + fB v) is perpendicular to u
            // and to v: fA - ab*fB = AB·u and ab*fA - fB = AB·v. The determinant is ab² - 1, so
            // parallel or colinear rays give a singular system and bOK is false.
            bOK = Geometry.Solve2x2 (out fA, out fB,
                    1.0, -ab, ab, -1.0,
                    vectorAB.DotProduct(ref uHatNA),
                    vectorAB.DotProduct(ref vHatNA)
                    );
            // Closest points are evaluated with the unit directions, since fA and fB are
            // distances, not fractions.
            pointA = DPoint3d.FromSumOf (ref aOrigin, ref uHatNA, fA);
            pointB = DPoint3d.FromSumOf (ref bOrigin, ref vHatNA, fB);
            // Dividing a distance by the direction length gives a fraction, e.g. distance 6 along
            // a direction of length 3 gives fraction 2. A zero-length direction gives fraction 0
            // and the result false.
            bOK &= Geometry.SafeDivide (out fractionA, fA, magU, 0.0);
            // The &= keeps any earlier failure, so the result is true only if the solve and both
            // divisions succeed.
            bOK &= Geometry.SafeDivide (out fractionB, fB, magV, 0.0);
            // The segment runs from the point on ray A to the point on ray B; its length is the
            // closest distance between the rays.
            segment = new DSegment3d (ref pointA, ref pointB);
            return bOK;
            }

        
        }
    }
