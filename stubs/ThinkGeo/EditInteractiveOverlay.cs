// Stand-in for ThinkGeo MapSuite (ThinkGeo.MapSuite.DesktopEdition): only the members the module calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NetTopologySuite.Geometries.Utilities;
using NetTopologySuite.IO;
using ThinkGeo.MapSuite.Core;

namespace ThinkGeo.MapSuite.DesktopEdition
{
    /// <summary>
    /// Overlay that edits features; here only the resizing by control points.
    /// </summary>
    public class EditInteractiveOverlay
    {
        public IEnumerable<Feature> CalculateResizeControlPoints(Feature feature)
        {
            return CalculateResizeControlPointsCore(feature);
        }

        public Feature ResizeFeature(Feature sourceFeature, PointShape sourceControlPoint, PointShape targetControlPoint)
        {
            return ResizeFeatureCore(sourceFeature, sourceControlPoint, targetControlPoint);
        }

        /// <summary>
        /// One control point per outer ring vertex (without the closing one) for a polygon,
        /// else the corners of the bounding box.
        /// </summary>
        protected virtual IEnumerable<Feature> CalculateResizeControlPointsCore(Feature feature)
        {
            BaseShape shape = feature.GetShape();
            PolygonShape polygonShape = shape as PolygonShape;
            IEnumerable<Vertex> vertices;
            if (polygonShape != null)
            {
                vertices = polygonShape.OuterRing.Vertices.Take(polygonShape.OuterRing.Vertices.Count - 1);
            }
            else
            {
                RectangleShape box = shape.GetBoundingBox();
                PointShape upperLeft = box.UpperLeftPoint;
                PointShape lowerRight = box.LowerRightPoint;
                vertices = new[] { new Vertex(upperLeft.X, upperLeft.Y), new Vertex(lowerRight.X, upperLeft.Y), new Vertex(lowerRight.X, lowerRight.Y), new Vertex(upperLeft.X, lowerRight.Y) };
            }
            return new Collection<Feature>(vertices.Select(vertex => new Feature(vertex, feature.Id)).ToList());
        }

        /// <summary>
        /// Scales the shape about its bounding-box centre so that the source control point
        /// lands on the target point (an axis through the source point is left unscaled).
        /// </summary>
        protected virtual Feature ResizeFeatureCore(Feature sourceFeature, PointShape sourceControlPoint, PointShape targetControlPoint)
        {
            BaseShape shape = sourceFeature.GetShape();
            RectangleShape box = shape.GetBoundingBox();
            double centreX = (box.UpperLeftPoint.X + box.LowerRightPoint.X) / 2;
            double centreY = (box.UpperLeftPoint.Y + box.LowerRightPoint.Y) / 2;
            double scaleX = ScaleFactor(centreX, sourceControlPoint.X, targetControlPoint.X);
            double scaleY = ScaleFactor(centreY, sourceControlPoint.Y, targetControlPoint.Y);
            var transformation = AffineTransformation.ScaleInstance(scaleX, scaleY, centreX, centreY);
            byte[] resized = new WKBWriter().Write(transformation.Transform(shape.ToGeometry()));
            return new Feature(resized, sourceFeature.Id, sourceFeature.ColumnValues);
        }

        private static double ScaleFactor(double centre, double source, double target)
        {
            double distance = source - centre;
            return distance == 0 ? 1 : (target - centre) / distance;
        }
    }
}
