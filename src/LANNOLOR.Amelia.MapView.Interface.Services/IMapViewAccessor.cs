using System.Collections.Generic;

namespace LANNOLOR.Amelia.MapView.Interface.Services
{
    /// <summary>
    /// The map view module, as other modules use it.
    /// </summary>
    public interface IMapViewAccessor
    {
        void ShowScenarioDifference(IDictionary<string, IList<string>> changedFields, IList<string> rowsOnlyInScenario1, IList<string> rowsOnlyInScenario2);

        void RemoveScenarioDifference();
    }
}
