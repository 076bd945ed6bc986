/*
 * Adds a one-shot pan-and-zoom drag to an extent overlay: TrackZoom switches the pan mode,
 * left-drag mode and required key between two presets, and the mouse-up override ends the mode
 * after one drag.
 */
using System.Windows.Forms;
using ThinkGeo.MapSuite.DesktopEdition;

namespace LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl
{
   public class MapZoomOverlay : ExtentInteractiveOverlay
    {
        private bool _TrackZoom;
        public bool TrackZoom
        {
            get
            {
                return _TrackZoom;
            }
            set
            {
                // true gives click-drag panning and a left drag that pans and tracks zoom with no
                // key held; false gives click panning and a left drag that edits a selection
                // rectangle while Shift is held.
                _TrackZoom = value;
                if (_TrackZoom)
                {
                    PanMode = MapPanMode.ClickDrag;
                    LeftClickDragMode = MapLeftClickDragMode.PanAndTrackZoom;
                    LeftClickDragKey = Keys.None;
                }
                else
                {
                    PanMode = MapPanMode.Click;
                    LeftClickDragMode = MapLeftClickDragMode.EditSelectionRectangle;
                    LeftClickDragKey = Keys.Shift;
                }
            }
        }

        public MapZoomOverlay()
        {
            // Set through the property so the default preset is applied, not just the field.
            TrackZoom = false;
        }

        protected override InteractiveResult MouseDownCore(InteractionArguments interactionArguments)
        {
            var result = base.MouseDownCore(interactionArguments);
            if (TrackZoom)
            {
                // Marks the drag key as pressed so the tracked zoom starts even though
                // LeftClickDragKey is None.
                PanAndTrackZoomState.IsLeftClickDragKeyPressed = true;
            }
            return result;
        }

        protected override InteractiveResult MouseUpCore(InteractionArguments interactionArguments)
        {
            var result = base.MouseUpCore(interactionArguments);
            if (TrackZoom)
            {
                // Releasing the button turns the mode off, returning to the Shift-drag rectangle
                // preset.
                TrackZoom = false;
            }
            return result;
        }       
    }
}
