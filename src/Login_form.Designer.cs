namespace Diagnostic_downloader
{
    partial class Login_form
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login_form));
            this.panel_text = new System.Windows.Forms.Panel();
            this.label_name = new System.Windows.Forms.Label();
            this.labelLicenceFile = new System.Windows.Forms.Label();
            this.textBoxLicencePath = new System.Windows.Forms.TextBox();
            this.btnSelectLicence = new System.Windows.Forms.Button();
            this.labelLicenceState = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.maskedTextBoxPassword = new System.Windows.Forms.MaskedTextBox();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.openFileDialogLicence = new System.Windows.Forms.OpenFileDialog();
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
            this.panel_text.TabIndex = 0;
            // 
            // label_name
            // 
            this.label_name.AutoSize = true;
            this.label_name.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label_name.Location = new System.Drawing.Point(10, 10);
            this.label_name.Name = "label_name";
            this.label_name.Size = new System.Drawing.Size(97, 20);
            this.label_name.TabIndex = 0;
            this.label_name.Text = "přihlášení";
            // 
            // labelLicenceFile
            // 
            this.labelLicenceFile.AutoSize = true;
            this.labelLicenceFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelLicenceFile.Location = new System.Drawing.Point(12, 50);
            this.labelLicenceFile.Name = "labelLicenceFile";
            this.labelLicenceFile.Size = new System.Drawing.Size(107, 17);
            this.labelLicenceFile.TabIndex = 1;
            this.labelLicenceFile.Text = "licenční soubor";
            // 
            // textBoxLicencePath
            // 
            this.textBoxLicencePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxLicencePath.Location = new System.Drawing.Point(12, 73);
            this.textBoxLicencePath.Name = "textBoxLicencePath";
            this.textBoxLicencePath.ReadOnly = true;
            this.textBoxLicencePath.Size = new System.Drawing.Size(227, 23);
            this.textBoxLicencePath.TabIndex = 2;
            this.textBoxLicencePath.TabStop = false;
            // 
            // btnSelectLicence
            // 
            this.btnSelectLicence.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectLicence.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSelectLicence.Location = new System.Drawing.Point(245, 70);
            this.btnSelectLicence.Name = "btnSelectLicence";
            this.btnSelectLicence.Size = new System.Drawing.Size(100, 30);
            this.btnSelectLicence.TabIndex = 3;
            this.btnSelectLicence.Text = "vybrat";
            this.btnSelectLicence.UseVisualStyleBackColor = true;
            this.btnSelectLicence.Click += new System.EventHandler(this.btnSelectLicence_Click);
            // 
            // labelLicenceState
            // 
            this.labelLicenceState.AutoSize = true;
            this.labelLicenceState.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelLicenceState.Location = new System.Drawing.Point(12, 103);
            this.labelLicenceState.Name = "labelLicenceState";
            this.labelLicenceState.Size = new System.Drawing.Size(113, 17);
            this.labelLicenceState.TabIndex = 4;
            this.labelLicenceState.Text = "licence nevybrána";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelPassword.Location = new System.Drawing.Point(12, 135);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(45, 17);
            this.labelPassword.TabIndex = 5;
            this.labelPassword.Text = "heslo";
            // 
            // maskedTextBoxPassword
            // 
            this.maskedTextBoxPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.maskedTextBoxPassword.Location = new System.Drawing.Point(12, 157);
            this.maskedTextBoxPassword.Name = "maskedTextBoxPassword";
            this.maskedTextBoxPassword.PasswordChar = '*';
            this.maskedTextBoxPassword.Size = new System.Drawing.Size(227, 23);
            this.maskedTextBoxPassword.TabIndex = 6;
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = System.Drawing.SystemColors.Control;
            this.btnLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnLogin.Location = new System.Drawing.Point(130, 200);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(100, 30);
            this.btnLogin.TabIndex = 7;
            this.btnLogin.Text = "přihlásit";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnCancel.Location = new System.Drawing.Point(245, 200);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "storno";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // openFileDialogLicence
            // 
            this.openFileDialogLicence.Filter = "*.azdlic|*.azdlic";
            // 
            // Login_form
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(357, 242);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.maskedTextBoxPassword);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.labelLicenceState);
            this.Controls.Add(this.btnSelectLicence);
            this.Controls.Add(this.textBoxLicencePath);
            this.Controls.Add(this.labelLicenceFile);
            this.Controls.Add(this.panel_text);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Login_form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Stahovač diagnostických dat VZ";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Login_form_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Login_form_KeyUp);
            this.panel_text.ResumeLayout(false);
            this.panel_text.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel_text;
        private System.Windows.Forms.Label label_name;
        private System.Windows.Forms.Label labelLicenceFile;
        private System.Windows.Forms.TextBox textBoxLicencePath;
        private System.Windows.Forms.Button btnSelectLicence;
        private System.Windows.Forms.Label labelLicenceState;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxPassword;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.OpenFileDialog openFileDialogLicence;
    }
}
