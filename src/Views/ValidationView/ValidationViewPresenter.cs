/*
 * Starts a validation run and hands the results back to its view. RunValidation shows a wait form
 * and publishes a global request. The form is closed only when the results event arrives, which
 * also passes the item list to the view.
 */
using System;
using LANNOLOR.Amelia.Infrastructure.Interface;
using Microsoft.Practices.CompositeUI;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI.EventBroker;
using LANNOLOR.Amelia.SimulationModule.Interface;
using DevExpress.XtraSplashScreen;

namespace LANNOLOR.Amelia.Navigator.Views.ValidationView
{
	public class ValidationViewPresenter : Presenter<IValidationView>
	{
		#region Overrides of Presenter

		public override void OnViewReady()
		{
			base.OnViewReady();
		}

		public override void OnCloseView()
		{
			CloseView();
		}

		#endregion

		public void RunValidation()
		{
			// The wait form stays open until OnShowValidation closes it.
			SplashScreenManager.ShowDefaultWaitForm(null, true, true, null, @"Validating ...");
			WorkItem.EventTopics["topic://SimulationModule/RunValidation"].Fire(this, null, null, PublicationScope.Global);
		}

		[EventSubscription("topic://SimulationModule/ShowEngineValidation", ThreadOption.UserInterface)]
		public void OnShowValidation(object sender, EventArgs<List<IValidationItem>> args)
		{
			// The wait form is closed before the view fills the grid.
			SplashScreenManager.CloseForm(false);
			View.ShowValidation(args.Data);
		}
	}
}
