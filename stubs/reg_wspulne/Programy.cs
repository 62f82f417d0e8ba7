// Stand-in for reg_wspulne.Programy of the maker's shared registration library: the list of the
// maker's programs (flags, small values, since reg looks a program up by counting up to its value)
// and a blank icon for each.
using System;
using System.Drawing;

namespace reg_wspulne
{
    public static class Programy
    {
        [Flags]
        public enum ListaProgramow : uint
        {
            PATLite = 1,
            patManager = 2,
            PATExpert = 4,
            TelbetorProtocols = 8,
            TelbetorReports = 16,
            TelbetorReportsPlus = 32,
            TelbetorPE4 = 64,
            TelbetorPE5 = 128,
            TelbetorReader = 256,
            TelbetorSchematic = 512,
            TelbetorSchematic2 = 1024,
            TelbetorKalkulacje = 2048,
            TelbetorPAT = 4096,
            Foton12464 = 8192,
            Foton2 = 16384,
            SPRZETOWY = 32768,
            AKTYWACJA_SENSOROW = 65536,
            AKTYWACJA_LIMITU_SENSOROW = 131072
        }

        /// <summary>Blank 32x32 icon of a program.</summary>
        public static Image GetImage(ListaProgramow program)
        {
            return new Bitmap(32, 32);
        }
    }
}
