/*
 * Presenter for the description view; it adds nothing to the shared setup back-node presenter.
 */
using LANNOLOR.Amelia.Navigator.Views;

namespace LANNOLOR.Amelia.Navigator
{
    public class DescriptionUISettingViewPresenter : SetupBackNodeSettingUIBasePresenter<IDescriptionUISettingView>
    {       
    }
}
