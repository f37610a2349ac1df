// Stand-in for the Infragistics control library: the enums of Infragistics.Win and Infragistics.Win.Layout.
using System;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum Alpha { Default, Opaque, Transparent, UseAlphaLevel }
    public enum AlphaBlendMode { Standard, Disabled }
    public enum ButtonDisplayStyle { Default, Always, Never, OnMouseEnter }
    [Flags]
    public enum DrawPhase { None = 0, BeforeDrawElement = 1, AfterDrawElement = 2 }
    public enum DropDownStyle { Default, DropDown, DropDownList }
    public enum EditCheckStyle { Default, CheckBox, Button, Custom, Check }
    public enum GradientStyle { Default, None, Vertical, Horizontal, Rectangular }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum ImageBackgroundStyle { Default, Centered, Stretched, Tiled }
    public enum TextRenderingMode { Default, GDI, GDIPlus }
    public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord }
    public enum UIElementBorderStyle { Default, None, Solid, Dotted, Rounded1 }
    public enum UIElementButtonStyle { Default, Flat, FlatBorderless, Borderless, Office2003ToolbarButton, Button3D }
}

namespace Infragistics.Win.Layout
{
    public enum DefaultableFlowLayoutAlignment { Default, Near, Center, Far }
}
