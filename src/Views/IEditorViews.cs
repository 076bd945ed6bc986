using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.Views
{
    /// <summary>
    /// The editor of the general settings (modules) node.
    /// </summary>
    public interface IGeneralSettingsView : IBackNodeEditor
    {
    }

    /// <summary>
    /// The editor of the coordinate system node.
    /// </summary>
    public interface ICoordinateSystemSettingView : IBackNodeEditor
    {
    }

    /// <summary>
    /// The editor of the setup description node.
    /// </summary>
    public interface IDescriptionUISettingView : IBackNodeEditor
    {
    }
}
