/*
 * Lists the program settings whose change can be reported, one value for each setting.
 */
namespace SelbeZo.UI
{
    /// <summary>Which program setting changed.</summary>
    internal enum SettingType
    {
        InformationElements,
        LengthUnit,
        WorkPlaneHeight,
        GridUnit,
        ResultUnits,
        ChannelValueDisplay,
        RgbChannelValueDisplay
    }
}
