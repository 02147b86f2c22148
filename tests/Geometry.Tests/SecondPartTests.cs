/*
 * Checks the standard view helpers and the conversions between native and managed structures.
 * Standard views are named and rebuilt with an extra rotation, then recognised again, with the
 * view, axis and angle recovered. A buffer holding 1..12 is read as each native layout, so every
 * asserted entry shows the row or column order of that layout. Values are also copied back to
 * native form, and the second runtime is started and stopped.
 */
using System;
using Bentley.Geometry;
using Bentley.Geometry.Convert;
using Bentley.Geometry.Mdl;
using Xunit;

namespace Geometry.Tests
{
    public class SecondPartTests
    {
        [Fact]
        public void StandardViewsAreNamedBuiltAndRecognised ()
        {
            Assert.Equal ("Front", MSViews.GetStandardName (MSViews.STANDARDVIEW_Front));
            // An unknown view number gives an empty name, and views 0 and 9 are rejected when
            // building a matrix.
            Assert.Equal ("", MSViews.GetStandardName (9));
            DMatrix3d matrix;
            Assert.False (MSViews.GetStandard (out matrix, 0));
            Assert.False (MSViews.RotationFromStandardView (out matrix, 2, Angle.FromDegrees (30), 9));

            // Top is rotated 30 degrees about axis 2, and recognition must return that same view,
            // axis and angle.
            Assert.True (MSViews.RotationFromStandardView (out matrix, 2, Angle.FromDegrees (30), MSViews.STANDARDVIEW_Top));
            int axis, view;
            Angle angle;
            Assert.True (MSViews.IsRotationFromStandardView (ref matrix, out axis, out angle, out view));
            Assert.Equal (MSViews.STANDARDVIEW_Top, view);
            Assert.Equal (2, axis);
            Assert.Equal (30.0, angle.Degrees, 9);

            Assert.True (MSViews.RotationFromStandardView (out matrix, 0, Angle.FromDegrees (-20), MSViews.STANDARDVIEW_Right));
            Assert.True (MSViews.IsRotationFromStandardView (ref matrix, out axis, out angle, out view));
            Assert.Equal (MSViews.STANDARDVIEW_Right, view);
            Assert.Equal (0, axis);
            Assert.Equal (-20.0, angle.Degrees, 9);

            Assert.True (MSViews.RotationFromStandardView (out matrix, 2, Angle.FromDegrees (10), MSViews.STANDARDVIEW_Back));
            Assert.True (MSViews.IsRotationFromStandardView (ref matrix, out axis, out angle, out view));
            Assert.Equal (MSViews.STANDARDVIEW_Back, view);
            Assert.Equal (10.0, angle.Degrees, 9);

            // Both isometric views must round-trip a 40 degree turn about axis 2.
            foreach (int isoView in new int[] { MSViews.STANDARDVIEW_Iso, MSViews.STANDARDVIEW_RightIso })
                {
                Assert.True (MSViews.RotationFromStandardView (out matrix, 2, Angle.FromDegrees (40), isoView));
                Assert.True (MSViews.IsRotationFromStandardView (ref matrix, out axis, out angle, out view));
                Assert.Equal (isoView, view);
                Assert.Equal (2, axis);
                Assert.Equal (40.0, angle.Degrees, 9);
                }

            DMatrix3d skew = new DMatrix3d (1, 0.5, 0, 0, 1, 0, 0, 0, 1);
            // A sheared matrix matches no rotated standard view.
            Assert.False (MSViews.IsRotationFromStandardView (ref skew, out axis, out angle, out view));
        }

        [Fact]
        public unsafe void NativeStructsCopyToManagedTypesAndBack ()
        {
            double* buffer = stackalloc double[12];
            for (int i = 0; i < 12; i++)
                buffer[i] = i + 1;

            DTransform3d byColumns, byRows;
            // Read by columns, the buffer gives columns (1,2,3), (4,5,6), (7,8,9) and a
            // translation of (10,11,12), so entry (0,1) is 4 and translation y is 11.
            Bentley.Geometry.Convert.Convert.ToManaged (out byColumns, (_dTransform3d*)buffer);
            // Read by rows, it gives rows (1,2,3,4), (5,6,7,8), (9,10,11,12), so entry (0,1) is 2
            // and translation y is 8.
            Bentley.Geometry.Convert.Convert.ToManaged (out byRows, (transform*)buffer);
            Assert.Equal (4.0, byColumns.GetEntry (0, 1));
            Assert.Equal (11.0, byColumns.GetTranslation ().y);
            Assert.Equal (2.0, byRows.GetEntry (0, 1));
            Assert.Equal (8.0, byRows.GetTranslation ().y);

            DMatrix3d columns, rows;
            Bentley.Geometry.Convert.Convert.ToManaged (out columns, (_dMatrix3d*)buffer);
            Bentley.Geometry.Convert.Convert.ToManaged (out rows, (rotMatrix*)buffer);
            // The column layout puts 2 at (1,0), while the row layout puts 4 there.
            Assert.Equal (2.0, columns.GetEntry (1, 0));
            Assert.Equal (4.0, rows.GetEntry (1, 0));

            DRange3d range;
            // The first six values give low (1,2,3) and high (4,5,6).
            Bentley.Geometry.Convert.Convert.ToManaged (out range, (_dRange3d*)buffer);
            Assert.Equal (3.0, range.low.z);
            Assert.Equal (4.0, range.high.x);
            DPoint2d point2d;
            DVector3d vector3d;
            // Offsets 4 and 6 read (5,6) and (7,8,9).
            Bentley.Geometry.Convert.Convert.ToManaged (out point2d, (_dPoint2d*)(buffer + 4));
            Bentley.Geometry.Convert.Convert.ToManaged (out vector3d, (_dPoint3d*)(buffer + 6));
            Assert.Equal (6.0, point2d.y);
            Assert.Equal (9.0, vector3d.z);

            _dRange3d native;
            range.high.y = -1;
            // The edited high.y is carried over, and low.x keeps its 1.
            Bentley.Geometry.Convert.Convert.ToNative (&native, ref range);
            Assert.Equal (-1.0, native.high.y);
            Assert.Equal (1.0, native.low.x);
            _dPoint3d nativePoint;
            DPoint3d point = new DPoint3d (7, 8, 9), back;
            Bentley.Geometry.Convert.Convert.ToNative (&nativePoint, ref point);
            Bentley.Geometry.Convert.Convert.ToManaged (out back, &nativePoint);
            // A point sent to native and back matches exactly.
            Assert.Equal (0.0, point.MaxAbsDiff (ref back));
        }

        [Fact]
        public void SecondPartRuntimeStartsAndStops ()
        {
            // Initialize and Terminate each return 1.
            Assert.Equal (1, Bentley.Geometry.Convert.MixedDllInitializer.Initialize ());
            Assert.Equal (1, Bentley.Geometry.Convert.MixedDllInitializer.Terminate ());
        }
    }
}
