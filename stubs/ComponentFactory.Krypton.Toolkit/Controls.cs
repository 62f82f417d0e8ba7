// Stand-in for the Krypton Toolkit (ComponentFactory.Krypton.Toolkit), which NuGet does not serve:
// each control is a plain subclass of the WinForms control it stands for, with only the members
// that the project's files use. No custom drawing: the palette (Palette.cs) answers the system colours.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public enum LabelStyle { NormalPanel, NormalControl, TitlePanel, TitleControl, BoldPanel, BoldControl, AlternateControl, SuperTip, ToolTip }

    public enum HeaderStyle { Primary, Secondary, DockActive, DockInactive, Form, Calendar, Custom1, Custom2 }

    /// <summary>Text and image of a control, kept on the control itself.</summary>
    public class ContentValues
    {
        private readonly Control owner;

        public ContentValues(Control owner)
        {
            this.owner = owner;
        }

        public string Text
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }

        public Image Image
        {
            get { return owner is ButtonBase ? ((ButtonBase)owner).Image : ((Label)owner).Image; }
            set
            {
                if (owner is ButtonBase)
                {
                    ((ButtonBase)owner).Image = value;
                    ((ButtonBase)owner).TextImageRelation = TextImageRelation.ImageBeforeText;
                }
                else
                {
                    ((Label)owner).Image = value;
                }
            }
        }
    }

    public class KryptonForm : Form
    {
        public bool AllowFormChrome { get; set; } = true;

        public HeaderStyle HeaderStyle { get; set; }

        public void PerformNeedPaint(bool needLayout)
        {
            if (needLayout)
            {
                PerformLayout();
            }
            Invalidate();
        }

        public void RecalcNonClient()
        {
            PerformLayout();
        }

        public void RedrawNonClient()
        {
            Invalidate(true);
        }
    }

    public class KryptonPanel : Panel, ISupportInitialize
    {
        public PaletteBackStyle PanelBackStyle { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class KryptonGroupPanel : KryptonPanel
    {
    }

    public class KryptonGroup : Panel, ISupportInitialize
    {
        public KryptonGroup()
        {
            Panel = new KryptonGroupPanel { Dock = DockStyle.Fill };
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(Panel);
        }

        public KryptonGroupPanel Panel { get; private set; }

        public PaletteBorderStyle GroupBorderStyle { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class KryptonLabel : Label
    {
        public KryptonLabel()
        {
            AutoSize = true;
            Values = new ContentValues(this);
        }

        public LabelStyle LabelStyle { get; set; }

        public ContentValues Values { get; private set; }

        public PaletteStateCommon StateCommon { get; } = new PaletteStateCommon();
    }

    public class KryptonButton : Button
    {
        public KryptonButton()
        {
            Values = new ContentValues(this);
        }

        public ContentValues Values { get; private set; }

        public PaletteStateCommon StateCommon { get; } = new PaletteStateCommon();
    }

    public class KryptonTextBox : TextBox
    {
        public InputControlStyle InputControlStyle { get; set; }
    }

    public class KryptonRadioButton : RadioButton
    {
        public KryptonRadioButton()
        {
            Values = new ContentValues(this);
        }

        public LabelStyle LabelStyle { get; set; }

        public ContentValues Values { get; private set; }
    }

    public class KryptonCheckBox : CheckBox
    {
        public KryptonCheckBox()
        {
            AutoSize = true;
            Values = new ContentValues(this);
        }

        public LabelStyle LabelStyle { get; set; }

        public ContentValues Values { get; private set; }
    }

    /// <summary>The task dialog window; its buttons are Krypton buttons.</summary>
    public class VisualTaskDialog : KryptonForm
    {
        public class MessageButton : KryptonButton
        {
            public bool IgnoreAltF4 { get; set; }
        }
    }

    /// <summary>Task dialog shown as a plain message box: instruction, content and footer text.</summary>
    public class KryptonTaskDialog : Component
    {
        public string WindowTitle { get; set; }

        public string MainInstruction { get; set; }

        public string Content { get; set; }

        public MessageBoxIcon Icon { get; set; }

        public string FooterHyperlink { get; set; }

        public MessageBoxIcon FooterIcon { get; set; }

        /// <summary>A message box has no footer link, so this is never raised.</summary>
        public event System.EventHandler FooterHyperlinkClicked;

        public DialogResult ShowDialog(IWin32Window owner)
        {
            return MessageBox.Show(owner, MainInstruction + "\n\n" + Content + "\n\n" + FooterHyperlink, WindowTitle, MessageBoxButtons.OK, Icon);
        }
    }

    public static class KryptonMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }
    }
}
