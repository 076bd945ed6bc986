/*
 * Builds the whole setup navigation tree in a single constructor. It creates each top-level
 * section with this root as parent, creates that section's children with the section as their
 * parent, and attaches them in a fixed order. Several nodes are kept in fields so that other code
 * can reach them through the read-only properties without walking the tree. Property changes on
 * the root are raised as an event that the CompositeUI event broker publishes on a root topic
 * within the work item's scope.
 */
using System;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Interface;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;
using LANNOLOR.Amelia.Flooding;
using LANNOLOR.Amelia.Navigator.Constants;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class SetupRootNode : SetupRootNodeBase
    {
        private readonly GeneralSettingNode _generalSetting;
        private readonly GeneralSettingsModulesNode _generalModules;
        private readonly Simulation2DFlowNode _sim2D;

        /// <summary>
        /// GetNodeIdDictionary returns this instance as-is, so entries added through its result are
        /// shared by every caller.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, ISetupBackNode> _rootDictionary =
            new System.Collections.Generic.Dictionary<string, ISetupBackNode>();

        public SetupRootNode(IBackNode parentNode)
            : base(parentNode)
        {

            // This is set before any child node is constructed with this root as its parent.
            SectionName = "Setup";

            #region GeneralsettingNode
            //General-setting node
            _generalSetting = new GeneralSettingNode(this);
            // Each top-level section follows the same pattern: it is constructed with this root as
            // parent and then added as a sub-node, and its children are built with that section as
            // their parent.
            AddSubNode(_generalSetting);

            // Add node GeneralSettingModules
            _generalModules = new GeneralSettingsModulesNode(_generalSetting);
            // The modules node is a child of the general settings node, not of the root, so it is
            // added through that node; it is also kept in a field for the GeneralModules property.
            _generalSetting.AddSubNode(_generalModules);

            //Add Description node
            _generalSetting.AddSubNode(new GeneralDescription(_generalSetting));

            #endregion GeneralsettingNode

            #region MapConfiguration Node
            var nMapConfigurationNode = new MapConfigurationNode(this);
            // Map configuration has one child, the coordinate system node, which is created and
            // attached straight after it.
            AddSubNode(nMapConfigurationNode);

            var nMapCoorSysNode = new MapCoorSysNode(nMapConfigurationNode);
            nMapConfigurationNode.AddSubNode(nMapCoorSysNode);

            #endregion MapConfiguration Node   


            //1D Network  
            _m1dNetworkNode = new M1DNetworkNode(this);
            // The network node is stored and attached before its children are made, so each child
            // can receive it as parent.
            AddSubNode(_m1dNetworkNode);

            // This node is kept in a field for the M1DNode property and is attached first among
            // the network's children.
            m1dNodes = new M1DNodesNode(_m1dNetworkNode);

            //1D network-pipes node 
            var nM1NetworkPipesNode = new M1DPipesNode(_m1dNetworkNode);

            //1D network-pumps node
            var nM1NetworkPumpsNode = new M1DPumpsNode(_m1dNetworkNode);

            //1D network-weirs node
            var nM1NetworkWeirsNode = new M1DWeirsNode(_m1dNetworkNode);

            //1D network-orifices node
            var nM1NetworkOrificesNode = new M1DOrificesNode(_m1dNetworkNode);

            //1D network-valves node
            var nM1NetworkValvesNode = new M1DValvesNode(_m1dNetworkNode);

            //1D network-stormwater node
            var nM1NetworkStormwaterNode = new M1DStormwaterNode(_m1dNetworkNode);

            //1D network-CRS tables node
            var nM1NetworkCrsNode = new M1DCRSNode(_m1dNetworkNode);

            var nTopographyNodeNode = new TopographyNode(_m1dNetworkNode);

            // All nine network children are attached only after every one of them has been
            // constructed; they become sub-nodes in exactly this order.
            _m1dNetworkNode.AddSubNode(m1dNodes);
            _m1dNetworkNode.AddSubNode(nM1NetworkPipesNode);
            _m1dNetworkNode.AddSubNode(nM1NetworkPumpsNode);
            _m1dNetworkNode.AddSubNode(nM1NetworkWeirsNode);
            _m1dNetworkNode.AddSubNode(nM1NetworkOrificesNode);
            _m1dNetworkNode.AddSubNode(nM1NetworkValvesNode);
            _m1dNetworkNode.AddSubNode(nM1NetworkStormwaterNode);
            _m1dNetworkNode.AddSubNode(nM1NetworkCrsNode);
            _m1dNetworkNode.AddSubNode(nTopographyNodeNode);

            //Runoff 
            _runoffNode = new CatchmentsNode(this);
            // The runoff section is held in _runoffNode and exposed through the RunoffNode
            // property.
            AddSubNode(_runoffNode);

            var nCatCatchmetnsNode = new CatCatchmentsNode(_runoffNode);
            var nCatCatchConnectionsNode = new CatConnectionNode(_runoffNode);

            var nLidControlNode = new LIDControlNode(_runoffNode);
            var nLidLoadingNode = new LIDUsageNode(_runoffNode);

            _runoffNode.AddSubNode(nCatCatchmetnsNode);
            _runoffNode.AddSubNode(nCatCatchConnectionsNode);
            _runoffNode.AddSubNode(nLidControlNode);
            _runoffNode.AddSubNode(nLidLoadingNode);
            // The last four runoff children are created inline because nothing else needs a
            // reference to them.
            _runoffNode.AddSubNode(new CatTimeAreaNode(_runoffNode));
            _runoffNode.AddSubNode(new CatKinWaveNode(_runoffNode));
            _runoffNode.AddSubNode(new CatLinearReservoirNode(_runoffNode));
            _runoffNode.AddSubNode(new CatAddRDINode(_runoffNode));

            // Boundary conditions
            var nBoundaryConditionsNode = new BoundaryConditionsNode(this);
            // The boundary conditions section gets five children, attached in the order listed
            // below.
            AddSubNode(nBoundaryConditionsNode);

            // Water
            var nBoundaryWaterNode = new BoundaryWaterNode(nBoundaryConditionsNode);
            // This node is kept in a readonly field because the BoundaryWaterQualityNode property
            // exposes it; the other boundary children are locals.
            _boundaryWaterQualityNode = new BoundaryWaterQualityNode(nBoundaryConditionsNode);

            // Loadings
            var nBoundaryLoadAllocNode = new BoundaryLoadAllocNode(nBoundaryConditionsNode);

            // Profiles
            var nBoundaryProfilesNode = new BoundaryProfilesNode(nBoundaryConditionsNode);

            var boundary2DFlood = new Boundary2DNode(nBoundaryConditionsNode);

            nBoundaryConditionsNode.AddSubNode(nBoundaryWaterNode);
            nBoundaryConditionsNode.AddSubNode(_boundaryWaterQualityNode);
            nBoundaryConditionsNode.AddSubNode(nBoundaryLoadAllocNode);
            nBoundaryConditionsNode.AddSubNode(nBoundaryProfilesNode);
            nBoundaryConditionsNode.AddSubNode(boundary2DFlood);

            nBoundaryProfilesNode.AddSubNode(new DiurnalPatternsNode(this));
            nBoundaryProfilesNode.AddSubNode(new CyclicProfilesNode(this));
            nBoundaryProfilesNode.AddSubNode(new ProfilesCalendarNode(this));
            nBoundaryProfilesNode.AddSubNode(new SpecialDaysNode(this));

            //Tables
            var nTablesNode = new TablesNode(this);
            // The tables section gets four children: current relation, material, local head loss
            // and on-grade capture, added in that order.
            AddSubNode(nTablesNode);

            // CRC
            var nTablesCurRelationNode = new TablesCurRelationNode(nTablesNode);

            // Materials
            var nTablesMaterialNode = new TablesMaterialNode(nTablesNode);

            var nTablesLocalHeadLossNode = new TablesLocalHeadLossNode(nTablesNode);

            var nTablesOnGradeCaptureNode = new TablesOnGradeCaptureNode(nTablesNode);

            nTablesNode.AddSubNode(nTablesCurRelationNode);
            nTablesNode.AddSubNode(nTablesMaterialNode);
            nTablesNode.AddSubNode(nTablesLocalHeadLossNode);
            nTablesNode.AddSubNode(nTablesOnGradeCaptureNode);

            //Control Node

            _controlsNode = new ControlsNode(this);
            // The controls section is stored for the ControlsNode property; its three children are
            // sensors, control rules and PID settings.
            AddSubNode(_controlsNode);

            //Control sensors 
            var nControlsSensorsNode = new ControlsSensorsNode(_controlsNode);

            //Control rule
            var nControlsControlRulesNode = new ControlsControlRulesNode(_controlsNode);

            var nControlsPidSettingsNode = new ControlsPIDSettingsNode(_controlsNode);

            _controlsNode.AddSubNode(nControlsSensorsNode);
            _controlsNode.AddSubNode(nControlsControlRulesNode);
            _controlsNode.AddSubNode(nControlsPidSettingsNode);


            //LTS Node
            _longTermStaticNode = new LTSNode(this);
            // The LTS section receives five children, from the initial-condition node through the
            // results node, added once all five exist.
            AddSubNode(_longTermStaticNode);

            var nLtsInitialCNode = new LTSInitialCNode(_longTermStaticNode);

            var nLtsJobNode = new LTSJobNode(_longTermStaticNode);

            var nLtsRunSNode = new LTSRunSNode(_longTermStaticNode);

            var nLtsRunMNode = new LTSRunMNode(_longTermStaticNode);
            var nLtsResultsNode = new LTSResultNode(_longTermStaticNode);

            _longTermStaticNode.AddSubNode(nLtsInitialCNode);
            _longTermStaticNode.AddSubNode(nLtsJobNode);
            _longTermStaticNode.AddSubNode(nLtsRunSNode);
            _longTermStaticNode.AddSubNode(nLtsRunMNode);
            _longTermStaticNode.AddSubNode(nLtsResultsNode);

            //WQ Node
            _waterQualityNode = new WaterQualityNode(this);
            AddSubNode(_waterQualityNode);

            var nAdComponentsNode = new ADComponents(_waterQualityNode);
            // Each water quality child is attached right after it is constructed. The eight follow
            // the order shown, with the three AD table nodes first and the four ECOLAB nodes last.
            _waterQualityNode.AddSubNode(nAdComponentsNode);

            var nAdComponentInitialNode = new ADComponentInitial(_waterQualityNode);
            _waterQualityNode.AddSubNode(nAdComponentInitialNode);

            var nAdDispersionNode = new ADDispersion(_waterQualityNode);
            _waterQualityNode.AddSubNode(nAdDispersionNode);

            var nSwqPollutantsNode = new SWQPollutantNode(_waterQualityNode);
            _waterQualityNode.AddSubNode(nSwqPollutantsNode);

            _waterQualityNode.AddSubNode(new ECOLABTemplateNode(_waterQualityNode));
            _waterQualityNode.AddSubNode(new ECOLABComponentNode(_waterQualityNode));
            _waterQualityNode.AddSubNode(new ECOLABForcingNode(_waterQualityNode));
            _waterQualityNode.AddSubNode(new ECOLABCoeffNode(_waterQualityNode));

            //Flooding 2D node
            _flow2DNode = new Flow2DNode(this);
            // The 2D flow section is stored for the Flow2DNode property, and its six children are
            // attached below once all of them have been created.
            AddSubNode(_flow2DNode);

            //Flooding 2D Mesh definition
            var nFlood2DMeshDefinitionNode = new Flow2DMeshDefinitionNode(_flow2DNode);

            //Flooding 2D Bounadary conditions
            var nFlood2DBoundaryConditionsNode = new Flow2DBoundaryNode(_flow2DNode);

            //Flooding 2D settings
            var nFlood2DSettingsNode2D = new Flow2DSettingsNode(_flow2DNode);

            //Flooding 2D initial condition
            var nFlood2DInitialConditionNode = new Flow2DInitConNode(_flow2DNode);

            //Flooding 2D bedd resistance
            var nFlood2DBedResistanceNode = new Flow2DBedResistanceNode(_flow2DNode);

            //Flooding 2D coupling node 
            var nFlood2DCouplingNode = new Flow2DCoupleNode(_flow2DNode);

            _flow2DNode.AddSubNode(nFlood2DMeshDefinitionNode);
            _flow2DNode.AddSubNode(nFlood2DBoundaryConditionsNode);
            _flow2DNode.AddSubNode(nFlood2DSettingsNode2D);
            _flow2DNode.AddSubNode(nFlood2DInitialConditionNode);
            _flow2DNode.AddSubNode(nFlood2DBedResistanceNode);
            _flow2DNode.AddSubNode(nFlood2DCouplingNode);

            //Monitoring stations and measurements 
            var observationNode = new MeasureStationNode(this);
            // The monitoring section has two children, measurements and stations, attached in that
            // order.
            AddSubNode(observationNode);

            var nMeasurementNode = new MeasurementNode(observationNode);

            var nStationNode = new StationNode(observationNode);

            observationNode.AddSubNode(nMeasurementNode);
            observationNode.AddSubNode(nStationNode);

            //Result specification
            var nResultSpecNode = new ResultSpecNode(this);
            AddSubNode(nResultSpecNode);

            var nSimulationUserOutputNode = new SimulationUserOutputNode(nResultSpecNode);
            var nResultNetworkSummaryNode = new ResultNetworkSummaryNode(nResultSpecNode);
            // This node forms a middle level: it is a child of the result specification node and
            // the parent of the maps, time series and discharge nodes added below.
            _result2DResult = new Result2DResultsNode(nResultSpecNode);

            nResultSpecNode.AddSubNode(nSimulationUserOutputNode);
            nResultSpecNode.AddSubNode(nResultNetworkSummaryNode);
            nResultSpecNode.AddSubNode(_result2DResult);

            var nResult2DMapsNode = new Result2DMapsNode(_result2DResult);
            var nResult2DTimeseriesNode = new Result2DTimeSeriesNode(_result2DResult);


            var nResult2DDischargeNode = new Result2DDischargeNode(_result2DResult);

            _result2DResult.AddSubNode(nResult2DMapsNode);
            _result2DResult.AddSubNode(nResult2DTimeseriesNode);
            _result2DResult.AddSubNode(nResult2DDischargeNode);

            // Scenario node

            var nScenarioNode = new ScenariosNode(this);
            AddSubNode(nScenarioNode);
            // The object initializer sets the section name, title and IsBase flag right after the
            // constructor runs and before the node is attached to the scenarios node.
            _scenarioNodeBase = new ScenarioNode(nScenarioNode)
            {
                NodeSectionName = "Base",
                TreeNodeTitle = "Base",
                IsBase = true
            };

            nScenarioNode.AddSubNode(_scenarioNodeBase);

            //Check node 
            _validationNode = new ValidationNode(this);
            // AddSubNode receives the ValidationNode property, which returns _validationNode, so
            // the field must be assigned on the line above or null would be added.
            AddSubNode(ValidationNode);

            //Simulation spec
            var nSimulationSpec = new SimulationSpecNode(this);
            AddSubNode(nSimulationSpec);

            // Two parameter nodes sit under the simulation spec node. The HD one is added first,
            // and both are kept for the SimulationParametersHD and SimulationParameters
            // properties.
            _simParamsHD = new SimulationParametersHD(nSimulationSpec);
            nSimulationSpec.AddSubNode(_simParamsHD);

            _simParamsRR = new SimulationParameters(nSimulationSpec);
            nSimulationSpec.AddSubNode(_simParamsRR);
        }

        #region get node
        /// <summary>
        /// The getters in this region only return references captured in the constructor; none of
        /// them create nodes or search the tree.
        /// </summary>
        public M1DNodesNode M1DNode
        {
            get
            {
                return this.m1dNodes;
            }
        }

        public M1DNetworkNode M1DNetworkNode
        {
            get
            {
                return _m1dNetworkNode;
            }
        }

        public GeneralSettingsModulesNode GeneralModules
        {
            get { return _generalModules; }
        }

        public ControlsNode ControlsNode
        {
            get
            {
                return _controlsNode;
            }
        }

        public GeneralSettingNode GeneralSetting
        {
            get { return _generalSetting; }
        }

        public Simulation2DFlowNode Simulation2DFlow
        {
            get { return _sim2D; }
        }

        public Flow2DNode Flow2DNode
        {
            get
            {
                return this._flow2DNode;
            }
        }

        public LTSNode LongTermStaticNode
        {
            get
            {
                return _longTermStaticNode;
            }
        }

        public WaterQualityNode WaterQualityNode
        {
            get
            {
                return _waterQualityNode;
            }
        }

        public BoundaryWaterQualityNode BoundaryWaterQualityNode
        {
            get
            {
                return _boundaryWaterQualityNode;
            }
        }

        public CatchmentsNode RunoffNode
        {
            get
            {
                return _runoffNode;
            }
        }

        public SimulationParameters SimulationParameters
        {
            get { return _simParamsRR; }
        }

        public SimulationParametersHD SimulationParametersHD
        {
            get { return _simParamsHD; }
        }
        #endregion get node

        /// <summary>
        /// This returns the same dictionary instance on every call, so changes made by one caller
        /// are seen by all callers.
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, ISetupBackNode> GetNodeIdDictionary()
        {
            return _rootDictionary;
        }

        private ValidationNode _validationNode;

        /// <summary>
        /// This exposes the validation node created in the constructor through the base class's
        /// abstract property.
        /// </summary>
        public override ValidationNode ValidationNode
        {
            get
            {
                return _validationNode;
            }
        }

        private readonly ScenarioNode _scenarioNodeBase;

        /// <summary>
        /// This returns the scenario node created with IsBase set, which is the first and only
        /// scenario node attached under the scenarios node here.
        /// </summary>
        public override ScenarioNode ScenarioNodeBase
        {
            get
            {
                return _scenarioNodeBase;
            }
        }


        /// <summary>
        /// These section nodes are assigned in the constructor and read back through the properties
        /// in the get node region.
        /// </summary>
        private ControlsNode _controlsNode;

        private LTSNode _longTermStaticNode;

        private WaterQualityNode _waterQualityNode;

        private readonly BoundaryWaterQualityNode _boundaryWaterQualityNode;

        private CatchmentsNode _runoffNode;

        private Flow2DNode _flow2DNode;

        private readonly Result2DResultsNode _result2DResult;

        private M1DNodesNode m1dNodes;

        private M1DNetworkNode _m1dNetworkNode;

        private readonly SimulationParameters _simParamsRR;

        private readonly SimulationParametersHD _simParamsHD;

        /// <summary>
        /// This exposes the middle 2D results node, so callers can reach its maps, time series and
        /// discharge children.
        /// </summary>
        public Result2DResultsNode Result2DResultsNode
        {
            get
            {
                return _result2DResult;
            }
        }

        /// <summary>
        /// The EventPublication attribute publishes this event on the root property-changed topic
        /// with work-item scope, so subscribers to that topic in the same work item receive each
        /// raise.
        /// </summary>
        [EventPublication("topic://EventBrokerNode/RootNodePropertyChanged", PublicationScope.WorkItem)]
        public override event EventHandler<BackNodeDataChangedEventArg> PropertyChanged;

        /// <summary>
        /// This raises PropertyChanged only when there is a subscriber and a property name is
        /// given; a null or empty name is dropped without notice. Example:
        /// OnPropertyChanged("Title", "x") with one subscriber sends args that carry the current
        /// BackNodeProjectData, "Title" and "x".
        /// </summary>
        protected override void OnPropertyChanged(string propertyName, object val)
        {
            // The null test avoids invoking an event that has no subscribers, which would throw.
            if (this.PropertyChanged != null &&
                !String.IsNullOrEmpty(propertyName))
            {
                // The args carry the node's project data alongside the name and the new value, so
                // handlers see both what changed and on which data.
                var eData = new BackNodeDataChangedEventArg(BackNodeProjectData, propertyName, val);
                this.PropertyChanged(this, eData);
            }
        }

    }
}
