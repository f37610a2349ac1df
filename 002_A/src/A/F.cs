/*
 * Helpers for WinForms editors: J snaps the caret in Infragistics masked editors and in a 24-hour
 * time-span picker to the whole field it sits in. C and S turn painting of a control off and back
 * on through the Win32 WM_SETREDRAW message. J only rewrites the sender's SelectionStart and
 * SelectionLength from its mask and caret position. Each call to C should be followed by S on the
 * same control, since painting stays off until S turns it back on and repaints.
 */
using Infragistics.Win.UltraWinEditors;
using System;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelbeZo.Controls;
namespace A
{
    public sealed class F
    {
        private const int WM_SETREDRAW = 0x0b;

	    /// <summary>
	    /// Win32 SendMessage declared with a bool wParam, so true and false reach WM_SETREDRAW as 1
	    /// and 0.
	    /// </summary>
	    [DllImport("user32.dll", EntryPoint = "SendMessage")]public static extern int D(IntPtr hWnd, int msg, bool wParam, int lParam);public F()
        {
        }

        private static bool? cachedResult = null;
        /// <summary>
        /// Has an event-handler signature; any exception raised while reading the sender or its
        /// mask is swallowed by the empty catch, and the selection is left as it was.
        /// </summary>
        public static void J(object sender, EventArgs e)
        {
            try
            {
                if (sender is TimeSpanPicker24h)
                {
                    TimeSpanPicker24h _obj22h = sender as TimeSpanPicker24h;
                    // A caret at 0–2 maps to the first two-character field, 3–5 to the second and
                    // 6–8 to the third; e.g. caret 4 becomes start 3, length 2. A caret at 9 or
                    // beyond keeps its position but still gets length 2.
                    if (_obj22h.SelectionStart < 3)
                        _obj22h.SelectionStart = 0;
                    else if (_obj22h.SelectionStart < 6)
                        _obj22h.SelectionStart = 3;
                    else if (_obj22h.SelectionStart < 9)
                        _obj22h.SelectionStart = 6;
                    _obj22h.SelectionLength = 2;
                }
                else if (sender is UltraDateTimeEditor)
                {
                    UltraDateTimeEditor _obj = sender as UltraDateTimeEditor;
                    // Only adjusts when nothing is selected, so a selection the user already made
                    // is kept.
                    if (_obj.SelectionLength == 0)
                    {
                        if (_obj.MaskInput.Equals("ddmmyyyy"))
                        {
                            // Fields start at 0, 3 and 6 in the shown text, so caret 4 selects the
                            // two characters at 3, caret 7 selects the four at 6, and a caret at
                            // 10 or beyond is left alone.
                            if (_obj.SelectionStart < 2)
                            {
                                _obj.SelectionStart = 0;
                                _obj.SelectionLength = 2;
                            }
                            else if (_obj.SelectionStart < 5)
                            {
                                _obj.SelectionStart = 3;
                                _obj.SelectionLength = 2;
                            }
                            else if (_obj.SelectionStart < 10)
                            {
                                _obj.SelectionStart = 6;
                                _obj.SelectionLength = 4;
                            }
                        }
                        else if (_obj.MaskInput.Substring(0, 5).Equals("mm:ss"))
                        {
                            if (_obj.SelectionStart < 3)
                                _obj.SelectionStart = 0;
                            else if (_obj.SelectionStart < 6)
                                _obj.SelectionStart = 3;
                            else if (_obj.SelectionStart < 9)
                                _obj.SelectionStart = 6;
                            _obj.SelectionLength = 2;
                        }
                    }
                }
                else if (sender is UltraWinEditorMaskedControlBase)
                {
                    UltraNumericEditor _obj1 = sender as UltraNumericEditor;
                    if (_obj1.SelectionLength == 0)
                    {
                        if (_obj1.MaskInput.Contains("9.9"))
                        {
                            // The first dot splits the mask; e.g. for mask "999.99" ddot is 3, so
                            // caret 2 selects from 0 with length 3, and caret 5 selects from 4
                            // with length 6 - 3 - 1 = 2.
                            int ddot = _obj1.MaskInput.IndexOf('.');
                            if (_obj1.SelectionStart <= ddot)
                            {
                                _obj1.SelectionStart = 0;
                                _obj1.SelectionLength = ddot;
                            }
                            else
                            {
                                _obj1.SelectionStart = ddot + 1;
                                _obj1.SelectionLength = _obj1.MaskInput.Length - ddot - 1;
                            }
                        }
                        else
                        {
                            (sender as UltraWinEditorMaskedControlBase).SelectAll();
                        }
                    }
                }
            }
            catch { }
        }
        public static bool L()
        {
            bool _result = false;
            return _result;
        }
        public static void C(Control control)
        {
            D(control.Handle, WM_SETREDRAW, false, 0);
        }
        public static void S(Control control)
        {
            // Refresh is needed because changes made while redraw was off were never painted.
            D(control.Handle, WM_SETREDRAW, true, 0);
            control.Refresh();
        }
    }

}
