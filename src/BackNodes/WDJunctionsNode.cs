/*
 * Setup-tree node for the junction editor, giving its title, the view JunctionEditorView and the
 * WD editor click topic.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class WDJunctionsNode : SetupBackNodeBase
    {
        public WDJunctionsNode(IBackNode parentNode)
            : base(parentNode)
        {

        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDJunctionsNodeTitle; }
        }

        public override string ActivateViewName
        {
            get { return "JunctionEditorView"; }
        }

        public override string TreeNodeClickEventName { get { return "topic://WDEditors/WdEditorViewsActive"; } }

        /// <summary>
        /// Reuses the title constant, so the section name and the tree title are the same string,
        /// and changing that constant changes both.
        /// </summary>
        public override string NodeSectionName
        {
            get { return NodeViewAndSectionName.WDJunctionsNodeTitle; }
        }
    }
}
