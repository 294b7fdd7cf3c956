/*
 * Reads the desktop resolution once, in the static constructor. It takes the screen device
 * context, queries two GDI device capabilities and releases the context, so Width and Height never
 * change afterwards.
 */
using System;
using System.Runtime.InteropServices;

namespace MelteRio.Controls
{
    public static class DesktopScreen
    {
        private const int DESKTOPHORZRES = 118;
        private const int DESKTOPVERTRES = 117;

        static DesktopScreen() {
            var hdc = GetDC(IntPtr.Zero);
            DesktopScreen.Width = GetDeviceCaps(hdc, DESKTOPHORZRES);
            DesktopScreen.Height = GetDeviceCaps(hdc, DESKTOPVERTRES);
            // The DC taken with a null window handle is released with the same handle; otherwise
            // it stays allocated.
            ReleaseDC(IntPtr.Zero, hdc);
        }


        public static int Width { get; }
        public static int Height { get; }

        [DllImport("user32.dll")]
        static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
    }
}
