using System.Drawing;
using System.Resources;

namespace reg.Properties
{
    /// <summary>
    /// Obrazki przycisków kreatora rejestracji (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static readonly ResourceManager resourceMan = new ResourceManager("reg.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap next_32
        {
            get { return (Bitmap)resourceMan.GetObject("next_32"); }
        }

        internal static Bitmap previous_32
        {
            get { return (Bitmap)resourceMan.GetObject("previous_32"); }
        }

        internal static Bitmap usb_32
        {
            get { return (Bitmap)resourceMan.GetObject("usb_32"); }
        }
    }
}
