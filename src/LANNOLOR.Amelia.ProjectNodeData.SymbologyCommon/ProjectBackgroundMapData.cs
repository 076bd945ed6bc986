/*
 * Holds the settings of the background map under the model layers: whether it is shown, its
 * source, its style and its legend.
 */
using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.ProjectNodeData.SymbologyCommon
{
    public enum BackgroundMapType
    {
        /// <summary>
        /// None is 0, so a new ProjectBackgroundMapData has no map type and MapVisible is false.
        /// </summary>
        None,
        GoogleMap,
        ShapeFile,
        OpenStreet
    }

    public enum GoogleMapStyle
    {
        GoogleRoadMap,
        GoogleSatellite,
        GoogleTerrain,
        GoogleHybrid
    }

    /// <summary>
    /// The background map shown under the model layers.
    /// </summary>
    public class ProjectBackgroundMapData : IProjectData
    {
        public bool MapVisible { get; set; }

        public BackgroundMapType MapType { get; set; }

        /// <summary>
        /// Kept whatever MapType is; nothing here ties the style to the GoogleMap type.
        /// </summary>
        public GoogleMapStyle GoogleMapStyle { get; set; }

        public bool ShapeFileColorRamp { get; set; }

        public bool MapLegendVisible { get; set; }
    }
}
