/*
 * Holds the display texts of the setup tree's nodes as string constants, grouped into general
 * settings, collection system, 2D overland, simulation and results, and water distribution. Being
 * const, each value is copied at compile time into every assembly that reads it, so a changed text
 * shows up elsewhere only once those assemblies are rebuilt. Several texts occur in more than one
 * group, so a title alone does not always pick out one node.
 */
namespace LANNOLOR.Amelia.Navigator.Constants
{
    /// <summary>
    /// Titles of the setup tree nodes.
    /// </summary>
    public static class NodeViewAndSectionName
    {
        #region General settings

        public const string GeneralSettingsNodeTitle = "General settings";

        public const string GeneralSettingsModuleNodeTitle = "Modules";

        public const string GeneralSettingsDescriptionNodeTitle = "Description";

        public const string MapConfigurationNodeTitle = "Map configuration";

        public const string MapCoorSysNodeTitle = "Coordinate system";

        public const string DEMNodeTitle = "Digital elevation model";

        /// <summary>
        /// Same text as WDScenariosNodeTitle; the two constants are separate, so changing one
        /// leaves the other as it is.
        /// </summary>
        public const string ScenariosNodeTitle = "Scenarios";

        /// <summary>
        /// Same text as WDValidationNodeTitle, so the two validation nodes cannot be told apart by
        /// title.
        /// </summary>
        public const string ValidationNodeTitle = "Validation";

        #endregion

        #region Collection system

        public const string M1DNetworkNodeTitle = "Network";

        public const string TopographyNodeTitle = "Topography";

        public const string CatchmentsNodeTitle = "Catchments";

        public const string CatUHMNodeTitle = "Unit hydrograph model";

        public const string LIDNodeTitle = "LID controls";

        public const string ControlsNodeTitle = "Controls";

        public const string BoundaryConditionsNodeTitle = "Boundary conditions";

        public const string BoundaryProfilesNodeTitle = "Boundary profiles";

        /// <summary>
        /// Differs from Flow2DBoundaryNodeTitle ("2D boundary conditions") in the 2D overland
        /// group; the two are distinct nodes with distinct texts.
        /// </summary>
        public const string Boundary2DNodeTitle = "2D boundaries";

        /// <summary>
        /// Same text as WDWQNodeTitle in the water distribution group.
        /// </summary>
        public const string WaterQualityNodeTitle = "Water quality";

        public const string StatisticsNodeTitle = "Long term statistics";

        /// <summary>
        /// Same text as WDTablesNodeTitle, so a lookup by title alone would match both groups'
        /// tables nodes.
        /// </summary>
        public const string TablesNodeTitle = "Tables";

        public const string TablesStatusCodesNodeTitle = "Status codes";

        #endregion

        #region 2D overland

        /// <summary>
        /// Differs from Simulation2DFlowNodeTitle ("2D overland simulation"), so the group node and
        /// the simulation node keep separate titles.
        /// </summary>
        public const string Flow2DNodeTitle = "2D overland";

        public const string Flow2DDomainNodeTitle = "2D domain";

        public const string Flow2DBoundaryNodeTitle = "2D boundary conditions";

        public const string Flow2DSettingsNodeTitle = "2D settings";

        public const string Flow2DInitConNodeTitle = "Initial conditions";

        public const string Flow2DBedResistanceNodeTitle = "Bed resistance";

        public const string Flow2DCoupleNodeTitle = "1D-2D coupling";

        #endregion

        #region Simulation and results

        /// <summary>
        /// Same text as WDSimSpecNodeTitle in the water distribution group.
        /// </summary>
        public const string SimulationSpecificationNodeTitle = "Simulation specification";

        public const string SimulationNetworkNodeTitle = "Network simulation";

        public const string Simulation2DFlowNodeTitle = "2D overland simulation";

        public const string SimulationLtsParametersNodeTitle = "Long term statistics parameters";

        public const string SimulationWaterQualityNodeTitle = "Water quality simulation";

        /// <summary>
        /// Same text as WDResultSpecNodeTitle; likewise ResultNetworkSummaryNodeTitle matches
        /// WDNetworkSummaryNodeTitle.
        /// </summary>
        public const string ResultSpecNodeTitle = "Result specification";

        public const string ResultStoringNodeTitle = "Result storing";

        public const string ResultNetworkSelctionNodeTitle = "Network selection";

        public const string ResultNetworkSummaryNodeTitle = "Network summary";

        public const string Result2DResultsNodeTitle = "2D results";

        public const string Result2DMapsNodeTitle = "2D maps";

        public const string Result2DTimeSeriesNodeTitle = "2D time series";

        public const string Result2DDischargeNodeTitle = "2D discharge";

        #endregion

        #region Water distribution

        public const string WDDistributeSysNodeTitle = "Distribution system";

        public const string WDJunctionsNodeTitle = "Junctions";

        public const string WDPipesNodeTitle = "Pipes";

        public const string WDReservoirsNodeTitle = "Reservoirs";

        public const string WDPumpsNodeTitle = "Pumps";

        public const string WDValvesNodeTitle = "Valves";

        public const string WDWaterDemandNodeTitle = "Water demand";

        public const string WDZonesNodeTitle = "Zones";

        public const string WDDistributeDemandNodeTitle = "Demand distribution";

        public const string WDDemandAllcNodeTitle = "Demand allocation";

        public const string WDMultiDemandNodeTitle = "Multiple demands";

        /// <summary>
        /// Only "Statistics", unlike the collection system's "Long term statistics", so these two
        /// titles differ.
        /// </summary>
        public const string WDStatisticsNodeTitle = "Statistics";

        public const string WDTablesNodeTitle = "Tables";

        public const string WDCurveRelationNodeTitle = "Curves and relations";

        public const string WDEngTablesNodeTitle = "Engineering tables";

        public const string WDFireFlowNodeTitle = "Fire flow analysis";

        public const string WDWQNodeTitle = "Water quality";

        public const string WDInitialWQNodeTitle = "Initial water quality";

        public const string WDPointConSrcNodeTitle = "Point concentration sources";

        public const string WDReactionNodeTitle = "Reaction rates";

        public const string WDTraceNodeTitle = "Trace nodes";

        public const string WDMeasStationsNodeTitle = "Measurement stations";

        public const string WDStationsNodeTitle = "Stations";

        public const string WDResultSpecNodeTitle = "Result specification";

        public const string WDNetworkSummaryNodeTitle = "Network summary";

        public const string WDSimSpecNodeTitle = "Simulation specification";

        public const string WDHydroSimNodeTitle = "Hydraulic simulation";

        public const string WDScenariosNodeTitle = "Scenarios";

        public const string WDScenariosBaseNodeTitle = "Base";

        public const string WDValidationNodeTitle = "Validation";

        #endregion
    }
}
