using System;
using System.Runtime.InteropServices;
using ComponentModel = System.ComponentModel;
namespace Bentley.Geometry
    {
///<summary>
///<para>Plane (in 3D) with its origin as a inside point, and a normal vector pointing out of the plane.</para>
///</summary>
    [Serializable]
    public struct  DPlane3d
        {
        private DPoint3d mOrigin;
        private DVector3d mNormal;
        /// <summary>
        /// <para>Reference point on the plane.</para>
        /// </summary>
         public DPoint3d Origin
            {
            [ComponentModel.DescriptionAttribute("Reference point on the plane.")]
            get
                { 
                return mOrigin;
                }
            [ComponentModel.DescriptionAttribute("Property writer for origin.")]
            [param: ComponentModel.DescriptionAttribute("New Origin")]
            set
                { 
                mOrigin = value;
                }
            }


/// <summary>
        /// <para>Normal to the plane, of arbitrary length, (which need not be a unit length)</para>
        /// </summary>
        public DVector3d Normal
            {
            [ComponentModel.DescriptionAttribute("Vector perpendicular to plane.")]
            get
                { 
                return mNormal;
                }
            [ComponentModel.DescriptionAttribute("Property writer for plane normal.")]
            [param: ComponentModel.DescriptionAttribute("New Normal")]
            set
                { 
                mNormal = value;
                }
            }
        ///<summary>
        ///<para>Constructor.  Z-component of origin point and normal vector are presumed to be zero.</para>
        ///</summary>
        ///<param name="ax">x-coordinate of plane origin point</param>
        ///<param name="ay">y-coordinate of plane origin point</param>
        ///<param name="nx">x-component of plane normal</param>
        ///<param name="ny">y-component of plane normal</param>
        [ComponentModel.DescriptionAttribute("Constructor from xy coordiantes of both origin and normal, with implied zero for all z components.")]
        public DPlane3d
                (
                [ComponentModel.DescriptionAttribute("Origin x")]double ax,
                [ComponentModel.DescriptionAttribute("Origin y")]double ay,
                [ComponentModel.DescriptionAttribute("Normal x")]double nx,
                [ComponentModel.DescriptionAttribute("Normal y")]double ny
                )
            {
            mOrigin = new DPoint3d(ax, ay, 0.0);
            mNormal = new DVector3d(nx, ny, 0.0);
            }
        ///<summary>
        ///<para>Constructor.</para>
        ///</summary>
        ///<param name="ax">x-coordinate of plane origin point</param>
        ///<param name="ay">y-coordinate of plane origin point</param>
        ///<param name="az">z-coordinate of plane origin point</param>
        ///<param name="nx">x-component of plane normal</param>
        ///<param name="ny">y-component of plane normal</param>
        ///<param name="nz">z-component of plane normal</param>
        [ComponentModel.DescriptionAttribute("Constructor from xyz components of both origin and normal.")]
        public DPlane3d
                (
                [ComponentModel.DescriptionAttribute("Origin x")]double ax,
                [ComponentModel.DescriptionAttribute("Origin y")]double ay,
                [ComponentModel.DescriptionAttribute("Origin z")]double az,
                [ComponentModel.DescriptionAttribute("Normal x")]double nx,
                [ComponentModel.DescriptionAttribute("Normal y")]double ny,
                [ComponentModel.DescriptionAttribute("Normal z")]double nz
                )
            {
            mOrigin = new DPoint3d(ax, ay, az);
            mNormal = new DVector3d(nx, ny, nz);
            }


        /// <summary>
        /// <para>Returns dot product of a specified vectors with the plane normal.
        /// </para>
        /// <para>If this returns zero, the vector V is parallel to the plane.</para>
        /// </summary>
        [ComponentModel.DescriptionAttribute("Return the dot product of the plane normal with a vector. If the plane normal is a unit vector, this is the length of the parameter direction perpendicular to the plane.")]
        public double Evaluate([ComponentModel.DescriptionAttribute("Vector for dot product")]ref DVector3d Vector
            )
            {
            return mNormal.DotProduct(ref Vector);
            }
        ///<summary>
        ///<para>Returns dot product of the plane normal with the vector from the plane origin to a specified point.
        ///</para><para>If the point is in the plane, this will be zero.
        ///</para>
        ///</summary>
        [ComponentModel.DescriptionAttribute("Return the dot product of the plane normal with the vector from plane origin to a point in space. If the plane vector is a unit vector, this is the signed distance from the plane to the point.")]
        public double Evaluate([ComponentModel.DescriptionAttribute("Space point for evaluation")] ref DPoint3d SpacePoint)
            {
            return mNormal.DotVectorToTarget(ref mOrigin, ref SpacePoint);
            }
        ///<summary>
        ///<para>Reverses the direction of the normal vector.</para>
        ///</summary>
        [ComponentModel.DescriptionAttribute("Negate the plane's normal in place")]
        public void NegateNormalInPlace()
            {
            mNormal.NegateInPlace();
            }

        ///<summary>
        ///<para>Computes a ray (point and vector) where the argument planes intersect.
        ///Locate the corresponding point and vector in plane PlaneB
        ///to return.
        ///</para>
        ///<para>
        ///Returns false if planes are parallel.
        ///</para>
        ///
        ///</summary>
        ///<param name="Ray">Ray will have its origin in the plane and unit direction perpendicular to the normal as outputs.</param>
        ///<param name="PlaneA">First intersecting plane</param>
        ///<param name="PlaneB">Second intersecting plane</param>
        [ComponentModel.DescriptionAttribute("Compute the ray of intersection of two planes.Returns false for parallel planes, whether distinct or coplanar.")]
        [return : MarshalAs(UnmanagedType.U1)]
        public static bool Intersect
                (
                [ComponentModel.DescriptionAttribute("First plane")] ref DPlane3d PlaneA,
                [ComponentModel.DescriptionAttribute("Second plane")] ref DPlane3d PlaneB,
                [ComponentModel.DescriptionAttribute("Intersection ray")]out DRay3d Ray
                )
            {
            bool result;
            double u;
            DRay3d ray;
            DVector3d perp;
            DVector3d xaxis;
            DPoint3d AnyPointOnLine;
            DPoint3d AnyPointOnPlaneA = PlaneA.Origin;
            DVector3d NormalOfA = PlaneA.Normal;
            DVector3d NormalOfB = PlaneB.Normal;
            xaxis = new DVector3d();
            perp = new DVector3d();

            // The cross product of the two normals lies along the line of intersection; for
            // parallel normals it is zero and no direction is available.
            xaxis.NormalizedCrossProduct(ref NormalOfA, ref NormalOfB);
            // This direction lies in plane A and is perpendicular to the intersection line, so a
            // ray from A's origin along it must cross plane B unless the planes are parallel.
            perp.CrossProduct(ref xaxis, ref NormalOfA);
            ray = DRay3d.FromOriginAndDirection(ref AnyPointOnPlaneA, ref perp);
            // The point where that in-plane ray meets plane B lies on both planes, so it is a
            // point on the intersection line. The false result for parallel planes comes from this
            // call.
            result = DPlane3d.Intersect(ref PlaneB, ref ray, out u, out AnyPointOnLine);
            // The ray is built even on failure, so callers must check the return value before
            // using Ray.
            Ray = DRay3d.FromOriginAndDirection(ref AnyPointOnLine, ref xaxis);
            return result;
            }
        /// <summary>
        /// <para>Compute the simple (single point) intersection of a plane with an (unbounded) ray.
        ///    Note that a false" return indicates the ray is parallel to the plane,
        ///    but does not distinguish the "parallel and in plane" case from "parallel but off-plane" case.
        ///    Application specific tolerances must be applied to distinguish these."
        /// </para>
        /// </summary>
        /// <returns>false if the ray is parallel to the plane.</returns>
        [ComponentModel.DescriptionAttribute("Compute the simple (single point) intersection of a plane with an (unbounded) ray.    Note that a false\" return indicates the ray is parallel to the plane,    but does not distinguish the \"parallel and in plane\" case from \"parallel but off-plane\" case.    Application specific tolerances must be applied to distinguish these.\"")]
        [return : MarshalAs(UnmanagedType.U1)]
        public static bool Intersect
        (
        [ComponentModel.DescriptionAttribute("Plane for intersection")] ref DPlane3d Plane,
        [ComponentModel.DescriptionAttribute("Ray for intersection")]ref DRay3d Ray,
        [ComponentModel.DescriptionAttribute("Fractional parameter of intersection point with respect to ray.")]out double RayFraction,
        [ComponentModel.DescriptionAttribute("Intersection point.")]out DPoint3d IntersectionPoint
        )
            {
            bool result;
            // Not a true distance unless the normal has unit length; the ratio below is unaffected
            // by the normal's length.
            double signedDistance = Plane.Evaluate(ref Ray.mOrigin);
            double normalDotDirection = Plane.mNormal.DotProduct(ref Ray.mDirection);
            // Solves n.(P0 + t*D - O) = 0 for t, giving t = -signedDistance / (n.D). Example:
            // origin 2 units above the plane, n.D = -4, so t = 0.5. When n.D is zero the division
            // fails and t falls back to 0.0.
            result = Geometry.SafeDivide(out RayFraction, -signedDistance, normalDotDirection, 0.0);
            IntersectionPoint = new DPoint3d();
            // On failure this is the ray origin itself (fraction 0), not an intersection.
            IntersectionPoint.SumOf(ref Ray.mOrigin, ref Ray.mDirection, RayFraction);
            return result;
            }
        /// <summary>
        /// <para>Compute the simple (single point) intersection of a plane with an (unbounded) line.
        ///    Note that a false" return indicates the line is parallel to the plane,
        ///    but does not distinguish the "parallel and in plane" case from "parallel but off-plane" case.
        ///    Application specific tolerances must be applied to distinguish these."
        /// </para>
        /// </summary>
        /// <returns>false if the line is parallel to the plane.</returns>
        [ComponentModel.DescriptionAttribute("Compute the simple (single point) intersection of a plane with an (unbounded) line.    Note that a false\" return indicates the line is parallel to the plane,    but does not distinguish the \"parallel and in plane\" case from \"parallel but off-plane\" case.    Application specific tolerances must be applied to distinguish these.\"")]
        [return : MarshalAs(UnmanagedType.U1)]
        public static bool Intersect
        (
        [ComponentModel.DescriptionAttribute("Plane for intersection")]ref DPlane3d Plane,
        [ComponentModel.DescriptionAttribute("Segment for intersection")] ref DSegment3d Segment,
        [ComponentModel.DescriptionAttribute("Fractional parameter of intersection point with respect to segment.")] out double LineFraction,
        [ComponentModel.DescriptionAttribute("Intersection point.")]out DPoint3d IntersectionPoint
        )
            {
            double a0, a1;
            bool result;
            DPoint3d StartPoint = Segment.StartPoint;
            DPoint3d EndPoint = Segment.EndPoint;
            // The plane function is linear along the segment, so a0 and a1 are its values at
            // fractions 0 and 1.
            a0 = Plane.Evaluate(ref StartPoint);
            a1 = Plane.Evaluate(ref EndPoint);
            // Linear interpolation to the zero crossing: t = -a0 / (a1 - a0). Example: a0 = -1, a1
            // = 3 gives t = 0.25. The fraction is not clamped, so values outside [0,1] mean the
            // crossing lies on the extended line beyond the segment.
            result = Geometry.SafeDivide(out LineFraction, -a0, a1 - a0, 0.0);
            // With a zero denominator (segment parallel to the plane) the fraction is 0.0, so this
            // is the segment start point.
            IntersectionPoint = Segment.PointAtFraction(LineFraction);
            return result;
            }


        /// <summary>
        /// <para>Computes closest point in a plane.  Returns false if the normal of the plane is zero.</para>
        /// </summary>
        /// <param name="ClosePoint">Closest point in the plane.</param>
        /// <param name="SpacePoint">Point to project to plane.</param>
        [ComponentModel.DescriptionAttribute("Compute the plane point closest to a space point.  Returns false if plane normal is all zeros.")]
        [return : MarshalAs(UnmanagedType.U1)]
        public bool ClosestPoint
                (
                [ComponentModel.DescriptionAttribute("Point to project to plane.")]ref DPoint3d SpacePoint,
                [ComponentModel.DescriptionAttribute("Computed point on plane.")]out DPoint3d ClosePoint)
            {
            bool result;
            double mag;
            double numerator;
            double scale;
            DVector3d vector = new DVector3d(ref mOrigin, ref SpacePoint);
            // Squared length of the normal; dividing by it makes the projection correct for a
            // normal of any length.
            mag = mNormal.DotProduct(ref mNormal);
            numerator = mNormal.DotProduct(ref vector);
            // scale * normal is the component of (SpacePoint - Origin) along the normal. For a
            // zero normal the scale is 0.0 and SpacePoint is returned unchanged.
            result = Geometry.SafeDivide(out scale, numerator, mag, 0.0);
            ClosePoint = new DPoint3d();
            ClosePoint.SumOf(ref SpacePoint, ref mNormal, -scale);
            return result;
            }
        /// <summary>
        /// <para>Setup transforms from plane to world, world to plane</para>
        /// </summary>
        /// <param name="PlaneToWorld">Transform for plane vectors to world.</param>
        /// <param name="WorldToPlane">Transform for world vectors to plane.</param>
        [ComponentModel.DescriptionAttribute("Setup transforms from plane to world, world to plane")]
        [return : MarshalAs(UnmanagedType.U1)]
        public bool GetTransforms
                    (
                [ComponentModel.DescriptionAttribute("Transform from plane local system to world")]out DTransform3d PlaneToWorld,
                [ComponentModel.DescriptionAttribute("Transform from world to plane's local system")]out DTransform3d WorldToPlane
                )
            {
            bool result;
            DVector3d X, Y, Z;
            // The triad's Z column follows the normal, so plane-local z is the offset from the
            // plane. The return value reports whether the normal could be normalized.
            result = mNormal.GetNormalizedTriad(out X, out Y, out Z);
            PlaneToWorld = new DTransform3d();
            WorldToPlane = new DTransform3d();
            // Columns X, Y, Z with the plane origin as translation map local (x, y, 0) onto the
            // plane.
            PlaneToWorld.InitOriginAndColumnVectors(ref mOrigin, ref X, ref Y, ref Z);
            // A pseudo inverse is used so that a singular PlaneToWorld, from a zero normal, still
            // yields a transform.
            WorldToPlane.PseudoInverseOf(ref PlaneToWorld);

            return result;
            }
        /// <summary>
        /// <para>Computes a plane midway between two other planes.</para>
        /// </summary>
        /// <param name="PlaneA">First input plane.</param>
        /// <param name="PlaneB">Second input plane.</param>
        [ComponentModel.DescriptionAttribute("Compute the bisector of two planes.")]
        [return : MarshalAs(UnmanagedType.U1)]
        public bool BisectorOf
                (
                [ComponentModel.DescriptionAttribute("First input plane")]ref DPlane3d PlaneA,
                [ComponentModel.DescriptionAttribute("Second input plane")]ref DPlane3d PlaneB
                )
            {
            bool result;
            DPoint3d P;
            DVector3d Vector;
            DPoint3d AnyPointOnA, AnyPointOnB;
            DRay3d intersection;
            DVector3d NormalA, NormalB;
            NormalA = PlaneA.Normal;
            NormalB = PlaneB.Normal;

            AnyPointOnA = PlaneA.Origin;
            AnyPointOnB = PlaneB.Origin;
            P = new DPoint3d();
            Vector = new DVector3d();
            // This plane's origin is a point on the intersection line, which lies on every
            // bisector of the two planes.
            result = DPlane3d.Intersect(ref PlaneA, ref PlaneB, out intersection);
            // The bisector of the two normals depends on their orientation; reversing one normal
            // gives the other bisecting plane.
            Vector.NormalizedBisector (ref NormalA, ref NormalB);
            if (result)
                {
                P = intersection.Origin;
                }
            else
                {
                // Planes are parallel -- use the midpoint of the two origins.
                P.Interpolate(ref AnyPointOnA, 0.5, ref AnyPointOnB);
                }

            // Both fields are written only after PlaneA and PlaneB have been read, so this plane
            // may be passed as one of the inputs.
            mOrigin = P;
            mNormal = Vector;
            return result;
            }

       }
    }
