/*
 * Setup-tree node whose only override is its title constant, so its view, section and click topic
 * are whatever SetupBackNodeBase supplies.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// <DistDemandEditor>
    ///      <HighlightColumns>ObjectID, Demand</HighlightColumns>
    /// </DistDemandEditor>
    ///   check Module_DB_Rule.xml
    /// </summary>    
    public class WDDistributeDemandNode : SetupBackNodeBase
    {
        public WDDistributeDemandNode(IBackNode parentNode)
            : base(parentNode)
        {

        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDDistributeDemandNodeTitle; }
        }
    }
}
