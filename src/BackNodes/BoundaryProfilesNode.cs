using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// Grouping node with no table of its own. SetupRootNode adds the diurnal pattern, cyclic
    /// profile, calendar and special day nodes under it.
    /// </summary>
    public class BoundaryProfilesNode : SetupBackNodeBase
    {
        #region Constructors
        public BoundaryProfilesNode(IBackNode parentNode)
            : base(parentNode)
        { }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the name of the node section.
        /// </summary>
        /// <returns></returns>
        public override string NodeSectionName
        {
            // The section name differs from the class name. List moves use section names as
            // dictionary keys.
            get { return "RepetitiveProfiles"; }
        }

        /// <summary>
        /// Gets the text String know from Tree Viewer
        /// </summary>
        /// <returns></returns>
        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.BoundaryProfilesNodeTitle; }
        }
        #endregion
    }
}
