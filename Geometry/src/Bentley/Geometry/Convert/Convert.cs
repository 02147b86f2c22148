using System;

using Bentley.Geometry;

namespace Bentley.Geometry.Convert
{
	/// <summary>
	/// Copies geometry between native structs reached by pointer and managed value types, reading
	/// and writing each double at a fixed byte offset. Every pointer must be non-null and point at
	/// a native struct laid out as these offsets assume.
	/// </summary>
	unsafe public struct Convert
	{
		public static void ToManaged (out DRange3d dest, _dRange3d* src)
		{
			ToManaged (out dest.low, &src->low);
			ToManaged (out dest.high, &src->high);
		}
		/// <summary>
		/// The native transform is stored column by column: offsets 0, 24, 48, 72 form its first
		/// row, so Init receives it row-wise.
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
		/// Same column-wise reading as the native transform, without the fourth column: offsets 0,
		/// 24, 48 form the first row.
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
		/// Unlike the overload above, this layout is read in plain order, 0 through 88 in 8-byte
		/// steps, so it is taken as row-wise already.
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
		/// Read in plain order like the transform above, so this layout is taken as row-wise, with
		/// nine doubles over 72 bytes.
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
		/// Writes the low corner at offset 0 and the high corner at 24, the same layout the range
		/// reader uses.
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
