/*
 * Inherits the shared workspace name constants unchanged into this namespace.
 */
namespace LANNOLOR.Amelia.Navigator.Constants
{
    public class WorkspaceNames : Interface.Constants.WorkspaceNames
    {
      
    }
}
