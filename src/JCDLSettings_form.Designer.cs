namespace Diagnostic_downloader
{
    partial class JCDLSettings_form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JCDLSettings_form));
            this.panel_text = new System.Windows.Forms.Panel();
            this.label_name = new System.Windows.Forms.Label();
            this.labelSettings = new System.Windows.Forms.Label();
            this.textBoxIPJCDL = new System.Windows.Forms.TextBox();
            this.labelIP = new System.Windows.Forms.Label();
            this.textBoxPortJCDL = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.textBoxUserJCDL = new System.Windows.Forms.TextBox();
            this.labelUserName = new System.Windows.Forms.Label();
            this.textBoxKeyPathJCDL = new System.Windows.Forms.TextBox();
            this.labelKeyPath = new System.Windows.Forms.Label();
            this.btnCancelSettingsJCDL = new System.Windows.Forms.Button();
            this.btnSetSettingsJCDL = new System.Windows.Forms.Button();
            this.btnSetDefSettingsJCDL = new System.Windows.Forms.Button();
            this.btnKeyPath = new System.Windows.Forms.Button();
            this.openFileDKeyPath = new System.Windows.Forms.OpenFileDialog();
            this.panel_text.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_text
            // 
            this.panel_text.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(77)))), ((int)(((byte)(147)))));
            this.panel_text.Controls.Add(this.label_name);
            this.panel_text.ForeColor = System.Drawing.Color.White;
            this.panel_text.Location = new System.Drawing.Point(0, 0);
            this.panel_text.Name = "panel_text";
            this.panel_text.Size = new System.Drawing.Size(357, 38);
            this.panel_text.TabIndex = 117;
            // 
            // label_name
            // 
            this.label_name.AutoSize = true;
            this.label_name.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label_name.Location = new System.Drawing.Point(10, 10);
            this.label_name.Name = "label_name";
            this.label_name.Size = new System.Drawing.Size(86, 20);
            this.label_name.TabIndex = 0;
            this.label_name.Text = "nastavení";
            // 
            // labelSettings
            // 
            this.labelSettings.AutoSize = true;
            this.labelSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSettings.Location = new System.Drawing.Point(7, 50);
            this.labelSettings.Name = "labelSettings";
            this.labelSettings.Size = new System.Drawing.Size(80, 17);
            this.labelSettings.TabIndex = 120;
            this.labelSettings.Text = "Nastavení";
            // 
            // textBoxIPJCDL
            // 
            this.textBoxIPJCDL.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxIPJCDL.Location = new System.Drawing.Point(75, 81);
            this.textBoxIPJCDL.Name = "textBoxIPJCDL";
            this.textBoxIPJCDL.Size = new System.Drawing.Size(240, 23);
            this.textBoxIPJCDL.TabIndex = 118;
            this.textBoxIPJCDL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxIPJCDL_KeyDown);
            this.textBoxIPJCDL.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxIPJCDL_KeyUp);
            // 
            // labelIP
            // 
            this.labelIP.AutoSize = true;
            this.labelIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelIP.Location = new System.Drawing.Point(7, 84);
            this.labelIP.Name = "labelIP";
            this.labelIP.Size = new System.Drawing.Size(20, 17);
            this.labelIP.TabIndex = 119;
            this.labelIP.Text = "iP";
            // 
            // textBoxPortJCDL
            // 
            this.textBoxPortJCDL.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxPortJCDL.Location = new System.Drawing.Point(75, 110);
            this.textBoxPortJCDL.Name = "textBoxPortJCDL";
            this.textBoxPortJCDL.Size = new System.Drawing.Size(240, 23);
            this.textBoxPortJCDL.TabIndex = 121;
            this.textBoxPortJCDL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPortJCDL_KeyDown);
            this.textBoxPortJCDL.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxPortJCDL_KeyUp);
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelPort.Location = new System.Drawing.Point(7, 113);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(33, 17);
            this.labelPort.TabIndex = 122;
            this.labelPort.Text = "port";
            // 
            // textBoxUserJCDL
            // 
            this.textBoxUserJCDL.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxUserJCDL.Location = new System.Drawing.Point(75, 139);
            this.textBoxUserJCDL.Name = "textBoxUserJCDL";
            this.textBoxUserJCDL.Size = new System.Drawing.Size(240, 23);
            this.textBoxUserJCDL.TabIndex = 123;
            this.textBoxUserJCDL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxUserJCDL_KeyDown);
            this.textBoxUserJCDL.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxUserJCDL_KeyUp);
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelUserName.Location = new System.Drawing.Point(7, 142);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(56, 17);
            this.labelUserName.TabIndex = 124;
            this.labelUserName.Text = "uživatel";
            // 
            // textBoxKeyPathJCDL
            // 
            this.textBoxKeyPathJCDL.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxKeyPathJCDL.Location = new System.Drawing.Point(75, 168);
            this.textBoxKeyPathJCDL.Name = "textBoxKeyPathJCDL";
            this.textBoxKeyPathJCDL.Size = new System.Drawing.Size(202, 23);
            this.textBoxKeyPathJCDL.TabIndex = 126;
            this.textBoxKeyPathJCDL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxKeyPathJCDL_KeyDown);
            this.textBoxKeyPathJCDL.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxKeyPathJCDL_KeyUp);
            // 
            // labelKeyPath
            // 
            this.labelKeyPath.AutoSize = true;
            this.labelKeyPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelKeyPath.Location = new System.Drawing.Point(7, 171);
            this.labelKeyPath.Name = "labelKeyPath";
            this.labelKeyPath.Size = new System.Drawing.Size(28, 17);
            this.labelKeyPath.TabIndex = 125;
            this.labelKeyPath.Text = "klíč";
            // 
            // btnCancelSettingsJCDL
            // 
            this.btnCancelSettingsJCDL.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancelSettingsJCDL.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnCancelSettingsJCDL.Location = new System.Drawing.Point(245, 212);
            this.btnCancelSettingsJCDL.Name = "btnCancelSettingsJCDL";
            this.btnCancelSettingsJCDL.Size = new System.Drawing.Size(100, 30);
            this.btnCancelSettingsJCDL.TabIndex = 127;
            this.btnCancelSettingsJCDL.Text = "zavřít";
            this.btnCancelSettingsJCDL.UseVisualStyleBackColor = true;
            this.btnCancelSettingsJCDL.Click += new System.EventHandler(this.btnCancelSettingsJCDL_Click);
            this.btnCancelSettingsJCDL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnCancelSettingsJCDL_KeyDown);
            this.btnCancelSettingsJCDL.KeyUp += new System.Windows.Forms.KeyEventHandler(this.btnCancelSettingsJCDL_KeyUp);
            // 
            // btnSetSettingsJCDL
            // 
            this.btnSetSettingsJCDL.BackColor = System.Drawing.SystemColors.Control;
            this.btnSetSettingsJCDL.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSetSettingsJCDL.Location = new System.Drawing.Point(130, 212);
            this.btnSetSettingsJCDL.Name = "btnSetSettingsJCDL";
            this.btnSetSettingsJCDL.Size = new System.Drawing.Size(100, 30);
            this.btnSetSettingsJCDL.TabIndex = 128;
            this.btnSetSettingsJCDL.Text = "nastavit";
            this.btnSetSettingsJCDL.UseVisualStyleBackColor = true;
            this.btnSetSettingsJCDL.Click += new System.EventHandler(this.SetNewSettings);
            this.btnSetSettingsJCDL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSetSettingsJCDL_KeyDown);
            this.btnSetSettingsJCDL.KeyUp += new System.Windows.Forms.KeyEventHandler(this.btnSetSettingsJCDL_KeyUp);
            // 
            // btnSetDefSettingsJCDL
            // 
            this.btnSetDefSettingsJCDL.BackColor = System.Drawing.SystemColors.Control;
            this.btnSetDefSettingsJCDL.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSetDefSettingsJCDL.Location = new System.Drawing.Point(12, 212);
            this.btnSetDefSettingsJCDL.Name = "btnSetDefSettingsJCDL";
            this.btnSetDefSettingsJCDL.Size = new System.Drawing.Size(100, 30);
            this.btnSetDefSettingsJCDL.TabIndex = 129;
            this.btnSetDefSettingsJCDL.Text = "původní";
            this.btnSetDefSettingsJCDL.UseVisualStyleBackColor = true;
            this.btnSetDefSettingsJCDL.Click += new System.EventHandler(this.SetDefaultSettings);
            this.btnSetDefSettingsJCDL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSetDefSettingsJCDL_KeyDown);
            this.btnSetDefSettingsJCDL.KeyUp += new System.Windows.Forms.KeyEventHandler(this.btnSetDefSettingsJCDL_KeyUp);
            // 
            // btnKeyPath
            // 
            this.btnKeyPath.BackColor = System.Drawing.SystemColors.Control;
            this.btnKeyPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnKeyPath.Location = new System.Drawing.Point(282, 168);
            this.btnKeyPath.Name = "btnKeyPath";
            this.btnKeyPath.Size = new System.Drawing.Size(33, 23);
            this.btnKeyPath.TabIndex = 130;
            this.btnKeyPath.Text = "...";
            this.btnKeyPath.UseVisualStyleBackColor = true;
            this.btnKeyPath.Click += new System.EventHandler(this.btnKeyPath_Click);
            this.btnKeyPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnKeyPath_KeyDown);
            this.btnKeyPath.KeyUp += new System.Windows.Forms.KeyEventHandler(this.btnKeyPath_KeyUp);
            // 
            // JCDLSettings_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(357, 256);
            this.Controls.Add(this.btnKeyPath);
            this.Controls.Add(this.btnSetDefSettingsJCDL);
            this.Controls.Add(this.btnSetSettingsJCDL);
            this.Controls.Add(this.btnCancelSettingsJCDL);
            this.Controls.Add(this.textBoxKeyPathJCDL);
            this.Controls.Add(this.labelKeyPath);
            this.Controls.Add(this.textBoxUserJCDL);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.textBoxPortJCDL);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.labelSettings);
            this.Controls.Add(this.textBoxIPJCDL);
            this.Controls.Add(this.labelIP);
            this.Controls.Add(this.panel_text);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JCDLSettings_form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Stahovač diagnostických dat VZ";
            this.Load += new System.EventHandler(this.JCDLSettings_form_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.JCDLSettings_form_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.JCDLSettings_form_KeyUp);
            this.panel_text.ResumeLayout(false);
            this.panel_text.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel_text;
        private System.Windows.Forms.Label label_name;
        private System.Windows.Forms.Label labelSettings;
        public System.Windows.Forms.TextBox textBoxIPJCDL;
        private System.Windows.Forms.Label labelIP;
        public System.Windows.Forms.TextBox textBoxPortJCDL;
        private System.Windows.Forms.Label labelPort;
        public System.Windows.Forms.TextBox textBoxUserJCDL;
        private System.Windows.Forms.Label labelUserName;
        public System.Windows.Forms.TextBox textBoxKeyPathJCDL;
        private System.Windows.Forms.Label labelKeyPath;
        public System.Windows.Forms.Button btnCancelSettingsJCDL;
        public System.Windows.Forms.Button btnSetSettingsJCDL;
        public System.Windows.Forms.Button btnSetDefSettingsJCDL;
        public System.Windows.Forms.Button btnKeyPath;
        private System.Windows.Forms.OpenFileDialog openFileDKeyPath;
    }
}
