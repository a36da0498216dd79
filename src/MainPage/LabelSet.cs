
/*
 * Applies images from a Uri to WPF elements and records which page and which buttons are selected
 * in shared static flags. Each BackGround overload builds a BitmapImage from the Uri. For most
 * element types it wraps the bitmap in an ImageBrush and assigns it to Background. The Label
 * overload and one TextBox overload also set Foreground, and the Image overload sets Source
 * instead. A null Uri makes the BitmapImage constructor throw ArgumentNullException before any
 * property is assigned, so the element is left unchanged, while other exceptions reach the caller.
 */
using System.Drawing;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System;

namespace MainPage
{
     internal static class LabelSet
    {
        /// <summary>
        /// These flags are static, so one set is shared by every caller in the process. Page1S to
        /// Page6S are written only by Page_Select, and B1C to B8C only by Button_Select.
        /// </summary>
        internal static bool Page1S, Page2S,
                              Page3S, Page4S,
                              Page5S, Page6S,
                              B1C, B2C, B3C, B4C,
                              B5C, B6C, B7C, B8C;
        /// <summary>
        /// LC is applied only after the background has been assigned, so a null Source leaves both
        /// Background and Foreground as they were.
        /// </summary>
        internal static void BackGround(Label Control, Uri Source, SolidColorBrush LC)
        {
            ImageBrush Bsource = new ImageBrush();
            try
            {
                Bsource.ImageSource = new BitmapImage(Source);
                Control.Background = Bsource;
                Control.Foreground = LC;
                Bsource = null;
            }
            catch (ArgumentNullException)
            {
            }

        }

        internal static void BackGround(System.Windows.Window Control, Uri Source)
        {
            ImageBrush Bsource = new ImageBrush();
            try
            {
                Bsource.ImageSource = new BitmapImage(Source);
                Control.Background = Bsource;
                Bsource = null;
            }
            catch (ArgumentNullException)
            {
            }
        }

        /// <summary>
        /// Image has no Background to hold a brush, so the bitmap is assigned directly to Source.
        /// </summary>
        internal static void BackGround(System.Windows.Controls.Image Control, Uri Source)
        {
            try
            {
                Control.Source = new BitmapImage(Source); ;
            }
            catch (ArgumentNullException)
            {
            }
        }

        /// <summary>
        /// Forwards to the Image overload of BackGround, so a null Source is ignored in the same
        /// way.
        /// </summary>
        internal static void SetImage(System.Windows.Controls.Image Control, Uri Source)
        {
            BackGround(Control, Source);
        }

        internal static void BackGround(System.Windows.Controls.Slider Control, Uri Source)
        {
            ImageBrush Bsource = new ImageBrush();
            try
            {
                Bsource.ImageSource = new BitmapImage(Source);
                Control.Background = Bsource;
                Bsource = null;
            }
            catch (ArgumentNullException)
            {
            }
        }

        internal static void BackGround(System.Windows.Controls.CheckBox Control, Uri Source)
        {
            ImageBrush Bsource = new ImageBrush();
            try
            {
                Bsource.ImageSource = new BitmapImage(Source);
                Control.Background = Bsource;
                Bsource = null;
            }
            catch (ArgumentNullException)
            {
            }
        }

        internal static void BackGround(System.Windows.Controls.Grid Control, Uri Source)
        {
            ImageBrush Bsource = new ImageBrush();
            try
            {
                Bsource.ImageSource = new BitmapImage(Source);
                Control.Background = Bsource;
                Bsource = null;
            }
            catch (ArgumentNullException)
            {
            }
        }

        internal static void BackGround(System.Windows.Controls.ComboBox Control, Uri Source)
        {
            ImageBrush Bsource = new ImageBrush();
            try
            {
                Bsource.ImageSource = new BitmapImage(Source);
                Control.Background = Bsource;
                Bsource = null;
            }
            catch (ArgumentNullException)
            {
            }
        }

        internal static void BackGround(System.Windows.Controls.RadioButton Control, Uri Source)
        {
            ImageBrush Bsource = new ImageBrush();
            try
            {
                Bsource.ImageSource = new BitmapImage(Source);
                Control.Background = Bsource;
                Bsource = null;
            }
            catch (ArgumentNullException)
            {
            }
        }

        /// <summary>
        /// Works like the two-argument TextBox overload but also sets Foreground from LC once the
        /// background is in place. Which overload runs depends on whether the caller passes a
        /// brush.
        /// </summary>
        internal static void BackGround(System.Windows.Controls.TextBox Control, Uri Source, SolidColorBrush LC)
        {
            ImageBrush Bsource = new ImageBrush();
            try
            {
                Bsource.ImageSource = new BitmapImage(Source);
                Control.Background = Bsource;
                Control.Foreground = LC;
                Bsource = null;
            }
            catch (ArgumentNullException)
            {
            }

        }

        internal static void BackGround(System.Windows.Controls.TextBox Control, Uri Source)
        {
            ImageBrush Bsource = new ImageBrush();
            try
            {
                Bsource.ImageSource = new BitmapImage(Source);
                Control.Background = Bsource;
                Bsource = null;
            }
            catch (ArgumentNullException)
            {
            }
        }

        internal static void BackGround(System.Windows.Controls.TextBlock Control, Uri Source)
        {
            ImageBrush Bsource = new ImageBrush();
            try
            {
                Bsource.ImageSource = new BitmapImage(Source);
                Control.Background = Bsource;
                Bsource = null;
            }
            catch (ArgumentNullException)
            {
            }
        }

        /// <summary>
        /// Every page flag is assigned from its argument, with Page1S taking P1 through Page6S
        /// taking P6. To select page 3 alone, a caller passes false, false, true, false, false,
        /// false. Flags are replaced, not merged with earlier values, so a page selected before is
        /// cleared unless passed true again.
        /// </summary>
        internal static void Page_Select(bool P1, bool P2, bool P3, bool P4, bool P5, bool P6)
        {
            Page1S = P1; Page2S = P2; Page3S = P3; Page4S = P4; Page5S = P5; Page6S = P6;
        }
        /// <summary>
        /// Follows the same pattern as Page_Select for eight button flags, with B1C taking P1
        /// through B8C taking P8. All previous values are replaced in one call, so passing all
        /// false clears every button.
        /// </summary>
        internal static void Button_Select(bool P1, bool P2, bool P3, bool P4, bool P5, bool P6, bool P7, bool P8)
        {
            B1C = P1; B2C = P2; B3C = P3; B4C = P4; B5C = P5; B6C = P6; B7C = P7; B8C = P8;
        }
    }
}
