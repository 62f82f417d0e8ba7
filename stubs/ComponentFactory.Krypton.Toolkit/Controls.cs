// Stand-in for the Krypton Toolkit (ComponentFactory.Krypton.Toolkit), which NuGet does not serve:
// each control is a plain subclass of the WinForms control it stands for, with only the members
// that the project's files use. No palettes or custom drawing.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public enum LabelStyle { NormalPanel, NormalControl, TitlePanel, TitleControl, BoldPanel, BoldControl }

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
    }

    public class KryptonButton : Button
    {
        public KryptonButton()
        {
            Values = new ContentValues(this);
        }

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

    public static class KryptonMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }
    }
}
