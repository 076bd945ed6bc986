/*
 * Builds the water-distribution setup tree and exposes its base scenario and validation node. The
 * WDSetupRootNode constructor creates each child with its future parent as the constructor
 * argument, then attaches it with AddSubNode. It keeps references to the base scenario and
 * validation node so the two property overrides return them directly. The file also declares
 * ISetupTreeView, the operations a setup tree view offers, and a three-value enum.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.BackNodes;
using LANNOLOR.Amelia.Navigator.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// The members take the default underlying values 0, 1 and 2 in declared order, so inserting
    /// one in the middle renumbers those after it.
    /// </summary>
    public enum ResultBackNodeType
    {
        ResultTypeLevel,
        ResultFileLevel,
        ResultLayerLever
    }
}

namespace LANNOLOR.Amelia.Navigator
{
    public class WDSetupRootNode : SetupRootNodeBase
    {
        private readonly GeneralSettingNode _generalSetting;
        private readonly GeneralSettingsModulesNode _generalModules;
        /// <summary>
        /// Created together with the node and never replaced. GetNodeIdDictionary returns this same
        /// instance each time, so anything one caller adds is seen by all later callers.
        /// </summary>
        private readonly Dictionary<string, ISetupBackNode> _rootDictionary = new Dictionary<string, ISetupBackNode>();
        private readonly ScenarioNode _scenarioNodeBase;
        private readonly ValidationNode _validationNode;

        public WDSetupRootNode(IBackNode parentNode)
            : base(parentNode)
        {
            // Set before any child is created, so it is already in place when the children receive
            // this node as their parent.
            SectionName = "SetupWD";
            // The readonly fields can only be assigned in this constructor. The general setting
            // node is attached to the root before its two children are attached to it, while the
            // map and distribution branches are filled first and attached afterwards.
            AddSubNode(_generalSetting = new GeneralSettingNode(this));
            _generalSetting.AddSubNode(_generalModules = new GeneralSettingsModulesNode(_generalSetting));
            _generalSetting.AddSubNode(new GeneralDescription(_generalSetting));

            var mapConfig = new MapConfigurationNode(this);
            mapConfig.AddSubNode(new MapCoorSysNode(mapConfig));
            AddSubNode(mapConfig);

            // Each child's constructor argument must be the node it is then added to. This branch
            // passes six element nodes to AddSubNode in the sequence written.
            var distributeSys = new WDDistributeSysNode(this);
            distributeSys.AddSubNode(new WDJunctionsNode(distributeSys));
            distributeSys.AddSubNode(new WDPipesNode(distributeSys));
            distributeSys.AddSubNode(new WDReserviorsNode(distributeSys));
            distributeSys.AddSubNode(new WDPumpsNode(distributeSys));
            distributeSys.AddSubNode(new WDValvesNode(distributeSys));
            distributeSys.AddSubNode(new WDPumpStationsNode(distributeSys));
            AddSubNode(distributeSys);

            var waterDemand = new WDWaterDemandNode(this);
            waterDemand.AddSubNode(new WDZoneNode(waterDemand));
            waterDemand.AddSubNode(new WDDistributeDemandNode(waterDemand));
            waterDemand.AddSubNode(new WDDemandAllocationNode(waterDemand));
            waterDemand.AddSubNode(new WDMuiltiDemandNode(waterDemand));
            waterDemand.AddSubNode(new WDStatisticNode(waterDemand));
            AddSubNode(waterDemand);

            var table = new WDTableNode(this);
            table.AddSubNode(new WDPatternsNode(table));
            table.AddSubNode(new WDCurveRelationNode(table));
            table.AddSubNode(new WDEngTableNode(table));
            AddSubNode(table);

            AddSubNode(new WDFireFlowAnalysisNode(this));

            var waterQuality = new WDWaterQualityNode(this);
            waterQuality.AddSubNode(new WDInitWaterQualityNode(waterQuality));
            waterQuality.AddSubNode(new WDPointConstNode(waterQuality));
            waterQuality.AddSubNode(new WDReactionRatesNode(waterQuality));
            waterQuality.AddSubNode(new WDTraceNodesNode(waterQuality));
            AddSubNode(waterQuality);

            var measuringStation = new WDMeasurementStationsNode(this);
            measuringStation.AddSubNode(new WDMeasurementNode(measuringStation));
            measuringStation.AddSubNode(new WDStationsNode(measuringStation));
            AddSubNode(measuringStation);

            var resultNode = new WDResultSpecNode(this);
            resultNode.AddSubNode(new WDHDUserSpecOutNode(resultNode));
            resultNode.AddSubNode(new WDNetworkSumNode(resultNode));
            AddSubNode(resultNode);

            var scenario = new ScenariosNode(this);
            AddSubNode(scenario);

            // The base scenario's parent is the ScenariosNode, not the root. The initializer sets
            // its section name and title to Base and marks IsBase before it is attached, and the
            // reference is kept for ScenarioNodeBase.
            _scenarioNodeBase = new ScenarioNode(scenario)
            {
                NodeSectionName = "Base",
                TreeNodeTitle = "Base",
                IsBase = true
            };
            scenario.AddSubNode(_scenarioNodeBase);

            AddSubNode(_validationNode = new ValidationNode(this));

            var simulationSpec = new WDSimSpecNode(this);
            simulationSpec.AddSubNode(new WDHydroSimNode(simulationSpec));
            AddSubNode(simulationSpec);
        }

        /// <summary>
        /// Returns the shared field, not a copy.
        /// </summary>
        public override Dictionary<string, ISetupBackNode> GetNodeIdDictionary()
        {
            return _rootDictionary;
        }

        public override ValidationNode ValidationNode
        {
            get { return _validationNode; }
        }

        /// <summary>
        /// Returns the Base scenario created in the constructor, without searching the tree.
        /// </summary>
        public override ScenarioNode ScenarioNodeBase
        {
            get { return _scenarioNodeBase; }
        }
    }

    /// <summary>
    /// Contract for the view that displays the setup tree.
    /// </summary>
    public interface ISetupTreeView
    {
        void SetSetupRootNode(IBackNode rootNode);
        void BuildSetupTreeview();
        void UpdateTreeNode(ISetupBackNode changedBackNode);
        void UpdateTreeNodeVisibility(ISetupBackNode changedBackNode);
        /// <summary>
        /// ListNodeChangedAction tells the view how the list under the given node changed.
        /// </summary>
        void UpdateListTreeNode(ISetupBackNode changedSubNode, ListNodeChangedAction type);
        /// <summary>
        /// Returns true when deleting the given scenario is confirmed. The next member is the
        /// separate notice for a scenario whose child is active.
        /// </summary>
        bool ConfirmScenarioDeletion(ScenarioNode scenarioNode);
        void ChildScenarioIsActiveCannotDelete(ScenarioNode scenarioNode);
        void ClearNodesValidationFlag();
        ISetupBackNode SelectedNode { get; }
    }
}
