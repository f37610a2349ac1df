namespace SelbeZo.UI
{
    /// <summary>
    /// Set by the inspector when another page is shown; the page keeps it for its owner.
    /// </summary>
    public partial class LocalSettings
    {
        public bool LockEventHappened { get; set; }

        /// <summary>
        /// The inspector has no OK button that would end the editing LoadSettings began: leaving the
        /// page checks the tariff periods and stores them in the project.
        /// </summary>
        protected override void OnLeave(System.EventArgs e)
        {
            base.OnLeave(e);
            if (this.schedule != null)
            {
                this.ValidateSchedule();
            }
        }
    }
}
