/*
 * Defines a setup tree node that opens the validation view when clicked and whose displayed title
 * can carry an extra suffix.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class ValidationNode : SetupBackNodeBase
    {
        public string TitleExtension;
        public ValidationNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string NodeSectionName
        {
            get { return "Validation"; }
        }

        public override string TreeNodeTitle
        {
            // A null TitleExtension concatenates as empty, so the title is the base title followed
            // by one trailing space.
            get { return NodeViewAndSectionName.ValidationNodeTitle + " " + TitleExtension; }
        }

        public override string ActivateViewName
        {
            get { return ViewNames.ValidationView; }
        }

        public override string TreeNodeClickEventName
        {
            get { return "topic://Navigator/GeneralModuleViewActive"; }
        }
    }
}
