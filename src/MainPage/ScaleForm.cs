using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace MainPage
{
    /// <summary>
    /// Screen scaling for the windows and the tray menu.
    /// </summary>
    static class ScaleForm
    {
        /// <summary>
        /// The device transform of the screen: M11 and M22 are the horizontal and vertical DPI
        /// divided by 96, so 1.25 at 120 DPI.
        /// </summary>
        internal static Matrix Scale()
        {
            using (HwndSource Source = new HwndSource(new HwndSourceParameters()))
            {
                return Source.CompositionTarget.TransformToDevice;
            }
        }

        /// <summary>
        /// Shrinks the window's content when the scaled window would be wider than the work area; Width is
        /// the window's design width in pixels.
        /// </summary>
        internal static void ScaleWindow(Window W, int Width)
        {
            Matrix M = Scale();
            double Ratio = SystemParameters.WorkArea.Width / (Width * M.M11);
            FrameworkElement Content = W.Content as FrameworkElement;
            if (Ratio < 1.0 && Content != null)
            {
                Content.LayoutTransform = new ScaleTransform(Ratio, Ratio);
            }
        }
    }
}
