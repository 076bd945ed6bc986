using LANNOLOR.LayoutIO;

namespace LANNOLOR.Amelia.Infrastructure.Interface.Interface
{
    /// <summary>
    /// A smart part that saves its layout into the project's layout and restores it.
    /// </summary>
    public interface ILayoutableSmartUI
    {
        void SaveLayout(CommonLayoutManager layoutManager);

        void RestoreLayout(CommonLayoutManager layoutManager);
    }
}
