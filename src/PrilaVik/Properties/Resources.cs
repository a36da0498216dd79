using System.Drawing;

namespace PrilaVik.Properties
{
    /// <summary>
    /// The resources embedded in this program.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The tray icon, read from the embedded MS6.ico.
        /// </summary>
        internal static Icon MS6
        {
            get { return new Icon(typeof(Resources).Assembly.GetManifestResourceStream("MS6.ico")); }
        }
    }
}
