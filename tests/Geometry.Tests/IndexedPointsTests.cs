/*
 * Checks that a point array can be read and written through the concrete IndexedPoints type and
 * through the IIndexedPoints, IGetIndexedPoints and ISetIndexedPoints interfaces. Every write
 * lands in the wrapped array itself, so each later assertion reads the values the earlier steps
 * left behind.
 */
using Bentley.Geometry;
using Xunit;

namespace Geometry.Tests
{
    public class IndexedPointsTests
    {
        [Fact]
        public void PointsCopyThroughArraysAndBuffers ()
        {
            DPoint3d[] wrapped = { new DPoint3d (1, 0, 0), new DPoint3d (2, 0, 0), new DPoint3d (3, 0, 0), new DPoint3d (4, 0, 0) };
            IndexedPoints concrete = new IndexedPoints (wrapped);
            IIndexedPoints points = concrete;
            IGetIndexedPoints reader = points;
            Assert.Equal (4, reader.PointCount);
            Assert.Equal (3.0, concrete[2].x);

            DPoint3d[] buffer = new DPoint3d[3];
            // Reads points 2 and 3 into the buffer starting at buffer[1], so buffer[0] keeps its
            // default 0.
            reader.GetPoints (out buffer[1], 2, 2);
            Assert.Equal (0.0, buffer[0].x);
            Assert.Equal (3.0, buffer[1].x);
            Assert.Equal (4.0, buffer[2].x);

            DPoint3d[] source = { new DPoint3d (7, 0, 0), new DPoint3d (8, 0, 0), new DPoint3d (9, 0, 0) };
            ISetIndexedPoints writer = points;
            // The result 8,9,3,4 shows source[1] and source[2] landing on points 0 and 1.
            writer.SetPoints (ref source[0], 1, 2);
            Assert.Equal (new[] { 8.0, 9.0, 3.0, 4.0 }, System.Array.ConvertAll (wrapped, p => p.x));
            points[3] = source[0];
            Assert.Equal (7.0, points[3].x);
            // Only point 2 changes, to source[0]'s 7, so the values go from 8,9,3,7 to 8,9,7,7.
            writer.SetPoints (source, 0, 1, 2);
            Assert.Equal (new[] { 8.0, 9.0, 7.0, 7.0 }, System.Array.ConvertAll (reader.GetPoints (), p => p.x));

            // The read-only view wraps the same array and so sees the 9 written earlier.
            IGetIndexedPoints readonlyPoints = new IndexedPointsReadonly (wrapped);
            Assert.Equal (9.0, readonlyPoints.GetPoints (1, 1)[0].x);
            // A one-element array overwrites point 0 only.
            concrete.SetPoints (new[] { new DPoint3d (5, 0, 0) });
            Assert.Equal (new[] { 5.0, 9.0, 7.0, 7.0 }, System.Array.ConvertAll (wrapped, p => p.x));
        }
    }
}
