/*
 * Routes mouse-wheel messages to the window under the cursor rather than the focused one, through
 * a single application-wide message filter. Setting D adds or removes that filter. C and S attach
 * or detach a control's enter, leave and dispose handlers, which track hoveredControl on the
 * shared instance. PreFilterMessage hands KM controls the wheel delta through F, then re-sends the
 * message to the window under the pointer and swallows the original.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.Win.UltraWinEditors;
namespace A
{
	public sealed class P:IMessageFilter
	{

		[DllImport("user32.dll")]
		private static extern IntPtr WindowFromPoint(Point point);

		[DllImport("user32.dll")]
		private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
	
        private const int WM_MOUSEWHEEL = 0x020a;
        private const int WM_MOUSEHWHEEL = 0x020e;
		private static P instance;
		private static bool enabled;
		private Control hoveredControl;
		private P()
		{
		}
		public static bool D
		{
			get
			{
				return enabled;
			}
			set
			{
				// Acts only on a change, so the filter is never added twice; the instance survives
				// removal and is re-added on the next enable.
				if (enabled != value)
				{
					enabled = value;
					if (enabled)
					{
						if (instance == null)
						{
							instance = new P();
						}
						Application.AddMessageFilter(instance);
					}
					else if (instance != null)
					{
						Application.RemoveMessageFilter(instance);
					}
				}
			}
		}
		public static void C(Control control)
		{
			// Enabling first guarantees instance is non-null before handlers are attached to it.
			if (!enabled)
			{
				D = true;
			}
			control.MouseEnter += instance.OnMouseEnter;
			control.MouseLeave += instance.OnMouseLeave;
			// Disposal is handled like leaving, so a disposed control is dropped from
			// hoveredControl.
			control.Disposed += instance.OnMouseLeave;
		}
		public static void S(Control control)
		{
			if (instance == null)
			{
				return;
			}
			control.MouseEnter -= instance.OnMouseEnter;
			control.MouseLeave -= instance.OnMouseLeave;
			control.Disposed -= instance.OnMouseLeave;
			if (object.ReferenceEquals(instance.hoveredControl, control))
			{
				instance.hoveredControl = null;
			}
		}
		private void OnMouseEnter(object sender, EventArgs e)
		{
			Control control = (Control)sender;
			// Only an unfocused control is recorded; entering the focused control clears
			// hoveredControl.
			if (!control.Focused)
			{
				this.hoveredControl = control;
				return;
			}
			this.hoveredControl = null;
		}
		private void OnMouseLeave(object sender, EventArgs e)
		{
			if (object.ReferenceEquals(this.hoveredControl, sender))
			{
				this.hoveredControl = null;
			}
		}
		public bool PreFilterMessage(ref Message m)
		{
			int msg = m.Msg;
			if (msg == WM_MOUSEWHEEL || msg == WM_MOUSEHWHEEL)
			{
                // LParam holds screen coordinates, x in the low word and y in the high word, which
                // the Point(int) constructor splits apart.
                IntPtr _ptr = WindowFromPoint(new Point(unchecked((int)(long)m.LParam)));
                Control _ctl = Control.FromHandle(_ptr);
                if (_ctl is KM)
                {
                    // Signed high word of WParam: 0x00780000 gives 120, 0xFF880000 gives -120.
                    int delta = unchecked((short)((long)m.WParam >> 0x10 & 0xFFFFL));
                    ((KM)(_ctl as KM)).F(delta);
                }
                SendMessage(_ptr, m.Msg, m.WParam, m.LParam);
                // Returning true stops normal dispatch, so the original target does not also
                // handle the message.
                return true;
			}
			return false;

        }
	}
}
