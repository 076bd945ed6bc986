/*
 * Adds a tree node for a scenario, opening ScenarioEditorView through the shared CS editor topic.
 * It overrides neither the section name nor the title, so both come from SetupBackNodeBase.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class ScenarioNode : SetupBackNodeBase
    {
        #region Constructors
        public ScenarioNode(IBackNode parentNode)
            : base(parentNode)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Plain flag with no logic in this class; setting it changes nothing here.
        /// </summary>
        public bool IsBase { get; set; }

        public override string TreeNodeClickEventName
        {
            get { return "topic://MouseModule/CsEditorViewsActive"; }
        }
        

        public override string ActivateViewName
        {
            get
            {
                return "ScenarioEditorView";
            }
        }
         #endregion
    }
}
