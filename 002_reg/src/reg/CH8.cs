/*
 * Wizard page where the user collects one or more 32-character registration codes before moving
 * on. Typed or pasted text is kept in upper case, in dash-separated groups of four, by
 * UstawKreski. SprawdzPoprawnoscKodu then checks it through reg_wspulne.funkcjeWspulne.AnalizujSN,
 * and an accepted code can be added to a list. GenerujIkonki merges the program flags of all
 * listed codes into a row of icons with localized names. Next copies the list, without dashes,
 * into the owner form's KlasaRejestracji.SN.ListaSN, disposes this page and shows CH3; Back shows
 * CH1. Texts and shared registration state come from the owning frmRejestruj, so the constructor
 * that takes the owner must be used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using reg_wspulne;
using reg.Properties;
using reg.FunkcjeWewnetrzne;

namespace reg
{
    /// <summary>
    /// Next is enabled from the list count and Add (ribbonButton1) from the result of the last code
    /// check; each handler below resets these two states after it changes the field or the list.
    /// </summary>
    internal class CH8 : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private reg.FunkcjeWewnetrzne.MyTextBox textBox1;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ErrorProvider errorProviderOk;
        private System.Windows.Forms.ListBox listBox1;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup kryptonGroup1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton ribbonButton3;
        private ComponentFactory.Krypton.Toolkit.KryptonButton ribbonButtonBack;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label3;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup kryptonGroup3;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup kryptonGroup2;
        private ComponentFactory.Krypton.Toolkit.KryptonButton ribbonButton2;
        private ComponentFactory.Krypton.Toolkit.KryptonButton ribbonButton1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton ribbonButtonNext;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox textBoxHID;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel LabelHID;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panelKontrolek;
        /// <summary>
        /// Set only by the owner-taking constructor and cast to frmRejestruj at every use, so it
        /// must hold that form type; the parameterless constructor leaves it null.
        /// </summary>
        private Form Owner = null;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 4-column, 6-row grid: title and HID in row 0, the code field with ribbonButton1
        /// in row 1, the code list with ribbonButton2 in row 2, the status label in row 3, the icon
        /// panel in a fixed 110-pixel row 4 and the navigation buttons in row 5. ribbonButton1,
        /// ribbonButton2 and Next start disabled, and ribbonButton3 starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CH8));
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.errorProviderOk = new System.Windows.Forms.ErrorProvider(this.components);
            this.kryptonGroup1 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxHID = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.ribbonButtonNext = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.label3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonGroup3 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.kryptonGroup2 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.textBox1 = new reg.FunkcjeWewnetrzne.MyTextBox();
            this.label1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.ribbonButton2 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.ribbonButton3 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.ribbonButtonBack = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.ribbonButton1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.LabelHID = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panelKontrolek = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1.Panel)).BeginInit();
            this.kryptonGroup1.Panel.SuspendLayout();
            this.kryptonGroup1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup3.Panel)).BeginInit();
            this.kryptonGroup3.Panel.SuspendLayout();
            this.kryptonGroup3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup2.Panel)).BeginInit();
            this.kryptonGroup2.Panel.SuspendLayout();
            this.kryptonGroup2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelKontrolek)).BeginInit();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 29;
            this.listBox1.Location = new System.Drawing.Point(4, 4);
            this.listBox1.Margin = new System.Windows.Forms.Padding(4);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(619, 116);
            this.listBox1.TabIndex = 7;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            this.errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider.Icon")));
            // 
            // errorProviderOk
            // 
            this.errorProviderOk.ContainerControl = this;
            this.errorProviderOk.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProviderOk.Icon")));
            // 
            // kryptonGroup1
            // 
            this.kryptonGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonGroup1.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.HeaderPrimary;
            this.kryptonGroup1.Location = new System.Drawing.Point(4, 4);
            this.kryptonGroup1.Margin = new System.Windows.Forms.Padding(4);
            this.kryptonGroup1.Name = "kryptonGroup1";
            // 
            // kryptonGroup1.Panel
            // 
            this.kryptonGroup1.Panel.Controls.Add(this.tableLayoutPanel1);
            this.kryptonGroup1.Size = new System.Drawing.Size(732, 411);
            this.kryptonGroup1.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ribbonButtonNext, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.ribbonButton2, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.ribbonButton3, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.textBoxHID, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.ribbonButtonBack, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.ribbonButton1, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.LabelHID, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.kryptonGroup2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.kryptonGroup3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panelKontrolek, 0, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(726, 405);
            this.tableLayoutPanel1.TabIndex = 14;
            // 
            // textBoxHID
            // 
            this.textBoxHID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanel1.SetColumnSpan(this.textBoxHID, 2);
            this.textBoxHID.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.textBoxHID.Location = new System.Drawing.Point(563, 8);
            this.textBoxHID.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxHID.Name = "textBoxHID";
            this.textBoxHID.ReadOnly = true;
            this.textBoxHID.Size = new System.Drawing.Size(133, 24);
            this.textBoxHID.TabIndex = 13;
            // 
            // ribbonButtonNext
            // 
            this.ribbonButtonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ribbonButtonNext.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.ribbonButtonNext, 2);
            this.ribbonButtonNext.Enabled = false;
            this.ribbonButtonNext.Location = new System.Drawing.Point(563, 366);
            this.ribbonButtonNext.Margin = new System.Windows.Forms.Padding(4);
            this.ribbonButtonNext.Name = "ribbonButtonNext";
            this.ribbonButtonNext.Size = new System.Drawing.Size(159, 38);
            this.ribbonButtonNext.StateCommon.Content.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.ribbonButtonNext.TabIndex = 9;
            this.ribbonButtonNext.Tag = "ribbonButtonNext";
            this.ribbonButtonNext.Values.Image = global::reg.Properties.Resources.next_32;
            this.ribbonButtonNext.Values.Text = "ribbonButtonNext";
            this.ribbonButtonNext.Click += new System.EventHandler(this.ribbonButtonNext_Click);
            this.ribbonButtonNext.EnabledChanged += new System.EventHandler(this.ribbonButtonNext_EnabledChanged);
            // 
            // label3
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.label3, 4);
            this.label3.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
            this.label3.Location = new System.Drawing.Point(4, 223);
            this.label3.Margin = new System.Windows.Forms.Padding(4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 25);
            this.label3.TabIndex = 5;
            this.label3.Tag = "label3";
            this.label3.Values.Text = "label3";
            // 
            // kryptonGroup3
            // 
            this.kryptonGroup3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.kryptonGroup3.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.kryptonGroup3, 3);
            this.kryptonGroup3.Location = new System.Drawing.Point(20, 89);
            this.kryptonGroup3.Margin = new System.Windows.Forms.Padding(4);
            this.kryptonGroup3.Name = "kryptonGroup3";
            // 
            // kryptonGroup3.Panel
            // 
            this.kryptonGroup3.Panel.Controls.Add(this.listBox1);
            this.kryptonGroup3.Size = new System.Drawing.Size(629, 126);
            this.kryptonGroup3.TabIndex = 3;
            // 
            // kryptonGroup2
            // 
            this.kryptonGroup2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.kryptonGroup2.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.kryptonGroup2, 3);
            this.kryptonGroup2.Location = new System.Drawing.Point(20, 44);
            this.kryptonGroup2.Margin = new System.Windows.Forms.Padding(4);
            this.kryptonGroup2.Name = "kryptonGroup2";
            // 
            // kryptonGroup2.Panel
            // 
            this.kryptonGroup2.Panel.Controls.Add(this.textBox1);
            this.kryptonGroup2.Size = new System.Drawing.Size(630, 37);
            this.kryptonGroup2.TabIndex = 1;
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBox1.Location = new System.Drawing.Point(4, 4);
            this.textBox1.Margin = new System.Windows.Forms.Padding(4);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(620, 27);
            this.textBox1.TabIndex = 1;
            this.textBox1.OnPast += new reg.FunkcjeWewnetrzne.OnPastEventHandler(this.textBox1_OnPast);
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
            this.label1.Location = new System.Drawing.Point(4, 5);
            this.label1.Margin = new System.Windows.Forms.Padding(4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 29);
            this.label1.TabIndex = 0;
            this.label1.Tag = "label1";
            this.label1.Values.Text = "label1";
            // 
            // ribbonButton2
            // 
            this.ribbonButton2.AutoSize = true;
            this.ribbonButton2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ribbonButton2.Enabled = false;
            this.ribbonButton2.Location = new System.Drawing.Point(674, 89);
            this.ribbonButton2.Margin = new System.Windows.Forms.Padding(4);
            this.ribbonButton2.Name = "ribbonButton2";
            this.ribbonButton2.Size = new System.Drawing.Size(22, 22);
            this.ribbonButton2.TabIndex = 11;
            this.ribbonButton2.Tag = "ribbonButton2";
            this.ribbonButton2.Values.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton2.Values.Image")));
            this.ribbonButton2.Values.Text = "";
            this.ribbonButton2.Click += new System.EventHandler(this.ribbonButton2_Click);
            // 
            // ribbonButton3
            // 
            this.ribbonButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ribbonButton3.AutoSize = true;
            this.ribbonButton3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ribbonButton3.Location = new System.Drawing.Point(517, 366);
            this.ribbonButton3.Margin = new System.Windows.Forms.Padding(4);
            this.ribbonButton3.Name = "ribbonButton3";
            this.ribbonButton3.Size = new System.Drawing.Size(38, 38);
            this.ribbonButton3.TabIndex = 7;
            this.ribbonButton3.Values.Image = global::reg.Properties.Resources.usb_32;
            this.ribbonButton3.Values.Text = "";
            this.ribbonButton3.Visible = false;
            this.ribbonButton3.Click += new System.EventHandler(this.ribbonButton3_Click);
            // 
            // ribbonButtonBack
            // 
            this.ribbonButtonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ribbonButtonBack.AutoSize = true;
            this.ribbonButtonBack.Location = new System.Drawing.Point(4, 366);
            this.ribbonButtonBack.Margin = new System.Windows.Forms.Padding(4);
            this.ribbonButtonBack.Name = "ribbonButtonBack";
            this.ribbonButtonBack.Size = new System.Drawing.Size(158, 38);
            this.ribbonButtonBack.TabIndex = 6;
            this.ribbonButtonBack.Tag = "ribbonButtonBack";
            this.ribbonButtonBack.Values.Image = global::reg.Properties.Resources.previous_32;
            this.ribbonButtonBack.Values.Text = "ribbonButtonBack";
            this.ribbonButtonBack.Click += new System.EventHandler(this.ribbonButtonBack_Click);
            // 
            // ribbonButton1
            // 
            this.ribbonButton1.AutoSize = true;
            this.ribbonButton1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ribbonButton1.Enabled = false;
            this.ribbonButton1.Location = new System.Drawing.Point(674, 44);
            this.ribbonButton1.Margin = new System.Windows.Forms.Padding(4);
            this.ribbonButton1.Name = "ribbonButton1";
            this.ribbonButton1.Size = new System.Drawing.Size(22, 22);
            this.ribbonButton1.TabIndex = 10;
            this.ribbonButton1.Tag = "ribbonButton1";
            this.ribbonButton1.Values.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.Values.Image")));
            this.ribbonButton1.Values.Text = "";
            this.ribbonButton1.Click += new System.EventHandler(this.ribbonButton1_Click);
            // 
            // LabelHID
            // 
            this.LabelHID.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.LabelHID.AutoSize = false;
            this.LabelHID.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
            this.LabelHID.Location = new System.Drawing.Point(286, 4);
            this.LabelHID.Margin = new System.Windows.Forms.Padding(4);
            this.LabelHID.Name = "LabelHID";
            this.LabelHID.Size = new System.Drawing.Size(269, 32);
            this.LabelHID.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.LabelHID.TabIndex = 12;
            this.LabelHID.Tag = "LabelHID";
            this.LabelHID.Values.Text = "HID:";
            // 
            // panelKontrolek
            // 
            this.panelKontrolek.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.panelKontrolek, 4);
            this.panelKontrolek.Location = new System.Drawing.Point(3, 255);
            this.panelKontrolek.Name = "panelKontrolek";
            this.panelKontrolek.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ButtonLowProfile;
            this.panelKontrolek.Size = new System.Drawing.Size(720, 104);
            this.panelKontrolek.TabIndex = 14;
            // 
            // CH8
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.kryptonGroup1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CH8";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.Size = new System.Drawing.Size(740, 419);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1.Panel)).EndInit();
            this.kryptonGroup1.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1)).EndInit();
            this.kryptonGroup1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup3.Panel)).EndInit();
            this.kryptonGroup3.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup3)).EndInit();
            this.kryptonGroup3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup2.Panel)).EndInit();
            this.kryptonGroup2.Panel.ResumeLayout(false);
            this.kryptonGroup2.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup2)).EndInit();
            this.kryptonGroup2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelKontrolek)).EndInit();
            this.ResumeLayout(false);
        }

        public static void Reset()
        {
        }

        #region UserControl
        public CH8()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The owner must be a frmRejestruj or the casts throw. Owner is assigned before the
        /// localization call and CH8_PoczatkoweUstawienia because both read it through the field.
        /// </summary>
        public CH8(Form owner)
            : this()
        {
            this.BackColor = ((frmRejestruj)owner).kryptonManager1.GlobalPalette.GetBackColor1(ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient, ComponentFactory.Krypton.Toolkit.PaletteState.Normal);
            tableLayoutPanel1.BackColor = ((frmRejestruj)owner).kryptonManager1.GlobalPalette.GetBackColor1(ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ButtonLowProfile, ComponentFactory.Krypton.Toolkit.PaletteState.Normal);

            Owner = owner;
            ((frmRejestruj)Owner).lang.WczytajAutoDlaKontenera(this.Controls, false, this.Name);
            ((frmRejestruj)Owner).ZmienInfo("Info8");

            CH8_PoczatkoweUstawienia();
        }

        /// <summary>
        /// Ustawia poczatkowe wartosci do kontrolek
        /// </summary>
        void CH8_PoczatkoweUstawienia()
        {
            ((frmRejestruj)Owner).NrPublicznyDostepu++;
            // The HID is shown only when TeleKeyEnable is set, and a value shorter than 6
            // characters makes the owner call PytajOHID(true).
            if (((frmRejestruj)Owner).KlasaRejestracji.TeleKeyEnable)
            {
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                textBoxHID.Text = ((frmRejestruj)Owner).KlasaRejestracji.HID;
                if (textBoxHID.Text.Length < 6)
                    ((frmRejestruj)Owner).PytajOHID(true);
            }
        }

        /// <summary>
        /// Rebuilds the icon row in panelKontrolek from the combined flags of every listed code and
        /// picks the status text for label3.
        /// </summary>
        void GenerujIkonki()
        {
            // An empty list leaves the flags at zero, so label3 keeps its own localized text
            // instead of the "label2" one.
            reg_wspulne.Programy.ListaProgramow Programy = 0;
            for (int i = 0; i < listBox1.Items.Count; i++)
            {
                reg_wspulne.SerialNumber sn = new reg_wspulne.SerialNumber();
                sn.NrWywolania++;
                sn.SN = listBox1.Items[i].ToString().Replace("-", null);
                reg_wspulne.funkcjeWspulne.AnalizujSN(ref sn);
                sn.NrWywolania++;
                Programy |= sn.Programy;
                sn = null;
            }

            int poz = 10;

            if (Programy == 0)
            {
                label3.Text = ((frmRejestruj)Owner).lang.ReadString(this.Name, label3.Name, "!!!");
            }
            else
            {
                label3.Text = ((frmRejestruj)Owner).lang.ReadString(this.Name, "label2", "!!!");
            }

            Panel ppr = panelKontrolek;

            // The cast to int[] relies on the enum's underlying type being int; a member whose
            // value is zero never passes the test at 438 and so never gets an icon.
            int[] values = (int[])Enum.GetValues(typeof(reg_wspulne.Programy.ListaProgramow));

            foreach (int i in values)
            {
                if (((ulong)Programy & (ulong)i) > 0)
                {
                    // Old controls for a flag are disposed first, so each call lays the whole row
                    // out again from poz = 10. Disposing a control removes it from the panel's
                    // Controls, so the check at 445 then finds no image.
                    if (ppr.Controls.IndexOfKey("Image" + i.ToString()) >= 0)
                        ppr.Controls["Image" + i.ToString()].Dispose();
                    if (ppr.Controls.IndexOfKey("Label" + i.ToString()) >= 0)
                        ppr.Controls["Label" + i.ToString()].Dispose();

                    if (ppr.Controls.IndexOfKey("Image" + i.ToString()) < 0)
                    {
                        Label l = new Label();
                        l.Name = "Label" + i.ToString();
                        l.AutoSize = true;
                        string name = Enum.GetName(typeof(reg_wspulne.Programy.ListaProgramow), i);
                        name = ((frmRejestruj)Owner).lang.ReadString("EnumListaProgramow", name, name);
                        l.Text = name;
                        l.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                        l.Left = poz;
                        l.BackColor = Color.Transparent;
                        ppr.Controls.Add(l);

                        PictureBox p = new PictureBox();
                        p.Name = "Image" + i.ToString();
                        p.SizeMode = PictureBoxSizeMode.AutoSize;
                        p.Image = reg_wspulne.Programy.GetImage((reg_wspulne.Programy.ListaProgramow)i);
                        p.Left = poz;
                        // The label sits 5 pixels below the image. The narrower of the two is
                        // centred on the wider one, and the next pair starts 10 pixels after it.
                        // Example: a 32-wide image with a 50-wide label at poz 10 puts the image
                        // at 19 and moves poz to 70.
                        l.Top = p.Height + 5;
                        p.Top = 0;
                        if (l.Size.Width > p.Width)
                        {
                            poz = poz + l.Width + 10;
                            p.Left = p.Left + (l.Width - p.Width) / 2;
                        }
                        else
                        {
                            poz = poz + p.Width + 10;
                            l.Left = l.Left + (p.Width - l.Width) / 2;
                        }
                        p.BackColor = Color.Transparent;
                        ppr.Controls.Add(p);
                    }
                }
                else
                {
                    // Flags that no longer appear in any listed code lose their icon and label.
                    if (ppr.Controls.IndexOfKey("Image" + i.ToString()) >= 0)
                        ppr.Controls["Image" + i.ToString()].Dispose();
                    if (ppr.Controls.IndexOfKey("Label" + i.ToString()) >= 0)
                        ppr.Controls["Label" + i.ToString()].Dispose();
                }
            }
        }

        /// <summary>
        /// The method only sets markers, tooltip and button states and never changes textBox1.Text,
        /// so calling it from TextChanged does not raise that event again.
        /// </summary>
        void SprawdzPoprawnoscKodu(bool onlyUpDate)
        {
            // An empty field clears both markers, disables Add and lets Next follow the list alone.
            // This is the state reached right after a code is moved into the list.
            if (textBox1.Text.Length == 0)
            {
                errorProviderOk.SetError(kryptonGroup2, "");
                errorProvider.SetError(kryptonGroup2, "");
                toolTip1.GetToolTip(kryptonGroup2);
                toolTip1.Hide(kryptonGroup2);
                ribbonButton1.Enabled = false;
                ribbonButtonNext.Enabled = listBox1.Items.Count > 0;
            }
            else
            {
                reg_wspulne.SerialNumber SN = new reg_wspulne.SerialNumber();
                SN.NrWywolania++;
                // Dashes are stripped before analysis, so "ABCD-EFGH" and "ABCDEFGH" are analysed
                // alike.
                SN.SN = textBox1.Text.Replace("-", "");
                reg_wspulne.funkcjeWspulne.AnalizujSN(ref SN);
                SN.NrWywolania++;
                reg_wspulne.Programy.ListaProgramow Programy = SN.Programy;
                SN.NrWywolania++;
                // A code whose flags include SPRZETOWY gets the same bad-code message, from the
                // branch at 535, whatever SN.OK says.
                if ((Programy & reg_wspulne.Programy.ListaProgramow.SPRZETOWY) == 0)
                {
                    SN.NrWywolania++;
                    if (SN.OK)
                    {
                        errorProvider.SetError(kryptonGroup2, "");
                        errorProviderOk.SetError(kryptonGroup2, ((frmRejestruj)Owner).lang.ReadString(this.Name, "OKCode", "!!"));
                        toolTip1.Hide(kryptonGroup2);
                        ribbonButton1.Enabled = true;
                    }
                    else
                    {
                        errorProviderOk.SetError(kryptonGroup2, "");
                        errorProvider.SetError(kryptonGroup2, ((frmRejestruj)Owner).lang.ReadString(this.Name, "ErrorBadCode", "!!"));
                        toolTip1.GetToolTip(kryptonGroup2);
                        // The tooltip is first shown empty and hidden, then shown with the message
                        // for 5000 ms at the group's bottom-right corner (x = Width, y = Height,
                        // relative to the group).
                        toolTip1.Show("", kryptonGroup2,kryptonGroup2.Width, kryptonGroup2.Height);
                        toolTip1.Hide(kryptonGroup2);
                        toolTip1.GetToolTip(kryptonGroup2);
                        toolTip1.Show(((frmRejestruj)Owner).lang.ReadString(this.Name, "ErrorBadCode", "!!"), kryptonGroup2, kryptonGroup2.Width, kryptonGroup2.Height, 5000);
                        ribbonButton1.Enabled = false;
                    }
                }
                else
                {
                    errorProviderOk.SetError(kryptonGroup2, "");
                    errorProvider.SetError(kryptonGroup2, ((frmRejestruj)Owner).lang.ReadString(this.Name, "ErrorBadCode", "!!"));
                    toolTip1.GetToolTip(kryptonGroup2);
                    toolTip1.Show("", kryptonGroup2, kryptonGroup2.Width, kryptonGroup2.Height);
                    toolTip1.Hide(kryptonGroup2);
                    toolTip1.GetToolTip(kryptonGroup2);
                    toolTip1.Show(((frmRejestruj)Owner).lang.ReadString(this.Name, "ErrorBadCode", "!!"), kryptonGroup2, kryptonGroup2.Width, kryptonGroup2.Height, 5000);
                    ribbonButton1.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Strips dashes, cuts to 32 characters, inserts a dash after every fourth character and
        /// upper-cases the result. 32 characters give 8 groups of four with 7 dashes and no
        /// trailing dash. A length that is a multiple of 4 below 32 ends with a dash: "abcdefgh"
        /// becomes "ABCD-EFGH-".
        /// </summary>
        string UstawKreski(string tekst)
        {
            tekst = tekst.Replace("-", "");

            if (tekst.Length > 32)
                tekst = tekst.Substring(0, 32);

            for (int i = 4; i <= tekst.Length; i += 5)
            {
                // Once the text reaches 39 characters (32 plus 7 dashes) no more dashes are
                // inserted, which stops a dash after the last group.
                if (tekst.Length < 39)
                    tekst = tekst.Insert(i, "-");
            }

            return tekst.ToUpper();
        }
        #endregion

        #region Events

        /// <summary>
        /// Ctrl+V replaces the whole field with the formatted clipboard text, puts the caret at its
        /// end and runs the check at once; the key press itself is suppressed.
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender is TextBox)
            {
                TextBox tb = (TextBox)sender;
                string tekst;

                if (e.KeyCode == Keys.V && e.Control)
                {
                    tekst = Clipboard.GetText();
                    tekst = tekst.Trim().Replace("-", null);
                    if (tekst.Length > 32)
                        tekst = tekst.Substring(0, 32);
                    tb.Text = UstawKreski(tekst);
                    tb.SelectionStart = tb.Text.Length;
                    tb.SelectionLength = 0;
                    e.SuppressKeyPress = true;
                    SprawdzPoprawnoscKodu(false);
                    return;
                }

                // Accepted keys are A–Z except O, main-row and keypad digits, Backspace, Left,
                // Right, Home and End, each without Shift, Ctrl or Alt; any other key, Delete and
                // Space included, is swallowed.
                if (((e.KeyCode < Keys.A ||
                    e.KeyCode > Keys.Z ||
                    e.KeyCode == Keys.O) &&
                ((e.KeyData < Keys.NumPad0 ||
                e.KeyCode > Keys.NumPad9) &&
                (e.KeyCode < Keys.D0 ||
                e.KeyCode > Keys.D9)) &&
                (e.KeyCode != Keys.Back &&
                e.KeyCode != Keys.Left &&
                e.KeyCode != Keys.Right &&
                e.KeyCode != Keys.Home &&
                e.KeyCode != Keys.End)) || e.Shift || e.Control || e.Alt)
                {
                    e.SuppressKeyPress = true;
                    return;
                }
                // Backspace is handled wholly here and its KeyPress is suppressed. A dash before
                // the caret is skipped along with the character before it. Example: "ABCD-E" with
                // the caret at 5 loses the dash and 'D', becomes "ABCE-" and selects index 3.
                int poz = tb.SelectionStart;
                if (e.KeyCode == Keys.Back)
                {
                    if (tb.SelectionLength > 0)
                    {
                        tb.SelectedText = "";
                        tb.Text = UstawKreski(tb.Text);
                    }
                    else if (poz > 0)
                    {
                        if (tb.Text[poz - 1] == '-')
                        {
                            tb.Text = tb.Text.Remove(poz - 1, 1);
                            poz--;
                        }

                        if (poz > 0)
                        {
                            tb.Text = tb.Text.Remove(poz - 1, 1);
                            tb.Text = UstawKreski(tb.Text);
                            tb.Select(poz - 1, 1);
                        }
                    }
                    // After every Backspace the owner's serial-number state is reset and the icons
                    // and HID are refreshed.
                    ZerujSycko();
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Resets the owner's KlasaRejestracji.SN, sets Next from the list count, rebuilds the
        /// icons and shows the owner's current HID again.
        /// </summary>
        void ZerujSycko()
        {
            ((frmRejestruj)Owner).NrPublicznyDostepu++;
            ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
            ((frmRejestruj)Owner).NrPublicznyDostepu++;
            ((frmRejestruj)Owner).KlasaRejestracji.SN.Reset();
            ribbonButtonNext.Enabled = listBox1.Items.Count > 0;
            GenerujIkonki();
            ((frmRejestruj)Owner).NrPublicznyDostepu++;
            textBoxHID.Text = ((frmRejestruj)Owner).KlasaRejestracji.HID;
        }

        /// <summary>
        /// Typed characters overwrite the character at the caret, or are appended when the caret is
        /// at the end; UstawKreski upper-cases them.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (sender is TextBox)
            {
                TextBox tb = (TextBox)sender;
                int poz = tb.SelectionStart;
                // A caret on the trailing dash stands at the end of the code, where the character
                // is appended.
                if (poz == tb.Text.Length - 1 && tb.Text[poz] == '-')
                {
                    poz++;
                }

                // Overwrite skips a dash at the caret, then moves the selection past any dash that
                // follows. Example: "ABCD-EFGH-" with the caret at 3 and 'X' typed becomes
                // "ABCX-EFGH-" and selects the 'E' at index 5.
                if (poz < tb.Text.Length)
                {
                    if (tb.Text[poz] == '-')
                    {
                        tb.Text = tb.Text.Remove(poz, 1);
                    }

                    tb.Text = tb.Text.Remove(poz, 1);
                    tb.Text = tb.Text.Insert(poz, e.KeyChar.ToString());
                    tb.Text = UstawKreski(tb.Text);

                    if (poz + 1 < tb.Text.Length)
                    {
                        if (tb.Text[poz + 1] == '-')
                        {
                            poz++;
                        }

                        tb.Select(poz + 1, 1);
                    }
                    e.Handled = true;
                }

                // Appending is allowed only below 32 code characters and disables Next until the
                // field is emptied or the list changes.
                if (poz == tb.Text.Length && tb.Text.Replace("-", "").Length < 32)
                {
                    ribbonButtonNext.Enabled = false;

                    tb.Text = tb.Text + e.KeyChar;
                    tb.Text = UstawKreski(tb.Text);
                    tb.Select(tb.Text.Length, 1);
                    e.Handled = true;
                }

                // A full 32-character code is checked at once, and any further character is
                // dropped.
                if (tb.Text.Replace("-", "").Length == 32)
                {
                    e.Handled = true;
                    SprawdzPoprawnoscKodu(false);
                }
            }
        }
        
        /// <summary>
        /// This page is disposed before CH1 is built on ObiektRejestracji.oknoRejestracji; the
        /// listed codes are not stored anywhere.
        /// </summary>
        private void ribbonButtonBack_Click(object sender, EventArgs e)
        {
            Dispose();
            CH1 proces = new CH1(ObiektRejestracji.oknoRejestracji);
            ObiektRejestracji.oknoRejestracji.ShowControl(proces);
        }

        /// <summary>
        /// The handler detaches itself while it runs, so a TextChanged raised during the check
        /// cannot re-enter it. Both markers are cleared first so the previous result is not left
        /// showing.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            textBox1.TextChanged -= new EventHandler(textBox1_TextChanged);
            toolTip1.Hide(kryptonGroup2);
            errorProviderOk.Clear();
            errorProvider.Clear();
            SprawdzPoprawnoscKodu(false);
            textBox1.TextChanged += new EventHandler(textBox1_TextChanged);
        }

        /// <summary>
        /// ribbonButton1 is disabled first, and setting Text then raises TextChanged, whose check
        /// enables it again only for an accepted code.
        /// </summary>
        private void textBox1_OnPast(object sender, string tekst)
        {
            if (sender is TextBox)
            {
                ribbonButton1.Enabled = false;
                ((TextBox)sender).Text = UstawKreski(tekst);
            }
        }

        /// <summary>
        /// The list replaces ListaSN entry by entry, without dashes, before Dispose, which releases
        /// the list box the entries are read from.
        /// </summary>
        private void ribbonButtonNext_Click(object sender, EventArgs e)
        {
            ((frmRejestruj)Owner).NrPublicznyDostepu++;
            ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
            ((frmRejestruj)Owner).NrPublicznyDostepu++;
            ((frmRejestruj)Owner).KlasaRejestracji.SN.ListaSN.Clear();
            for (int i = 0; i < listBox1.Items.Count; i++)
            {

                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                ((frmRejestruj)Owner).KlasaRejestracji.SN.NrWywolania++;
                ((frmRejestruj)Owner).NrPublicznyDostepu++;
                ((frmRejestruj)Owner).KlasaRejestracji.SN.ListaSN.Add(listBox1.Items[i].ToString().Replace("-", null));
            }
            Dispose();
            CH3 proces = new CH3(ObiektRejestracji.oknoRejestracji);
            ObiektRejestracji.oknoRejestracji.ShowControl(proces);
        }

        private void ribbonButtonNext_EnabledChanged(object sender, EventArgs e)
        {
            // If Next becomes enabled while the list is empty, the button is disposed and the
            // field set to null.
            if (ribbonButtonNext.Enabled && listBox1.Items.Count <= 0)
            {
                ribbonButtonNext.Dispose();
                ribbonButtonNext = null;
            }
        }

        /// <summary>
        /// The duplicate test compares the formatted text exactly, so an entry already present is
        /// selected rather than added again; new codes go to the top. Clearing the field raises
        /// TextChanged, and the empty-field branch disables ribbonButton1.
        /// </summary>
        private void ribbonButton1_Click(object sender, EventArgs e)
        {
            ribbonButton1.Enabled = false;
            if (listBox1.Items.IndexOf(textBox1.Text) > -1)
            {
                listBox1.SelectedIndex = listBox1.Items.IndexOf(textBox1.Text);
            }
            else
            {
                listBox1.Items.Insert(0, textBox1.Text);
            }
            textBox1.Text = "";
            GenerujIkonki();
            ribbonButtonNext.Enabled = listBox1.Items.Count > 0; 
            textBox1.Select();
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ribbonButton2 is enabled only while an entry is selected, which the index lookup at
            // 777 relies on.
            ribbonButton2.Enabled = listBox1.SelectedIndex != -1;
        }

        private void ribbonButton2_Click(object sender, EventArgs e)
        {
            listBox1.Items.Remove(listBox1.Items[listBox1.SelectedIndex]);
            GenerujIkonki();
            ribbonButtonNext.Enabled = listBox1.Items.Count > 0; 
            textBox1.Select();
        }

        private void ribbonButton3_Click(object sender, EventArgs e)
        {
            // ribbonButton3 is hidden at design time. When clicked it opens CH2 with
            // FastHardwareKeyRegister set before the page is shown.
            Dispose();
            CH2 proces = new CH2(ObiektRejestracji.oknoRejestracji);
            proces.FastHardwareKeyRegister = true;
            ObiektRejestracji.oknoRejestracji.ShowControl(proces);
        }
        #endregion

        private void label3_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }
    }
}
