/*
 * Holds the display options shared by map layers. The point, polyline and polygon classes add
 * nothing, so only their type tells them apart.
 */
using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.ProjectNodeData.SymbologyCommon
{
    /// <summary>
    /// Display properties of a map layer.
    /// </summary>
    public abstract class ProjectBasicLayerProperty : IProjectData
    {
        /// <summary>
        /// Both flags start false, so a new layer property shows neither symbols nor labels.
        /// </summary>
        public bool ShowSymbol { get; set; }

        public bool LabelVisible { get; set; }
    }

    public class ProjectBasicPointProperty : ProjectBasicLayerProperty
    {
    }

    public class ProjectBasicPolylineProperty : ProjectBasicLayerProperty
    {
    }

    public class ProjectBasicPolygonProperty : ProjectBasicLayerProperty
    {
    }
}
