/*
 * Declares the node classes of the water-distribution setup tree. Each one is a thin subclass that
 * only hands constant strings to its base class. Every class passes its parent IBackNode straight
 * to the base constructor and keeps no state of its own. Editor nodes override the title, the view
 * to activate and the click topic, and most also override the section name. Nodes that override
 * only the title take everything else from SetupBackNodeBase. The pattern and pump-station nodes
 * derive from SetupDBBackNodeBase and also list their related database tables.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// Opens MDemandEditorView through the shared editor topic. Its section name is the fixed
    /// literal WDMDemand, so editing the title constant used for the tree label leaves the section
    /// unchanged.
    /// </summary>
    public class WDMuiltiDemandNode : SetupBackNodeBase 
    {
        public WDMuiltiDemandNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDMultiDemandNodeTitle; }
        }

        public override string ActivateViewName
        {
            get { return "MDemandEditorView"; }
        }

        /// <summary>
        /// Seven classes in this file return this same topic string, and only their view and
        /// section names differ. Changing it here alone would make this node publish on a different
        /// topic from the other six.
        /// </summary>
        public override string TreeNodeClickEventName
        {
            get { return "topic://WDEditors/WdEditorViewsActive"; }
        }

        public override string NodeSectionName
        {
            get { return "WDMDemand"; }
        }
    }

    /// <summary>
    /// Overrides only the title, so the view, click event and section name all come from
    /// SetupBackNodeBase.
    /// </summary>
    public class WDNetworkSumNode : SetupBackNodeBase
    {
        public WDNetworkSumNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDNetworkSummaryNodeTitle; }
        }
    }

    /// <summary>
    /// Derives from SetupDBBackNodeBase to add a table list. It does not override NodeSectionName,
    /// so its section name is whatever the base class supplies.
    /// </summary>
    public class WDPatternsNode : SetupDBBackNodeBase
    {
        public WDPatternsNode(IBackNode parentNode) : base(parentNode)
        {
        }

        /// <summary>
        /// The title is a literal rather than a NodeViewAndSectionName constant, so editing the
        /// shared constants does not rename this node.
        /// </summary>
        public override string TreeNodeTitle
        {
            get { return "Pattern"; }
        }

        public override string TreeNodeClickEventName
        {
            get { return "topic://WDEditors/WdEditorViewsActive"; }
        }

        public override string ActivateViewName
        {
            get { return "PatternEditorView"; }
        }

        /// <summary>
        /// Builds a new one-element list on every read, so a caller that changes the returned list
        /// does not affect later reads.
        /// </summary>
        public override List<string> RelativeDBTables { 
            get { return new List<string>{"mw_ppattern"}; }
        }
    }

    /// <summary>
    /// Pipe editor node, wired to PipeEditorView on the shared editor topic.
    /// </summary>
    public class WDPipesNode : SetupBackNodeBase
    {
        public WDPipesNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDPipesNodeTitle; }
        }

        public override string ActivateViewName
        {
            get
            {
                return "PipeEditorView";
            }
        }

        public override string TreeNodeClickEventName
        {
            get
            {
                return "topic://WDEditors/WdEditorViewsActive";
            }
        }

        /// <summary>
        /// Reuses the title constant as the section name, so renaming the pipe title in
        /// NodeViewAndSectionName also changes its section name. Pumps and reservoirs use fixed
        /// literals instead.
        /// </summary>
        public override string NodeSectionName
        {
            get { return NodeViewAndSectionName.WDPipesNodeTitle; }
        }
    }

    /// <summary>
    /// Overrides only the title, so clicking it uses the base class's view and topic.
    /// </summary>
    public class WDPointConstNode : SetupBackNodeBase
    {
        public WDPointConstNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDPointConSrcNodeTitle; }
        }
    }

    public class WDPumpsNode : SetupBackNodeBase
    {
        public WDPumpsNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDPumpsNodeTitle; }
        }

        public override string ActivateViewName
        {
            get
            {
                return "PumpEditorView";
            }
        }

        public override string TreeNodeClickEventName
        {
            get
            {
                return "topic://WDEditors/WdEditorViewsActive";
            }
        }

        /// <summary>
        /// WDPump is a literal, so the pump title constant can change without moving this section.
        /// </summary>
        public override string NodeSectionName
        {
            get { return "WDPump"; }
        }
    }

    /// <summary>
    /// Like the pattern node, this is database-backed, with a literal title and no section-name
    /// override.
    /// </summary>
    public class WDPumpStationsNode : SetupDBBackNodeBase
    {
        public WDPumpStationsNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return "Pump stations"; }
        }

        public override string TreeNodeClickEventName
        {
            get { return "topic://WDEditors/WdEditorViewsActive"; }
        }

        public override string ActivateViewName
        {
            get { return "PumpStationsEditorView"; }
        }

        public override List<string> RelativeDBTables { 
            // Returns a fresh single-entry list on each read, naming the table with the exact
            // casing written here.
            get { return new List<string>{"mw_PumpStation"}; }
        }
    }

    public class WDReactionRatesNode : SetupBackNodeBase
    {
        public WDReactionRatesNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDReactionNodeTitle; }
        }
    }

    /// <summary>
    /// Reservoirs use the tank editor. The view is TankEditorView and the section is WDTank, while
    /// the tree label comes from the reservoir title constant.
    /// </summary>
    public class WDReserviorsNode : SetupBackNodeBase
    {
        public WDReserviorsNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDReservoirsNodeTitle; }
        }

        public override string ActivateViewName
        {
            get
            {
                return "TankEditorView";
            }
        }

        public override string TreeNodeClickEventName
        {
            get
            {
                return "topic://WDEditors/WdEditorViewsActive";
            }
        }

        public override string NodeSectionName
        {
            get { return "WDTank"; }
        }

    }

    /// <summary>
    /// Overrides only the title, so any sub-nodes are attached by whoever creates it, not by this
    /// class.
    /// </summary>
    public class WDResultSpecNode : SetupBackNodeBase
    {
        public WDResultSpecNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDResultSpecNodeTitle; }
        }
    }

    /// <summary>
    /// Overrides only the title, with the scenarios-base constant as its label.
    /// </summary>
    public class WDScenarioBaseNode : SetupBackNodeBase
    {
        public WDScenarioBaseNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDScenariosBaseNodeTitle; }
        }
    }

    public class WDScenarioNode : SetupBackNodeBase
    {
        public WDScenarioNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDScenariosNodeTitle; }
        }
    }

    public class WDSimSpecNode : SetupBackNodeBase
    {
        public WDSimSpecNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDSimSpecNodeTitle; }
        }
    }

    public class WDStationsNode : SetupBackNodeBase
    {
        public WDStationsNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDStationsNodeTitle; }
        }
    }

    /// <summary>
    /// Overrides only the statistics title.
    /// </summary>
    public class WDStatisticNode : SetupBackNodeBase
    {
        public WDStatisticNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDStatisticsNodeTitle; }
        }
    }

    public class WDTableNode : SetupBackNodeBase
    {
        public WDTableNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDTablesNodeTitle; }
        }
    }

    public class WDTraceNodesNode : SetupBackNodeBase
    {
        public WDTraceNodesNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDTraceNodeTitle; }
        }
    }

    public class WDValidationNode : SetupBackNodeBase
    {
        public WDValidationNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDValidationNodeTitle; }
        }
    }

    /// <summary>
    /// Valve editor node, wired to ValveEditorView on the shared editor topic.
    /// </summary>
    public class WDValvesNode : SetupBackNodeBase
    {
        public WDValvesNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDValvesNodeTitle; }
        }

        public override string ActivateViewName
        {
            get
            {
                return "ValveEditorView";
            }
        }

        public override string TreeNodeClickEventName
        {
            get
            {
                return "topic://WDEditors/WdEditorViewsActive";
            }
        }

        /// <summary>
        /// As with pipes, the section name is the title constant, so one edit to that constant
        /// changes both the label and the section.
        /// </summary>
        public override string NodeSectionName
        {
            get { return NodeViewAndSectionName.WDValvesNodeTitle; }
        }
    }

    /// <summary>
    /// Overrides only the title, so any sub-nodes are attached by whoever creates it.
    /// </summary>
    public class WDWaterDemandNode : SetupBackNodeBase
    {
        public WDWaterDemandNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDWaterDemandNodeTitle; }
        }
    }

    public class WDWaterQualityNode : SetupBackNodeBase
    {
        public WDWaterQualityNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDWQNodeTitle; }
        }
    }

    /// <summary>
    /// Overrides only the zones title; view and click handling come from the base class.
    /// </summary>
    public class WDZoneNode : SetupBackNodeBase
    {
        public WDZoneNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDZonesNodeTitle; }
        }
    }
}
