/*
 * Inherits the shared UI extension site constants unchanged into this namespace.
 */
namespace LANNOLOR.Amelia.Navigator.Constants
{
    public class UIExtensionSiteNames : Interface.Constants.UIExtensionSiteNames
    {
    }
}
