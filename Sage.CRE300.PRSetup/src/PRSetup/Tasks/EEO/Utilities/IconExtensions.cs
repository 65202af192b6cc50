/*
 * Turns a System.Drawing icon into a WPF ImageSource, so a Windows icon can be shown in WPF
 * controls.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Sage.CRE300.PRSetup.Tasks.EEO.Utilities
{
    public static class IconExtensions
    {
        /// <summary>
        /// A WPF image of a Windows icon.
        /// </summary>
        public static ImageSource ToImageSource(this Icon icon)
        {
            // The empty rectangle takes the whole icon, and the empty size options keep its own
            // size.
            return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }
    }
}
