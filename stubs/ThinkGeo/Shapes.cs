// Stand-in for ThinkGeo MapSuite (ThinkGeo.MapSuite.Core): only the members the module calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;

namespace ThinkGeo.MapSuite.Core
{
    public struct Vertex
    {
        public Vertex(double x, double y)
        {
            X = x;
            Y = y;
        }

        public Vertex(PointShape point)
            : this(point.X, point.Y)
        {
        }

        public double X { get; }

        public double Y { get; }
    }

    /// <summary>
    /// Base of all shapes; geometry work is handed on to NetTopologySuite.
    /// </summary>
    public abstract class BaseShape
    {
        internal static readonly GeometryFactory Factory = new GeometryFactory();

        internal abstract Geometry ToGeometry();

        public RectangleShape GetBoundingBox()
        {
            Envelope envelope = ToGeometry().EnvelopeInternal;
            return new RectangleShape(new PointShape(envelope.MinX, envelope.MaxY), new PointShape(envelope.MaxX, envelope.MinY));
        }

        public bool IsTopologicallyEqual(BaseShape target)
        {
            return ToGeometry().EqualsTopologically(target.ToGeometry());
        }

        public byte[] GetWellKnownBinary()
        {
            return new WKBWriter().Write(ToGeometry());
        }

        internal static BaseShape CreateFromWellKnownBinary(byte[] wellKnownBinary)
        {
            Geometry geometry = new WKBReader().Read(wellKnownBinary);
            switch (geometry)
            {
                case Point point:
                    return new PointShape(point.X, point.Y);
                case LineString line:
                    return new LineShape(ToVertices(line.Coordinates));
                // A polygon with holes, or any multi-part or collection geometry, throws
                // NotSupportedException in this stub, unlike ThinkGeo, whose PolygonShape also
                // carries inner rings and which has multi-part shape types.
                case Polygon polygon when polygon.NumInteriorRings == 0:
                    return new PolygonShape(new RingShape(ToVertices(polygon.ExteriorRing.Coordinates)));
                default:
                    throw new NotSupportedException("Geometry not supported: " + geometry.GeometryType);
            }
        }

        internal static Coordinate[] ToCoordinates(IEnumerable<Vertex> vertices)
        {
            return vertices.Select(v => new Coordinate(v.X, v.Y)).ToArray();
        }

        private static IEnumerable<Vertex> ToVertices(Coordinate[] coordinates)
        {
            return coordinates.Select(c => new Vertex(c.X, c.Y));
        }
    }

    public class PointShape : BaseShape
    {
        public PointShape(double x, double y)
        {
            X = x;
            Y = y;
        }

        public PointShape(Vertex vertex)
            : this(vertex.X, vertex.Y)
        {
        }

        public double X { get; }

        public double Y { get; }

        internal override Geometry ToGeometry()
        {
            return Factory.CreatePoint(new Coordinate(X, Y));
        }
    }

    public class LineShape : BaseShape
    {
        public LineShape(IEnumerable<Vertex> vertices)
        {
            Vertices = new Collection<Vertex>(vertices.ToList());
        }

        public Collection<Vertex> Vertices { get; }

        internal override Geometry ToGeometry()
        {
            return Factory.CreateLineString(ToCoordinates(Vertices));
        }
    }

    /// <summary>
    /// A closed ring: the first vertex is repeated as the last one.
    /// </summary>
    public class RingShape
    {
        public RingShape(IEnumerable<Vertex> vertices)
        {
            Vertices = new Collection<Vertex>(vertices.ToList());
            if (Vertices.Count > 0 && !Vertices[0].Equals(Vertices[Vertices.Count - 1]))
            {
                Vertices.Add(Vertices[0]);
            }
        }

        public Collection<Vertex> Vertices { get; }
    }

    public class PolygonShape : BaseShape
    {
        public PolygonShape(RingShape outerRing)
        {
            OuterRing = outerRing;
        }

        public PolygonShape(IEnumerable<Vertex> outerRingVertices)
            : this(new RingShape(outerRingVertices))
        {
        }

        public RingShape OuterRing { get; set; }

        /// <summary>
        /// Only the outer ring is turned into the polygon, because this stub's PolygonShape has no
        /// inner rings, unlike ThinkGeo's, which keeps a collection of inner rings beside the outer
        /// one.
        /// </summary>
        internal override Geometry ToGeometry()
        {
            return Factory.CreatePolygon(ToCoordinates(OuterRing.Vertices));
        }
    }

    /// <summary>
    /// An axis-aligned rectangle given by its upper-left and lower-right corners.
    /// </summary>
    public class RectangleShape : BaseShape
    {
        public RectangleShape(PointShape upperLeftPoint, PointShape lowerRightPoint)
        {
            UpperLeftPoint = upperLeftPoint;
            LowerRightPoint = lowerRightPoint;
        }

        public PointShape UpperLeftPoint { get; set; }

        public PointShape LowerRightPoint { get; set; }

        internal override Geometry ToGeometry()
        {
            var envelope = new Envelope(UpperLeftPoint.X, LowerRightPoint.X, LowerRightPoint.Y, UpperLeftPoint.Y);
            return Factory.ToGeometry(envelope);
        }
    }
}
