/*
 * Holds the string keys under which views are registered as smart parts and later looked up by
 * name.
 */
namespace LANNOLOR.Amelia.Navigator.Constants
{
    class ViewNames
    {
        public const string GeneralSettingModulesView = "GeneralSettingModulesView";

        public const string ValidationView = "ValidationView";

        public const string ModuleStatusManager = "ModuleStatusManager";

        public const string SetupNodeSettingView = "SetupNodeSettingView";

        /// <summary>
        /// Several setup constants drop the "Setup" prefix in their string value, so match keys
        /// against the constant, not the field name.
        /// </summary>
        public const string SetupCoordinateSystemSettingView = "CoordinateSystemSettingView";

        public const string SetupWorkingAreaSettingView = "WorkingAreaSettingView";

        public const string SetupDescriptionSettingView = "DescriptionSettingView";

        public const string SetupDEMSettingView = "DEMSettingView";

        public const string SetupDemSelectSettingView = "DemSelectSettingView";

        public const string SetupTreeView = "SetupTreeView";
    }
}
