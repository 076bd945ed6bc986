/*
 * Checks the module's two map overlays through the public entry points of their base classes:
 * resizing a rectangle feature by a corner, choosing resize control points by shape, and a track
 * zoom that switches the pan and drag modes on and, after a mouse-up, off again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl;
using ThinkGeo.MapSuite.Core;
using ThinkGeo.MapSuite.DesktopEdition;
using Xunit;

namespace LANNOLOR.Amelia.Navigator.Tests
{
    public class MapOverlayTests
    {
        /// <summary>
        /// Builds a feature from two corners with a fixed id and one column, so a resize can be
        /// checked for keeping both.
        /// </summary>
        private static Feature Rectangle(double left, double top, double right, double bottom)
        {
            var shape = new RectangleShape(new PointShape(left, top), new PointShape(right, bottom));
            return new Feature(shape.GetWellKnownBinary(), "area", new Dictionary<string, string> { { "Name", "Working area" } });
        }

        [Fact]
        public void ResizingARectangleKeepsTheOppositeCornerAndReachesTheTarget()
        {
            var overlay = new RectangleEditInteractiveOverlay();

            // Dragging corner (10,0) to (14,-3) must give (0,5)-(14,-3). The base class's centre
            // scaling would not: centre X is 5 and the factor is (14-5)/(10-5) = 1.8, so the left
            // edge would move from 0 to -4; this overlay has to keep the opposite corner fixed.
            Feature resized = overlay.ResizeFeature(Rectangle(0, 5, 10, 0), new PointShape(10, 0), new PointShape(14, -3));

            Assert.True(Rectangle(0, 5, 14, -3).GetShape().IsTopologicallyEqual(resized.GetShape()));
            Assert.Equal("area", resized.Id);
            Assert.Equal("Working area", resized.ColumnValues["Name"]);
        }

        [Fact]
        public void OnlyRectanglesGetTheirRingVerticesAsControlPoints()
        {
            var overlay = new RectangleEditInteractiveOverlay();
            var triangle = new PolygonShape(new[] { new Vertex(0, 0), new Vertex(4, 0), new Vertex(0, 3) });

            // The rectangle gets five control points, one more than its four corners, while the
            // triangle gets three.
            Assert.Equal(5, overlay.CalculateResizeControlPoints(Rectangle(0, 5, 10, 0)).Count());
            Assert.Equal(3, overlay.CalculateResizeControlPoints(new Feature(triangle.GetWellKnownBinary(), "t", new Dictionary<string, string>())).Count());
        }

        [Fact]
        public void TrackZoomSwitchesTheDragModesAndEndsWithTheMouseUp()
        {
            var overlay = new MapZoomOverlay();
            Assert.Equal(MapLeftClickDragMode.EditSelectionRectangle, overlay.LeftClickDragMode);
            Assert.Equal(Keys.Shift, overlay.LeftClickDragKey);

            overlay.TrackZoom = true;
            Assert.Equal(MapPanMode.ClickDrag, overlay.PanMode);
            Assert.Equal(MapLeftClickDragMode.PanAndTrackZoom, overlay.LeftClickDragMode);
            Assert.Equal(Keys.None, overlay.LeftClickDragKey);

            // Turning TrackZoom on set the drag key to None, so this press starts the zoom without
            // Shift held, and the overlay then marks the key as pressed.
            overlay.MouseDown(new InteractionArguments { WorldX = 1, WorldY = 1 });
            Assert.True(overlay.PanAndTrackZoomState.IsLeftClickDragKeyPressed);
            // The base mouse-up turns the drag from (1,1) to (5,4) into an extent with upper left
            // (1,4) and lower right (5,1); after it the overlay is out of track-zoom mode.
            overlay.MouseUp(new InteractionArguments { WorldX = 5, WorldY = 4 });

            Assert.False(overlay.TrackZoom);
            Assert.Equal(MapPanMode.Click, overlay.PanMode);
        }
    }
}
