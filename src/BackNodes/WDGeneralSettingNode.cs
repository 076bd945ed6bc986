/*
 * Setup-tree node for the GeneralSettings section: it overrides only the section name
 * "GeneralSettings" and the general-settings title, and inherits view, click topic and visibility
 * handling from SetupBackNodeBase.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// <GeneralSettings>
    ///      <HighlightColumns>EndTime,StartTime,TimeStep,SimulationMode,UpdateControlTimeStep,SimulationPeriod</HighlightColumns>
    /// </GeneralSettings>   
    /// </summary>
    public class WDGeneralSettingNode : SetupBackNodeBase
    {
        public WDGeneralSettingNode(IBackNode parentNode)
            : base(parentNode)
        {

        }

        public override string NodeSectionName
        {
            get { return "GeneralSettings"; }
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.GeneralSettingsNodeTitle; }
        }
    }
}
