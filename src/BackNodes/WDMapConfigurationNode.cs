/*
 * Setup-tree node for map configuration that supplies only the section name "MapConfiguration" and
 * its title; view and click handling are inherited from SetupBackNodeBase.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// <MapConfiguration>
    ///      <HighlightColumns>*</HighlightColumns>
    /// </MapConfiguration>   
    /// </summary>
    public class WDMapConfigurationNode : SetupBackNodeBase
    {
        public WDMapConfigurationNode(IBackNode parentNode)
            : base(parentNode)
        {
            
        }

        public override string NodeSectionName
        {
            get { return "MapConfiguration"; }
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.MapConfigurationNodeTitle; }
        }
    }
}
