namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// Interface for a guaranteed help view context enumeration for each view.
    /// </summary>
    internal interface IHelpDetails
    {
        /// <summary>
        /// Every view that implements this must give a help context, so help can be opened for any
        /// view.
        /// </summary>
        SecurityManagerView.HelpContextEnum HelpId { get; }
    }
}
