/*
 * Edits axis-aligned rectangles by dragging their corners: a polygon equal to its own bounding box
 * gets one resize handle per outer-ring vertex, and dragging a handle rebuilds the rectangle
 * between the drag target and the opposite corner. Any other shape falls back to the base
 * overlay's resize behaviour.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ThinkGeo.MapSuite.Core;
using ThinkGeo.MapSuite.DesktopEdition;

namespace LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl
{
    public class RectangleEditInteractiveOverlay : EditInteractiveOverlay
    {
        public RectangleEditInteractiveOverlay()
            : base()
        {
        }

        protected override IEnumerable<Feature> CalculateResizeControlPointsCore(Feature feature)
        {
            PolygonShape polygonShape = feature.GetShape() as PolygonShape;
            // The bounding-box test admits only polygons that are exactly axis-aligned rectangles;
            // a rotated rectangle or any other polygon fails it.
            if (polygonShape != null && polygonShape.GetBoundingBox().IsTopologicallyEqual(polygonShape))
            {
                Collection<Feature> resizeControlPointFeatures = new Collection<Feature>();
                if (polygonShape != null)
                {
                    foreach (var controlPoint in polygonShape.OuterRing.Vertices)
                    {
                        // Each handle carries the feature's Id so a drag on it can be tied back to
                        // its feature.
                        resizeControlPointFeatures.Add(new Feature(controlPoint, feature.Id));
                    }
                }
                return resizeControlPointFeatures;
            }
            else
            {
                return base.CalculateResizeControlPointsCore(feature);
            }
        }

        protected override Feature ResizeFeatureCore(Feature sourceFeature, PointShape sourceControlPoint,
            PointShape targetControlPoint)
        {
            PolygonShape polygonShape = sourceFeature.GetShape() as PolygonShape;
            if (polygonShape != null && polygonShape.GetBoundingBox().IsTopologicallyEqual(polygonShape))
            {
                // The opposite corner stays fixed and the new shape is the bounding box of the
                // line from it to the drag target, so the result stays axis-aligned even when the
                // drag crosses past the fixed corner.
                int fixedPointIndex = GetFixedPointIndex(polygonShape, sourceControlPoint);
                PointShape fixedPoint = new PointShape(polygonShape.OuterRing.Vertices[fixedPointIndex]);
                RectangleShape ret = new LineShape(new Vertex[] { new Vertex(fixedPoint), new Vertex(targetControlPoint) }).GetBoundingBox();
                // Rebuilt from well-known binary with the same Id and column values, so only the
                // geometry changes.
                return new Feature(ret.GetWellKnownBinary(), sourceFeature.Id, sourceFeature.ColumnValues);
            }
            else
            {
                return base.ResizeFeatureCore(sourceFeature, sourceControlPoint, targetControlPoint);
            }
        }

        private int GetFixedPointIndex(PolygonShape sourcePolygonShape, PointShape sourceControlPointShape)
        {
            int sourceOutRingOriginPointIndex = 0;
            for (int i = 0; i < sourcePolygonShape.OuterRing.Vertices.Count; i++)
            {
                Vertex vertex = sourcePolygonShape.OuterRing.Vertices[i];
                // Vertices match within 0.00001 in X and Y; the first match wins, and if none
                // matches index 0 is used.
                if (System.Math.Abs(vertex.X - sourceControlPointShape.X) <= 0.00001 && System.Math.Abs(vertex.Y - sourceControlPointShape.Y) <= 0.00001)
                {
                    sourceOutRingOriginPointIndex = i;
                    break;
                }
            }
            int targetFixedOriginPointIndex = 0;
            // The opposite corner is two steps along the ring: index 0 maps to 2, 1 to 3, 2 to 4,
            // 3 to 1 and 4 to 2.
            if (sourceOutRingOriginPointIndex <= 2)
            {
                targetFixedOriginPointIndex = sourceOutRingOriginPointIndex + 2;
            }
            else
            {
                targetFixedOriginPointIndex = sourceOutRingOriginPointIndex - 2;
            }
            return targetFixedOriginPointIndex;
        }
    }
}
