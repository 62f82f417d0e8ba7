namespace About {
    partial class FrmUpdate {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUpdate));
            this.webBrowserChanges = new System.Windows.Forms.WebBrowser();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lNajnowszaWersjaText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lWersjaText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lWersja = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lNajnowszaWersja = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.GlassButtonPobierz = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonPanel2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonGroup1 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.kryptonPanel3 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cBPowiadamiajNastepnymRazem = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).BeginInit();
            this.kryptonPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1.Panel)).BeginInit();
            this.kryptonGroup1.Panel.SuspendLayout();
            this.kryptonGroup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).BeginInit();
            this.kryptonPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // webBrowserChanges
            // 
            this.webBrowserChanges.AllowWebBrowserDrop = false;
            this.webBrowserChanges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserChanges.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserChanges.Location = new System.Drawing.Point(0, 0);
            this.webBrowserChanges.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserChanges.Name = "webBrowserChanges";
            this.webBrowserChanges.Size = new System.Drawing.Size(572, 276);
            this.webBrowserChanges.TabIndex = 7;
            this.webBrowserChanges.WebBrowserShortcutsEnabled = false;
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.AutoSize = true;
            this.kryptonPanel1.Controls.Add(this.tableLayoutPanel1);
            this.kryptonPanel1.Controls.Add(this.GlassButtonPobierz);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.kryptonPanel1.Size = new System.Drawing.Size(584, 63);
            this.kryptonPanel1.TabIndex = 9;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.Controls.Add(this.lNajnowszaWersjaText, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lWersjaText, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lWersja, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lNajnowszaWersja, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(433, 61);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // lNajnowszaWersjaText
            // 
            this.lNajnowszaWersjaText.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lNajnowszaWersjaText.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.lNajnowszaWersjaText.Location = new System.Drawing.Point(3, 7);
            this.lNajnowszaWersjaText.Name = "lNajnowszaWersjaText";
            this.lNajnowszaWersjaText.Size = new System.Drawing.Size(132, 20);
            this.lNajnowszaWersjaText.TabIndex = 0;
            this.lNajnowszaWersjaText.Tag = "lNajnowszaWersjaText";
            this.lNajnowszaWersjaText.Values.Text = "lNajnowszaWersjaText";
            // 
            // lWersjaText
            // 
            this.lWersjaText.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lWersjaText.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.lWersjaText.Location = new System.Drawing.Point(62, 38);
            this.lWersjaText.Name = "lWersjaText";
            this.lWersjaText.Size = new System.Drawing.Size(73, 20);
            this.lWersjaText.TabIndex = 1;
            this.lWersjaText.Tag = "lWersjaText";
            this.lWersjaText.Values.Text = "lWersjaText";
            // 
            // lWersja
            // 
            this.lWersja.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lWersja.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.lWersja.Location = new System.Drawing.Point(141, 38);
            this.lWersja.Name = "lWersja";
            this.lWersja.Size = new System.Drawing.Size(50, 20);
            this.lWersja.TabIndex = 3;
            this.lWersja.Tag = "lWersja";
            this.lWersja.Values.Text = "lWersja";
            // 
            // lNajnowszaWersja
            // 
            this.lNajnowszaWersja.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lNajnowszaWersja.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitlePanel;
            this.lNajnowszaWersja.Location = new System.Drawing.Point(141, 3);
            this.lNajnowszaWersja.Name = "lNajnowszaWersja";
            this.lNajnowszaWersja.Size = new System.Drawing.Size(171, 29);
            this.lNajnowszaWersja.TabIndex = 2;
            this.lNajnowszaWersja.Tag = "lNajnowszaWersja";
            this.lNajnowszaWersja.Values.Text = "lNajnowszaWersja";
            // 
            // GlassButtonPobierz
            // 
            this.GlassButtonPobierz.AutoSize = true;
            this.GlassButtonPobierz.Dock = System.Windows.Forms.DockStyle.Right;
            this.GlassButtonPobierz.Enabled = false;
            this.GlassButtonPobierz.Location = new System.Drawing.Point(434, 1);
            this.GlassButtonPobierz.Name = "GlassButtonPobierz";
            this.GlassButtonPobierz.Size = new System.Drawing.Size(149, 61);
            this.GlassButtonPobierz.TabIndex = 4;
            this.GlassButtonPobierz.Tag = "GlassButtonPobierz";
            this.GlassButtonPobierz.Values.Image = ((System.Drawing.Image)(resources.GetObject("GlassButtonPobierz.Values.Image")));
            this.GlassButtonPobierz.Values.Text = "GlassButtonPobierz";
            this.GlassButtonPobierz.Click += new System.EventHandler(this.Pobierz_Click);
            // 
            // kryptonPanel2
            // 
            this.kryptonPanel2.Controls.Add(this.kryptonGroup1);
            this.kryptonPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel2.Location = new System.Drawing.Point(0, 63);
            this.kryptonPanel2.Name = "kryptonPanel2";
            this.kryptonPanel2.Padding = new System.Windows.Forms.Padding(3);
            this.kryptonPanel2.Size = new System.Drawing.Size(584, 288);
            this.kryptonPanel2.TabIndex = 10;
            // 
            // kryptonGroup1
            // 
            this.kryptonGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonGroup1.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.HeaderSecondary;
            this.kryptonGroup1.Location = new System.Drawing.Point(3, 3);
            this.kryptonGroup1.Name = "kryptonGroup1";
            // 
            // kryptonGroup1.Panel
            // 
            this.kryptonGroup1.Panel.Controls.Add(this.webBrowserChanges);
            this.kryptonGroup1.Size = new System.Drawing.Size(578, 282);
            this.kryptonGroup1.TabIndex = 8;
            // 
            // kryptonPanel3
            // 
            this.kryptonPanel3.AutoSize = true;
            this.kryptonPanel3.Controls.Add(this.cBPowiadamiajNastepnymRazem);
            this.kryptonPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kryptonPanel3.Location = new System.Drawing.Point(0, 351);
            this.kryptonPanel3.Name = "kryptonPanel3";
            this.kryptonPanel3.Size = new System.Drawing.Size(584, 20);
            this.kryptonPanel3.TabIndex = 11;
            // 
            // cBPowiadamiajNastepnymRazem
            // 
            this.cBPowiadamiajNastepnymRazem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cBPowiadamiajNastepnymRazem.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.cBPowiadamiajNastepnymRazem.Location = new System.Drawing.Point(0, 0);
            this.cBPowiadamiajNastepnymRazem.Name = "cBPowiadamiajNastepnymRazem";
            this.cBPowiadamiajNastepnymRazem.Size = new System.Drawing.Size(584, 20);
            this.cBPowiadamiajNastepnymRazem.TabIndex = 0;
            this.cBPowiadamiajNastepnymRazem.Tag = "cBPowiadamiajNastepnymRazem";
            this.cBPowiadamiajNastepnymRazem.Text = "cBPowiadamiajNastepnymRazem";
            this.cBPowiadamiajNastepnymRazem.Values.Text = "cBPowiadamiajNastepnymRazem";
            // 
            // FrmUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 371);
            this.Controls.Add(this.kryptonPanel2);
            this.Controls.Add(this.kryptonPanel3);
            this.Controls.Add(this.kryptonPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.DockActive;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUpdate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmUpdate";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmUpdate_FormClosed);
            this.Load += new System.EventHandler(this.FrmUpdate_Load);
            this.Shown += new System.EventHandler(this.FrmUpdate_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this.kryptonPanel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).EndInit();
            this.kryptonPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1.Panel)).EndInit();
            this.kryptonGroup1.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1)).EndInit();
            this.kryptonGroup1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).EndInit();
            this.kryptonPanel3.ResumeLayout(false);
            this.kryptonPanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.WebBrowser webBrowserChanges;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lWersja;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lNajnowszaWersja;
        private ComponentFactory.Krypton.Toolkit.KryptonButton GlassButtonPobierz;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lNajnowszaWersjaText;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lWersjaText;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel2;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup kryptonGroup1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel3;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cBPowiadamiajNastepnymRazem;
    }
}
