namespace SelbeZo.UI
{
    /// <summary>A panel whose texts follow the current language.</summary>
    public interface ILocalizable
    {
    }
}
