/*
 * Presenter for the coordinate-system view: it keeps the base ready behavior and answers a close
 * request by closing its view.
 */
using LANNOLOR.Amelia.Navigator.Views;

namespace LANNOLOR.Amelia.Navigator
{
    public class CoordinateSystemSettingViewPresenter : SetupBackNodeSettingUIBasePresenter<ICoordinateSystemSettingView>
    {
        public override void OnViewReady()
        {
            base.OnViewReady();
        }

        public override void OnCloseView()
        {
            CloseView();
        }
    }
}
