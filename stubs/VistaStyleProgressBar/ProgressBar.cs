// Stand-in for the VistaStyleProgressBar control library: a plain WinForms ProgressBar with only
// the members the project's files set. Colours, glow and animation are kept but not drawn.
using System.Drawing;
using System.Windows.Forms;

namespace VistaStyleProgressBar
{
    public enum StylePaska { Prostokat, Elipsa }

    public class ProgressBar : System.Windows.Forms.ProgressBar
    {
        public ProgressBar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public StylePaska Styl { get; set; }

        public int MaxValue
        {
            get { return Maximum; }
        }

        public Color StartColor { get; set; }

        public Color EndColor { get; set; }

        public Color GlowColor { get; set; }

        public Color HighlightColor { get; set; }

        public int GlowWidth { get; set; }

        public int Interval { get; set; }

        public int PauseInterval { get; set; }

        /// <summary>Animating shows the bar as a marquee.</summary>
        public bool Animate
        {
            get { return Style == ProgressBarStyle.Marquee; }
            set { Style = value ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous; }
        }
    }
}
