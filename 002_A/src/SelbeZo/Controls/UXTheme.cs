// The visual-styles calls (uxtheme.dll, kernel32 GetVersionEx) and custom-draw structures that
// TrackBarEx's custom drawing uses. Where theming is not available TrackBarEx draws by itself.
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace SelbeZo.Controls
{
    /// <summary>
    /// These structures are marshalled field by field in declared order, so their fields must keep
    /// the order and widths of the Win32 definitions.
    /// </summary>
    internal static class UXTheme
    {
        /// <summary>
        /// This is the class name passed to OpenThemeData to get the trackbar's theme parts.
        /// </summary>
        public const string VSCLASS_TRACKBAR = "TRACKBAR";
        /// <summary>
        /// S_OK is the success HRESULT returned by DrawThemeBackground, GetThemeColor and
        /// CloseThemeData.
        /// </summary>
        public const int S_OK = 0;

        /// <summary>
        /// The item stages are the prepaint and postpaint values combined with the item flag
        /// 0x10000.
        /// </summary>
        public enum CustomDrawStage : int
        {
            CDDS_PREPAINT = 0x1,
            CDDS_POSTPAINT = 0x2,
            CDDS_PREERASE = 0x3,
            CDDS_ITEMPREPAINT = 0x10001,
            CDDS_ITEMPOSTPAINT = 0x10002,
        }

        [Flags]
        public enum CustomDrawItemState : int
        {
            CDIS_SELECTED = 0x1,
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct NMHDR
        {
            public IntPtr hwndFrom;
            public IntPtr idFrom;
            public int code;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;

            /// <summary>
            /// Right and Bottom of a Rectangle are exclusive edges, which matches the Win32 RECT
            /// convention, so no adjustment is needed in either direction.
            /// </summary>
            public RECT(Rectangle rectangle)
            {
                left = rectangle.Left;
                top = rectangle.Top;
                right = rectangle.Right;
                bottom = rectangle.Bottom;
            }

            public Rectangle ToRectangle()
            {
                return Rectangle.FromLTRB(left, top, right, bottom);
            }
        }

        /// <summary>
        /// This structure is read from the custom-draw notification's lParam, and dwItemSpec tells
        /// which trackbar part an item stage refers to. Its IntPtr fields make the size follow the
        /// process bitness.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct NMCUSTOMDRAW
        {
            public NMHDR hdr;
            public CustomDrawStage dwDrawStage;
            public IntPtr hdc;
            public RECT rc;
            public IntPtr dwItemSpec;
            public CustomDrawItemState uItemState;
            public IntPtr lItemlParam;
        }

        /// <summary>
        /// Before calling GetVersionEx, set dwOSVersionInfoSize to Marshal.SizeOf of this struct.
        /// The Unicode charset matches GetVersionExW, so szCSDVersion holds 128 wide characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct OSVERSIONINFOEX
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public short wServicePackMajor;
            public short wServicePackMinor;
            public short wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        }

        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr OpenThemeData(IntPtr hwnd, string classList);

        [DllImport("uxtheme.dll")]
        public static extern int CloseThemeData(IntPtr theme);

        [DllImport("uxtheme.dll")]
        public static extern int DrawThemeBackground(IntPtr theme, IntPtr hdc, int partId, int stateId, ref RECT rect, ref RECT clipRect);

        /// <summary>
        /// The colour comes back as a COLORREF, laid out as 0x00BBGGRR, not as ARGB.
        /// </summary>
        [DllImport("uxtheme.dll")]
        public static extern int GetThemeColor(IntPtr theme, int partId, int stateId, int propId, ref int color);

        [DllImport("uxtheme.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool IsAppThemed();

        /// <summary>
        /// This returns nonzero on success and zero on failure.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, EntryPoint = "GetVersionExW")]
        public static extern int GetVersionEx(ref OSVERSIONINFOEX versionInfo);
    }
}
