/*
 * Declares the view contract that displays a list of validation items.
 */
using LANNOLOR.Amelia.SimulationModule.Interface;
using System.Collections.Generic;

namespace LANNOLOR.Amelia.Navigator.Views.ValidationView
{
    public interface IValidationView
    {
        void ShowValidation(List<IValidationItem> validationItems);
    }
}
