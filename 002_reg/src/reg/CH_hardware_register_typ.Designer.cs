using static reg_wspulne.Programy;
using reg.FunkcjeWewnetrzne;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using reg.Properties;

namespace reg
{
    internal class CH_hardware_register_typ : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup kryptonGroup1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labelInfo1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup kryptonGroup2;
        private ComponentFactory.Krypton.Toolkit.KryptonButton button1;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup kryptonGroup3;
        private ComponentFactory.Krypton.Toolkit.KryptonButton button2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labelVersion1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labelVersion2;
        private ComponentFactory.Krypton.Toolkit.KryptonButton ribbonButtonBack;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private frmRejestruj Owner;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        // Ta metoda jest wymagana przez Projektanta formularzy systemu Windows.
        // Może być modyfikowana przy użyciu Projektanta formularzy systemu Windows.  
        // Nie należy modyfikować zawartości tej metody z użyciem edytora kodu.
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CH_hardware_register_typ));
            kryptonGroup1 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.ribbonButtonBack = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            kryptonGroup2 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            labelVersion1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            button1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            kryptonGroup3 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.labelVersion2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.button2 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            labelInfo1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(kryptonGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(kryptonGroup1.Panel)).BeginInit();
            kryptonGroup1.Panel.SuspendLayout();
            kryptonGroup1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(kryptonGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(kryptonGroup2.Panel)).BeginInit();
            kryptonGroup2.Panel.SuspendLayout();
            kryptonGroup2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(kryptonGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(kryptonGroup3.Panel)).BeginInit();
            kryptonGroup3.Panel.SuspendLayout();
            kryptonGroup3.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            SuspendLayout();
            // 
            // kryptonGroup1
            // 
            kryptonGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
            kryptonGroup1.GroupBorderStyle = PaletteBorderStyle.GroupPanel;
            kryptonGroup1.Location = new System.Drawing.Point(4, 4);
            kryptonGroup1.Margin = new System.Windows.Forms.Padding(4);
            kryptonGroup1.Name = "kryptonGroup1";
            // 
            // kryptonGroup1.Panel
            // 
            kryptonGroup1.Panel.Controls.Add(tableLayoutPanel1);
            kryptonGroup1.Panel.Controls.Add(labelInfo1);
            kryptonGroup1.Panel.Padding = new System.Windows.Forms.Padding(4);
            kryptonGroup1.Size = new System.Drawing.Size(797, 522);
            kryptonGroup1.TabIndex = 0;
            // 
            // ribbonButtonBack
            // 
            this.ribbonButtonBack.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ribbonButtonBack.AutoSize = true;
            this.ribbonButtonBack.Location = new System.Drawing.Point(4, 437);
            this.ribbonButtonBack.Margin = new System.Windows.Forms.Padding(4);
            this.ribbonButtonBack.Name = "ribbonButtonBack";
            this.ribbonButtonBack.Size = new System.Drawing.Size(158, 38);
            this.ribbonButtonBack.TabIndex = 7;
            this.ribbonButtonBack.Tag = "ribbonButtonBack";
            this.ribbonButtonBack.Values.Image = global::reg.Properties.Resources.previous_32;
            this.ribbonButtonBack.Values.Text = "ribbonButtonBack";
            this.ribbonButtonBack.Click += new System.EventHandler(this.ribbonButtonBack_Click);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(this.ribbonButtonBack, 0, 1);
            tableLayoutPanel1.Controls.Add(kryptonGroup2, 0, 0);
            tableLayoutPanel1.Controls.Add(kryptonGroup3, 1, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(4, 33);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(783, 479);
            tableLayoutPanel1.TabIndex = 5;
            // 
            // kryptonGroup2
            // 
            kryptonGroup2.GroupBorderStyle = PaletteBorderStyle.GroupPanel;
            kryptonGroup2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            kryptonGroup2.Location = new System.Drawing.Point(13, 12);
            kryptonGroup2.Margin = new System.Windows.Forms.Padding(13, 12, 13, 12);
            kryptonGroup2.Name = "kryptonGroup2";
            // 
            // kryptonGroup2.Panel
            // 
            kryptonGroup2.Panel.Controls.Add(tableLayoutPanel2);
            kryptonGroup2.Panel.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            kryptonGroup2.Size = new System.Drawing.Size(365, 320);
            kryptonGroup2.TabIndex = 3;
            // 
            // labelVersion1
            // 
            labelVersion1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            labelVersion1.Location = new System.Drawing.Point(94, 4);
            labelVersion1.Margin = new System.Windows.Forms.Padding(4);
            labelVersion1.Name = "labelVersion1";
            labelVersion1.Size = new System.Drawing.Size(156, 123);
            labelVersion1.StateCommon.Image.ImageH = PaletteRelativeAlign.Center;
            labelVersion1.StateCommon.Image.ImageV = PaletteRelativeAlign.Far;
            labelVersion1.StateCommon.ShortText.TextH = PaletteRelativeAlign.Center;
            labelVersion1.TabIndex = 2;
            labelVersion1.Tag = "labelVersion1";
            labelVersion1.Values.Image = (Image)resources.GetObject("labelVersion1.Values.Image");
            labelVersion1.Values.Text = "labelVersion1";
            // 
            // button1
            // 
            button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            button1.Location = new System.Drawing.Point(112, 267);
            button1.Margin = new System.Windows.Forms.Padding(4);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(120, 31);
            button1.TabIndex = 1;
            button1.Tag = "button1";
            button1.Values.Text = "button1";
            button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // kryptonGroup3
            // 
            kryptonGroup3.GroupBorderStyle = PaletteBorderStyle.GroupPanel;
            kryptonGroup3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            kryptonGroup3.Location = new System.Drawing.Point(404, 12);
            kryptonGroup3.Margin = new System.Windows.Forms.Padding(13, 12, 13, 12);
            kryptonGroup3.Name = "kryptonGroup3";
            // 
            // kryptonGroup3.Panel
            // 
            kryptonGroup3.Panel.Controls.Add(tableLayoutPanel3);
            kryptonGroup3.Panel.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            kryptonGroup3.Size = new System.Drawing.Size(366, 320);
            kryptonGroup3.TabIndex = 4;
            // 
            // labelVersion2
            // 
            this.labelVersion2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelVersion2.Location = new System.Drawing.Point(95, 4);
            this.labelVersion2.Margin = new System.Windows.Forms.Padding(4);
            this.labelVersion2.Name = "labelVersion2";
            this.labelVersion2.Size = new System.Drawing.Size(156, 123);
            this.labelVersion2.StateCommon.Image.ImageH = PaletteRelativeAlign.Center;
            this.labelVersion2.StateCommon.Image.ImageV = PaletteRelativeAlign.Far;
            this.labelVersion2.StateCommon.ShortText.TextH = PaletteRelativeAlign.Center;
            this.labelVersion2.TabIndex = 3;
            this.labelVersion2.Tag = "labelVersion2";
            this.labelVersion2.Values.Image = (global::System.Drawing.Image)resources.GetObject("labelVersion2.Values.Image");
            this.labelVersion2.Values.Text = "labelVersion2";
            // 
            // button2
            // 
            this.button2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button2.Location = new System.Drawing.Point(113, 267);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(120, 31);
            this.button2.TabIndex = 2;
            this.button2.Tag = "button2";
            this.button2.Values.Text = "button2";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // labelInfo1
            // 
            labelInfo1.Dock = System.Windows.Forms.DockStyle.Top;
            labelInfo1.LabelStyle = LabelStyle.TitlePanel;
            labelInfo1.Location = new System.Drawing.Point(4, 4);
            labelInfo1.Margin = new System.Windows.Forms.Padding(4);
            labelInfo1.Name = "labelInfo1";
            labelInfo1.Size = new System.Drawing.Size(783, 29);
            labelInfo1.TabIndex = 0;
            labelInfo1.Tag = "labelInfo1";
            labelInfo1.Values.Text = "labelInfo1";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel2.Controls.Add(button1, 0, 1);
            tableLayoutPanel2.Controls.Add(labelVersion1, 0, 0);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(7, 6);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel2.Size = new System.Drawing.Size(345, 302);
            tableLayoutPanel2.TabIndex = 3;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 1;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel3.Controls.Add(this.button2, 0, 1);
            tableLayoutPanel3.Controls.Add(this.labelVersion2, 0, 0);
            tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(7, 6);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 2;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel3.Size = new System.Drawing.Size(346, 302);
            tableLayoutPanel3.TabIndex = 4;
            // 
            // CH_hardware_register_typ
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(kryptonGroup1);
            Margin = new System.Windows.Forms.Padding(4);
            Name = "CH_hardware_register_typ";
            Padding = new System.Windows.Forms.Padding(4);
            Size = new System.Drawing.Size(805, 530);
            ((System.ComponentModel.ISupportInitialize)(kryptonGroup1.Panel)).EndInit();
            kryptonGroup1.Panel.ResumeLayout(false);
            kryptonGroup1.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(kryptonGroup1)).EndInit();
            kryptonGroup1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(kryptonGroup2.Panel)).EndInit();
            kryptonGroup2.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(kryptonGroup2)).EndInit();
            kryptonGroup2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(kryptonGroup3.Panel)).EndInit();
            kryptonGroup3.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(kryptonGroup3)).EndInit();
            kryptonGroup3.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        public CH_hardware_register_typ()
        {
            InitializeComponent();
        }

        public CH_hardware_register_typ(frmRejestruj owner)
            : this()
        {
            BackColor = new KryptonPalette().GetBackColor1(PaletteBackStyle.PanelStandalone, PaletteState.Normal);
            tableLayoutPanel1.BackColor = new KryptonPalette().GetBackColor1(PaletteBackStyle.PanelClient, PaletteState.Normal);
            tableLayoutPanel2.BackColor = new KryptonPalette().GetBackColor1(PaletteBackStyle.PanelClient, PaletteState.Normal);
            tableLayoutPanel3.BackColor = new KryptonPalette().GetBackColor1(PaletteBackStyle.PanelClient, PaletteState.Normal);

            Owner = owner;

            Owner.lang.WczytajAutoDlaKontenera(Controls, false, Name);

            Owner.ZmienInfo("Info_select_typ");

            Owner.NrPublicznyDostepu++;

            if (Owner.KlasaRejestracji.IDProgramu == ListaProgramow.TelbetorProtocols)
            {
                kryptonGroup2.Enabled = false;
            }
        }

        private void ribbonButtonBack_Click(object sender, EventArgs e)
        {
            Dispose();
            CH1 nextControl =
             new CH1(ObiektRejestracji.oknoRejestracji);
            ObiektRejestracji.oknoRejestracji.ShowControl(nextControl);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Dispose();

            CH8 nextControl =
            new CH8(ObiektRejestracji.oknoRejestracji);
            ObiektRejestracji.oknoRejestracji.ShowControl(nextControl);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Dispose();

            CH2 nextControl =
                new CH2(ObiektRejestracji.oknoRejestracji);
                nextControl.FastHardwareKeyRegister = true;
                ObiektRejestracji.oknoRejestracji.ShowControl(nextControl);
        }
    }
}
