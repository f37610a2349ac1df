namespace SelbeZo.UI
{
    /// <summary>
    /// Set by the inspector when another page is shown; the page keeps it for its owner.
    /// </summary>
    public partial class LocalSettings
    {
        public bool LockEventHappened { get; set; }
    }
}
