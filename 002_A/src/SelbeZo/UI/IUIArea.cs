namespace SelbeZo.UI
{
    /// <summary>A property area that lays its controls out again on request.</summary>
    public interface IUIArea
    {
        void InvokeUpdateFormLayout();
    }
}
