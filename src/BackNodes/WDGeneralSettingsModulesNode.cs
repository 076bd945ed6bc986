/*
 * Setup-tree node for global module options that sets its title and declares no nodes related to
 * its visibility.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// <GlobalOptions>
    ///      <HighlightColumns>Modules</HighlightColumns>
    /// </GlobalOptions>   
    /// </summary>
    public class WDGeneralSettingsModulesNode : SetupBackNodeBase
    {
        public WDGeneralSettingsModulesNode(IBackNode parentNode)
            : base(parentNode)
        {

        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.GeneralSettingsModuleNodeTitle; }
        }

        /// <summary>
        /// Returns a fresh empty list on every call in place of the base class's list, so this node
        /// reports no related nodes to the visibility check.
        /// </summary>
        protected override System.Collections.Generic.List<IBackNode> GetVisibilityRelativeNodes()
        {
            var list = new List<IBackNode>();
            return list;
        }
    }
}
