/*
 * Wraps two user32 calls behind public methods that first check the platform. Off Windows NT, or
 * when the native call throws, they return false or IntPtr.Zero instead, so callers need no
 * platform checks of their own.
 */
using System;
using System.Runtime.InteropServices;

namespace Retail.Util
{
    /// <summary>Win32 calls the forms use to be dragged by their body. Where user32 is absent (Mono on Linux) they do nothing.</summary>
    public static class WinAPI
    {
        /// <summary>
        /// Sending WM_NCLBUTTONDOWN with HT_CAPTION as wParam tells a window the left button went
        /// down on its title bar, which starts the system's window move.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        private static extern bool NativeReleaseCapture();

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr NativeSendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        public static bool ReleaseCapture()
        {
            if (!IsWindows) return false;
            // A failed native load throws here (such as DllNotFoundException) and is turned into
            // false.
            try { return NativeReleaseCapture(); } catch { return false; }
        }

        public static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            if (!IsWindows) return IntPtr.Zero;
            // The int arguments are widened to IntPtr to match the native signature.
            try { return NativeSendMessage(hWnd, msg, (IntPtr)wParam, (IntPtr)lParam); } catch { return IntPtr.Zero; }
        }
    }
}
