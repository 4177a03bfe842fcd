namespace Diagnostic_downloader
{
    partial class Date_form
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Date_form));
            this.btnSetDateTime = new System.Windows.Forms.Button();
            this.labelDateMinutes = new System.Windows.Forms.Label();
            this.labelDateHours = new System.Windows.Forms.Label();
            this.numericUpDownDateMinutes = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownDateHours = new System.Windows.Forms.NumericUpDown();
            this.label_name = new System.Windows.Forms.Label();
            this.panel_text = new System.Windows.Forms.Panel();
            this.timerGetCurrentDateTime = new System.Windows.Forms.Timer(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.monthCalendar = new System.Windows.Forms.MonthCalendar();
            this.labelDate = new System.Windows.Forms.Label();
            this.labelCurrentDate = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDateMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDateHours)).BeginInit();
            this.panel_text.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSetDateTime
            // 
            this.btnSetDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSetDateTime.Location = new System.Drawing.Point(245, 187);
            this.btnSetDateTime.Name = "btnSetDateTime";
            this.btnSetDateTime.Size = new System.Drawing.Size(100, 30);
            this.btnSetDateTime.TabIndex = 0;
            this.btnSetDateTime.Text = "nastavit";
            this.btnSetDateTime.UseVisualStyleBackColor = true;
            this.btnSetDateTime.Click += new System.EventHandler(this.buttonSetDateTime_Click);
            // 
            // labelDateMinutes
            // 
            this.labelDateMinutes.AutoSize = true;
            this.labelDateMinutes.BackColor = System.Drawing.SystemColors.Control;
            this.labelDateMinutes.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelDateMinutes.ForeColor = System.Drawing.Color.Black;
            this.labelDateMinutes.Location = new System.Drawing.Point(263, 90);
            this.labelDateMinutes.Name = "labelDateMinutes";
            this.labelDateMinutes.Size = new System.Drawing.Size(49, 17);
            this.labelDateMinutes.TabIndex = 118;
            this.labelDateMinutes.Text = "minuty";
            // 
            // labelDateHours
            // 
            this.labelDateHours.AutoSize = true;
            this.labelDateHours.BackColor = System.Drawing.SystemColors.Control;
            this.labelDateHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelDateHours.ForeColor = System.Drawing.Color.Black;
            this.labelDateHours.Location = new System.Drawing.Point(171, 90);
            this.labelDateHours.Name = "labelDateHours";
            this.labelDateHours.Size = new System.Drawing.Size(50, 17);
            this.labelDateHours.TabIndex = 117;
            this.labelDateHours.Text = "hodiny";
            // 
            // numericUpDownDateMinutes
            // 
            this.numericUpDownDateMinutes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.numericUpDownDateMinutes.Location = new System.Drawing.Point(266, 120);
            this.numericUpDownDateMinutes.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.numericUpDownDateMinutes.Name = "numericUpDownDateMinutes";
            this.numericUpDownDateMinutes.Size = new System.Drawing.Size(67, 22);
            this.numericUpDownDateMinutes.TabIndex = 116;
            // 
            // numericUpDownDateHours
            // 
            this.numericUpDownDateHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.numericUpDownDateHours.Location = new System.Drawing.Point(174, 120);
            this.numericUpDownDateHours.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.numericUpDownDateHours.Name = "numericUpDownDateHours";
            this.numericUpDownDateHours.Size = new System.Drawing.Size(67, 22);
            this.numericUpDownDateHours.TabIndex = 115;
            // 
            // label_name
            // 
            this.label_name.AutoSize = true;
            this.label_name.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label_name.Location = new System.Drawing.Point(10, 10);
            this.label_name.Name = "label_name";
            this.label_name.Size = new System.Drawing.Size(185, 20);
            this.label_name.TabIndex = 0;
            this.label_name.Text = "nastavení data a času";
            // 
            // panel_text
            // 
            this.panel_text.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(77)))), ((int)(((byte)(147)))));
            this.panel_text.Controls.Add(this.label_name);
            this.panel_text.ForeColor = System.Drawing.Color.White;
            this.panel_text.Location = new System.Drawing.Point(-1, 0);
            this.panel_text.Name = "panel_text";
            this.panel_text.Size = new System.Drawing.Size(357, 38);
            this.panel_text.TabIndex = 119;
            // 
            // timerGetCurrentDateTime
            // 
            this.timerGetCurrentDateTime.Interval = 20000;
            this.timerGetCurrentDateTime.Tick += new System.EventHandler(this.timerGetCurrentDateTime_Tick);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnCancel.Location = new System.Drawing.Point(245, 223);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 128;
            this.btnCancel.Text = "storno";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // monthCalendar
            // 
            this.monthCalendar.Location = new System.Drawing.Point(12, 91);
            this.monthCalendar.MaxSelectionCount = 1;
            this.monthCalendar.Name = "monthCalendar";
            this.monthCalendar.TabIndex = 129;
            // 
            // labelDate
            // 
            this.labelDate.AutoSize = true;
            this.labelDate.BackColor = System.Drawing.SystemColors.Control;
            this.labelDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelDate.ForeColor = System.Drawing.Color.Black;
            this.labelDate.Location = new System.Drawing.Point(12, 47);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(132, 17);
            this.labelDate.TabIndex = 130;
            this.labelDate.Text = "datum v jednotce";
            // 
            // labelCurrentDate
            // 
            this.labelCurrentDate.AutoSize = true;
            this.labelCurrentDate.BackColor = System.Drawing.SystemColors.Control;
            this.labelCurrentDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelCurrentDate.ForeColor = System.Drawing.Color.Black;
            this.labelCurrentDate.Location = new System.Drawing.Point(12, 65);
            this.labelCurrentDate.Name = "labelCurrentDate";
            this.labelCurrentDate.Size = new System.Drawing.Size(116, 17);
            this.labelCurrentDate.TabIndex = 131;
            this.labelCurrentDate.Text = "datum v jednotce";
            // 
            // Date_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(357, 264);
            this.Controls.Add(this.labelCurrentDate);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.monthCalendar);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.panel_text);
            this.Controls.Add(this.labelDateMinutes);
            this.Controls.Add(this.labelDateHours);
            this.Controls.Add(this.numericUpDownDateMinutes);
            this.Controls.Add(this.numericUpDownDateHours);
            this.Controls.Add(this.btnSetDateTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Date_form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Stahovač diagnostických dat VZ";
            this.Load += new System.EventHandler(this.Date_form_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Date_form_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Date_form_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDateMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDateHours)).EndInit();
            this.panel_text.ResumeLayout(false);
            this.panel_text.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnSetDateTime;
        public System.Windows.Forms.Label labelDateMinutes;
        public System.Windows.Forms.Label labelDateHours;
        private System.Windows.Forms.NumericUpDown numericUpDownDateMinutes;
        private System.Windows.Forms.NumericUpDown numericUpDownDateHours;
        private System.Windows.Forms.Label label_name;
        private System.Windows.Forms.Panel panel_text;
        private System.Windows.Forms.Timer timerGetCurrentDateTime;
        public System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.MonthCalendar monthCalendar;
        public System.Windows.Forms.Label labelDate;
        public System.Windows.Forms.Label labelCurrentDate;
    }
}
