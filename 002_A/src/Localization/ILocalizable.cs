namespace Localization
{
    /// <summary>The view's name for a panel whose texts follow the current language.</summary>
    public interface ILocalizable : SelbeZo.UI.ILocalizable
    {
    }
}
