/*
 * A setup tree node that supplies only its section key and a title taken from a shared constant.
 * Visibility, validation, click handling and project data are left to SetupBackNodeBase.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class MapConfigurationNode : SetupBackNodeBase
    {
        public MapConfigurationNode(IBackNode parentNode)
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
