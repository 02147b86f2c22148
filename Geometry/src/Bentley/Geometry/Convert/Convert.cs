using System;

using Bentley.Geometry;

namespace Bentley.Geometry.Convert
{
	/// <summary>
	/// Copies geometry between native structs reached by pointer and managed value types, reading
	/// and writing each double through the native struct's fields. Every pointer must be non-null
	/// and point at a native struct laid out as its declaration in NativeStructs.cs.
	/// </summary>
	unsafe public struct Convert
	{
		public static void ToManaged (out DRange3d dest, _dRange3d* src)
		{
			ToManaged (out dest.low, &src->low);
			ToManaged (out dest.high, &src->high);
		}
		/// <summary>
		/// The native transform is stored column by column, so its fields are passed to Init in
		/// row order: xx, xy, xz, xw first.
		/// </summary>
		public static void ToManaged (out DTransform3d dest, _dTransform3d* src)
		{
			dest = new DTransform3d ();
			dest.Init (src->xx,
				src->xy,
				src->xz,
				src->xw,
				src->yx,
				src->yy,
				src->yz,
				src->yw,
				src->zx,
				src->zy,
				src->zz,
				src->zw);
		}
		/// <summary>
		/// Same column-wise storage as the native transform, without the fourth column: xx, xy, xz
		/// form the first row.
		/// </summary>
		public static void ToManaged (out DMatrix3d dest, _dMatrix3d* src)
		{
			dest = new DMatrix3d ();
			dest.Init (src->xx,
				src->xy,
				src->xz,
				src->yx,
				src->yy,
				src->yz,
				src->zx,
				src->zy,
				src->zz);
		}
		/// <summary>
		/// Unlike the overload above, this layout is stored row by row, so its fields are read in
		/// their declared order.
		/// </summary>
		public static void ToManaged (out DTransform3d dest, transform* src)
		{
			dest = new DTransform3d ();
			dest.Init (src->xx,
				src->xy,
				src->xz,
				src->xw,
				src->yx,
				src->yy,
				src->yz,
				src->yw,
				src->zx,
				src->zy,
				src->zz,
				src->zw);
		}
		/// <summary>
		/// Stored row by row like the transform above, with nine doubles, and read in declared
		/// order.
		/// </summary>
		public static void ToManaged (out DMatrix3d dest, rotMatrix* src)
		{
			dest = new DMatrix3d ();
			dest.Init (src->xx,
				src->xy,
				src->xz,
				src->yx,
				src->yy,
				src->yz,
				src->zx,
				src->zy,
				src->zz);
		}


		public static void ToManaged (out DVector2d dest, _dPoint2d* src)
		{
			dest.x = src->x;
			dest.y = src->y;
		}
		public static void ToManaged (out DVector3d dest, _dPoint3d* src)
		{
			dest.x = src->x;
			dest.y = src->y;
			dest.z = src->z;
		}
		public static void ToManaged (out DPoint2d dest, _dPoint2d* src)
		{
			dest.x = src->x;
			dest.y = src->y;
		}
		public static void ToManaged (out DPoint3d dest, _dPoint3d* src)
		{
			dest.x = src->x;
			dest.y = src->y;
			dest.z = src->z;
		}
		/// <summary>
		/// Writes the low and high corners through their fields, the same layout the range reader
		/// uses.
		/// </summary>
		public static void ToNative (_dRange3d *dest, ref DRange3d src)
		{
			ToNative (&dest->low, ref src.low);
			ToNative (&dest->high, ref src.high);
		}
		public static void ToNative (_dPoint2d* dest, ref DVector2d src)
		{
			dest->x = src.x;
			dest->y = src.y;
		}
		public static void ToNative (_dPoint3d* dest, ref DVector3d src)
		{
			dest->x = src.x;
			dest->y = src.y;
			dest->z = src.z;
		}

		public static void ToNative (_dPoint2d* dest, ref DPoint2d src)
		{
			dest->x = src.x;
			dest->y = src.y;
		}
		public static void ToNative (_dPoint3d* dest, ref DPoint3d src)
		{
			dest->x = src.x;
			dest->y = src.y;
			dest->z = src.z;
		}
	}
}
