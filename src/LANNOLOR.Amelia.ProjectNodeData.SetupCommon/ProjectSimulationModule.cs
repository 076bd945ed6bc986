/*
 * Records which simulation modules a setup enables, with one flag each, plus the module type.
 */
using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.ProjectNodeData.SetupCommon
{
    /// <summary>
    /// The simulation modules enabled in a setup.
    /// </summary>
    public class ProjectSimulationModule : IProjectData
    {
        public int ModuleType { get; set; }

        /// <summary>
        /// Nothing here ties one flag to another, so any combination can be stored.
        /// </summary>
        public bool EnableCollectionSystem { get; set; }

        public bool EnableHydrodynamic { get; set; }

        public bool EnableRainFall { get; set; }

        public bool EnableRealTimeControl { get; set; }

        public bool EnableLongTimeStat { get; set; }

        public bool EnableWaterQuality { get; set; }

        public bool EnableSedimentTransport { get; set; }

        public bool EnableSurfaceRunoff { get; set; }

        public bool EnableEcoLab { get; set; }

        public bool Enable2DOverland { get; set; }
    }
}
