/*
 * Static helpers for forms code: a designer check, a layout suspend with a matching resume that
 * repaints everything, and a select-all handler for Enter events.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelbeZo.UI
{
    /// <summary>Small helpers of the UI files: design mode, drawing suspension, select-all.</summary>
    internal static class ControlHelper
    {
        public static bool IsDesignMode()
        {
            return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }

        public static bool IsDesignTime()
        {
            return IsDesignMode();
        }

        public static void SuspendDrawing(Control control)
        {
            // Only layout is suspended and painting goes on, so each call needs a matching
            // ResumeDrawing.
            control.SuspendLayout();
        }

        public static void ResumeDrawing(Control control)
        {
            control.ResumeLayout();
            control.Invalidate(true);
        }

        public static void SelectAllOnEnter(object sender, EventArgs e)
        {
            // A sender that is not a text box gives null and is ignored, so the handler can be
            // hooked to any control.
            TextBoxBase box = sender as TextBoxBase;
            if (box != null)
            {
                box.SelectAll();
            }
        }
    }
}
