/*
 * Shows a borderless splash window drawn from a 32-bit ARGB bitmap with per-pixel transparency,
 * using a layered window. The constructor sizes the form to the Splash resource and centers it.
 * UpdateLayeredImage then copies the bitmap into a memory device context and passes it to
 * UpdateLayeredWindow at the form's position. CreateParams adds the layered extended style that
 * UpdateLayeredWindow requires, and RefreshImage redraws the stored bitmap. NativeMethods declares
 * the user32 and gdi32 calls and the structures they take.
 */
namespace SelbeZo.UI
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class SplashScreen : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the bitmap drawn last, so RefreshImage can draw again without being passed an
        /// image.
        /// </summary>
        private System.Drawing.Bitmap splashImage;

        public SplashScreen()
        {
           this.InitializeComponent();

           Bitmap image = global::Vivaldi.Studio.Resources.Splash;
           this.Width = image.Width;
           this.Height = image.Height;

           Rectangle screen_area = SystemInformation.WorkingArea; 
           // Centers within the working area's size. Example: a 1920 by 1040 working area and an
           // 874 by 500 image give (523, 270).
           this.Location = new Point((screen_area.Width-this.Width)/2,(screen_area.Height-this.Height)/2);
           
           // Reading Handle inside this call creates the window if it does not exist yet. The
           // layered style from CreateParams is therefore in place before drawing, and the
           // Location set above is used as the target position.
           this.UpdateLayeredImage(image);

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;

            this.SetStyle(ControlStyles.ResizeRedraw, true); 
            this.Shown += new EventHandler(this.OnFormShown);
        }

        private void OnFormShown(object sender, EventArgs e)
        {
        }
       
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen));
            this.SuspendLayout();
            // 
            // SplashScreen
            // 
            this.ClientSize = new System.Drawing.Size(874, 500);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.UseWaitCursor = true;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Passing null keeps the stored image; RefreshImage relies on this to redraw. An image in
        /// any pixel format other than 32 bpp ARGB is not drawn at all, because per-pixel alpha
        /// needs that layout.
        /// </summary>
        protected void UpdateLayeredImage(Bitmap temporary_image = null)
        {
            if (this.DesignMode)
                return;

            if (temporary_image != null)
            {
                this.splashImage = temporary_image;
            }
            // The ideal image is 32 bits with alpha channel ARGB format.
            if (this.splashImage.PixelFormat != PixelFormat.Format32bppArgb)
                return;


            IntPtr screenDc = NativeMethods.GetDC(IntPtr.Zero);
            IntPtr dc = NativeMethods.CreateCompatibleDC(screenDc);
            IntPtr bmp_win = IntPtr.Zero;
            IntPtr imageBmp = IntPtr.Zero;

            try
            {

                // Get a handle to the bitmap.
                imageBmp = this.splashImage.GetHbitmap(Color.FromArgb(0));

                // Select the bitmap into the memory DC.
                bmp_win = NativeMethods.SelectObject(dc, imageBmp);

                // Update.
                NativeMethods.NativeSize size = 
                    new NativeMethods.NativeSize(this.splashImage.Width, this.splashImage.Height);
                // Starts from the bitmap's top-left corner, so the whole image is copied to the
                // form's current screen position at full size.
                NativeMethods.NativePoint pointSource = new NativeMethods.NativePoint(0, 0);
                NativeMethods.NativePoint topPos = 
                    new NativeMethods.NativePoint(this.Left, this.Top);
                NativeMethods.BlendFunction blend = new NativeMethods.BlendFunction();
                blend.BlendOp = NativeMethods.AcSrcOver;
                blend.BlendFlags = 0;
                // A constant alpha of 255 leaves opacity entirely to each pixel's own alpha value.
                blend.SourceConstantAlpha = 255;
                blend.AlphaFormat = 0x01; // Apply alpha channel.
                NativeMethods.NativeBool success = NativeMethods.UpdateLayeredWindow(this.Handle, screenDc, ref topPos, ref size, dc, ref pointSource, 0, ref blend, NativeMethods.UlwAlpha);
            }
            finally
            {
                // This cleanup runs even if drawing fails. The previous bitmap is selected back
                // into the memory DC before the GDI bitmap from GetHbitmap is deleted, because an
                // object still selected into a DC should not be deleted. The memory DC is released
                // last.
                NativeMethods.ReleaseDC(IntPtr.Zero, screenDc);
                if (imageBmp != IntPtr.Zero)
                {
                    NativeMethods.SelectObject(dc, bmp_win);
                    NativeMethods.DeleteObject(imageBmp);
                }
                NativeMethods.DeleteDC(dc);
            }
        }

        public void RefreshImage()
        {
            this.UpdateLayeredImage();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // 0x00080000 is the WS_EX_LAYERED extended style. Without it, UpdateLayeredWindow
                // does not draw this window.
                cp.ExStyle |= 0x00080000;
                return cp;
            }
        }

        private sealed class NativeMethods
        {
            /// <summary>
            /// ULW_ALPHA, which tells UpdateLayeredWindow to blend with the blend function.
            /// AcSrcOver is the AC_SRC_OVER blend operation.
            /// </summary>
            public const int UlwAlpha = 2;
            public const byte AcSrcOver = 0;

            [DllImport("user32.dll", EntryPoint = "UpdateLayeredWindow", ExactSpelling = true, SetLastError = true)]
            public static extern NativeBool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref NativePoint pptDst, ref NativeSize psize, IntPtr hdcSrc, ref NativePoint pptSrc, int crKey, ref BlendFunction pblend, int dwFlags);

            [DllImport("user32.dll", EntryPoint = "GetDC", ExactSpelling = true, SetLastError = true)]
            public static extern IntPtr GetDC(IntPtr hWnd);

            [DllImport("user32.dll", EntryPoint = "ReleaseDC", ExactSpelling = true)]
            public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

            [DllImport("gdi32.dll", EntryPoint = "CreateCompatibleDC", ExactSpelling = true, SetLastError = true)]
            public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

            [DllImport("gdi32.dll", EntryPoint = "DeleteDC", ExactSpelling = true, SetLastError = true)]
            public static extern NativeBool DeleteDC(IntPtr hdc);

            [DllImport("gdi32.dll", EntryPoint = "SelectObject", ExactSpelling = true)]
            public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

            [DllImport("gdi32.dll", EntryPoint = "DeleteObject", ExactSpelling = true, SetLastError = true)]
            public static extern NativeBool DeleteObject(IntPtr hObject);

            public struct NativePoint
            {
                public int X;
                public int Y;

                public NativePoint(int x, int y)
                {
                    this.X = x;
                    this.Y = y;
                }
            }

            public struct NativeSize
            {
                public int Cx;
                public int Cy;

                public NativeSize(int cx, int cy)
                {
                    this.Cx = cx;
                    this.Cy = cy;
                }
            }

            /// <summary>
            /// Int-sized so that it matches the Win32 BOOL return type.
            /// </summary>
            public enum NativeBool : int
            {
                False = 0,
                True = 1,
            }

            /// <summary>
            /// Packed into four consecutive bytes to match the native BLENDFUNCTION layout, which
            /// is passed by reference.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct BlendFunction
            {
                public byte BlendOp;
                public byte BlendFlags;
                public byte SourceConstantAlpha;
                public byte AlphaFormat;
            }
        }
    }
}
