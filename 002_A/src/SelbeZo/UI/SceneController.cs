namespace SelbeZo.UI
{
    /// <summary>
    /// SceneController.Instance: the scene controller of the core (A.CC).
    /// </summary>
    internal static class SceneController
    {
        public static A.CC Instance
        {
            get { return A.CC.RP; }
        }
    }
}
