using System.Drawing;

namespace Intel.Network.Properties
{
    /// <summary>
    /// The utility's images, embedded as PNG resources beside this file. The PNGs here are blank
    /// placeholders for the missing artwork.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap _076_up { get { return GetBitmap("_076_up"); } }

        internal static Bitmap _078_down { get { return GetBitmap("_078_down"); } }

        internal static Bitmap _008b_plus_outlined { get { return GetBitmap("_008b_plus_outlined"); } }

        internal static Bitmap help_grey { get { return GetBitmap("help_grey"); } }

        // The stream stays open for the bitmap's lifetime, as GDI+ requires.
        private static Bitmap GetBitmap(string strName)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("Intel.Network.Properties." + strName + ".png"));
        }
    }
}
