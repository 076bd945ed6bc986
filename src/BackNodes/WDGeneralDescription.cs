/*
 * Setup-tree node for the Description section: it overrides only the section name "Description"
 * and the general-settings description title, and inherits view and click handling from
 * SetupBackNodeBase.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// <Description>
    ///      <HighlightColumns>*</HighlightColumns>
    /// </Description>   
    /// </summary>
    public class WDGeneralDescription : SetupBackNodeBase
    {
        public WDGeneralDescription(IBackNode parentNode)
            : base(parentNode)
        {

        }

        public override string NodeSectionName
        {
            get { return "Description"; }
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.GeneralSettingsDescriptionNodeTitle; }
        }
    }
}
