// Stand-in for ThinkGeo MapSuite (ThinkGeo.MapSuite.DesktopEdition): only the members the module calls.
using System;
using System.Windows.Forms;
using ThinkGeo.MapSuite.Core;

namespace ThinkGeo.MapSuite.DesktopEdition
{
    public enum MapPanMode
    {
        Default,
        Click,
        ClickDrag
    }

    public enum MapLeftClickDragMode
    {
        Default,
        PanAndTrackZoom,
        EditSelectionRectangle
    }

    /// <summary>
    /// Where the mouse is, in world coordinates.
    /// </summary>
    public class InteractionArguments
    {
        public double WorldX { get; set; }

        public double WorldY { get; set; }
    }

    /// <summary>
    /// What an overlay did with a mouse event.
    /// </summary>
    public class InteractiveResult
    {
        /// <summary>True when the overlay took the event (other overlays need not process it).</summary>
        public bool Handled { get; set; }

        /// <summary>The extent to zoom to when a track zoom has just ended; null otherwise.</summary>
        public RectangleShape TrackZoomExtent { get; set; }
    }

    public class PanAndTrackZoomState
    {
        public bool IsLeftClickDragKeyPressed { get; set; }
    }

    /// <summary>
    /// Overlay that pans and zooms the map extent. The left-click drag starts a track zoom
    /// when LeftClickDragMode is PanAndTrackZoom and the drag key is none or pressed.
    /// </summary>
    public class ExtentInteractiveOverlay
    {
        private PointShape _TrackZoomStart;

        public MapPanMode PanMode { get; set; }

        public MapLeftClickDragMode LeftClickDragMode { get; set; }

        public Keys LeftClickDragKey { get; set; }

        public PanAndTrackZoomState PanAndTrackZoomState { get; } = new PanAndTrackZoomState();

        public InteractiveResult MouseDown(InteractionArguments interactionArguments)
        {
            return MouseDownCore(interactionArguments);
        }

        public InteractiveResult MouseUp(InteractionArguments interactionArguments)
        {
            return MouseUpCore(interactionArguments);
        }

        protected virtual InteractiveResult MouseDownCore(InteractionArguments interactionArguments)
        {
            var result = new InteractiveResult();
            bool dragKeyReady = LeftClickDragKey == Keys.None || PanAndTrackZoomState.IsLeftClickDragKeyPressed;
            if (LeftClickDragMode == MapLeftClickDragMode.PanAndTrackZoom && dragKeyReady)
            {
                _TrackZoomStart = new PointShape(interactionArguments.WorldX, interactionArguments.WorldY);
                result.Handled = true;
            }
            return result;
        }

        protected virtual InteractiveResult MouseUpCore(InteractionArguments interactionArguments)
        {
            var result = new InteractiveResult();
            if (_TrackZoomStart != null)
            {
                result.TrackZoomExtent = new RectangleShape(
                    new PointShape(Math.Min(_TrackZoomStart.X, interactionArguments.WorldX), Math.Max(_TrackZoomStart.Y, interactionArguments.WorldY)),
                    new PointShape(Math.Max(_TrackZoomStart.X, interactionArguments.WorldX), Math.Min(_TrackZoomStart.Y, interactionArguments.WorldY)));
                result.Handled = true;
                _TrackZoomStart = null;
            }
            return result;
        }
    }
}
