// Stand-in for the Krypton Toolkit's palette enums and palette: only the names the project's files
// use. Every background colour is the system's control colour.
using System.ComponentModel;
using System.Drawing;

namespace ComponentFactory.Krypton.Toolkit
{
    public enum PaletteBorderStyle { ButtonStandalone, ControlClient, HeaderPrimary, HeaderSecondary, GridHeaderColumnList, FormMain, GroupPanel, TabCustom1 }

    public enum PaletteBackStyle { ButtonLowProfile, ControlClient, FormClient, PanelClient, PanelStandalone }

    public enum PaletteState { Normal }

    public enum PaletteRelativeAlign { Near, Center, Far }

    public enum InheritBool { Inherit, True, False }

    public enum InputControlStyle { Standalone, Ribbon }

    public class KryptonPalette : Component
    {
        public Color GetBackColor1(PaletteBackStyle style, PaletteState state)
        {
            return SystemColors.Control;
        }
    }

    /// <summary>Holds the global palette of the program's Krypton controls.</summary>
    public class KryptonManager : Component
    {
        public KryptonManager()
        {
            GlobalPalette = new KryptonPalette();
        }

        public KryptonManager(IContainer container) : this()
        {
            container.Add(this);
        }

        public KryptonPalette GlobalPalette { get; private set; }
    }

    /// <summary>Image alignment of a state; kept, not drawn.</summary>
    public class PaletteImageAlign
    {
        public PaletteRelativeAlign ImageH { get; set; }

        public PaletteRelativeAlign ImageV { get; set; }
    }

    /// <summary>Short text look of a state; kept, not drawn.</summary>
    public class PaletteShortText
    {
        public Color Color1 { get; set; }

        public Color Color2 { get; set; }

        public InheritBool MultiLine { get; set; }

        public PaletteRelativeAlign TextH { get; set; }

        public PaletteRelativeAlign TextV { get; set; }
    }

    public class PaletteContent
    {
        public PaletteImageAlign Image { get; } = new PaletteImageAlign();
    }

    /// <summary>Look common to every state of a control (StateCommon).</summary>
    public class PaletteStateCommon
    {
        public PaletteContent Content { get; } = new PaletteContent();

        public PaletteImageAlign Image { get; } = new PaletteImageAlign();

        public PaletteShortText ShortText { get; } = new PaletteShortText();
    }
}
