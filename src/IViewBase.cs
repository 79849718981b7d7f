namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// Interface for the base view functionality.
    /// </summary>
    public interface IViewBase
    {
        /// <summary>
        /// Edit commands return a bool to say whether the action was done for the current
        /// selection.
        /// </summary>
        void UpdateView(MainViewInfo vInfo);
        bool CutSelectedItem();
        bool CopySelectedItem();
        bool PasteSelectedItem();
        bool DeleteSelectedItem();
    }
}
