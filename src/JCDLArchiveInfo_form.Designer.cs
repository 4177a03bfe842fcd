namespace MatrixInfoNS
{
    partial class JCDLArchiveInfo_form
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JCDLArchiveInfo_form));
            this.panel_text = new System.Windows.Forms.Panel();
            this.label_name = new System.Windows.Forms.Label();
            this.groupBoxDevice = new System.Windows.Forms.GroupBox();
            this.textBoxDevId = new System.Windows.Forms.TextBox();
            this.labelDevId = new System.Windows.Forms.Label();
            this.comboBoxDevName = new System.Windows.Forms.ComboBox();
            this.labelDevName = new System.Windows.Forms.Label();
            this.textBoxDevSwVersion = new System.Windows.Forms.TextBox();
            this.labelDevSwVersion = new System.Windows.Forms.Label();
            this.textBoxDevCfg = new System.Windows.Forms.TextBox();
            this.labelDevCfg = new System.Windows.Forms.Label();
            this.textBoxDevCfgVersion = new System.Windows.Forms.TextBox();
            this.labelDevCfgVersion = new System.Windows.Forms.Label();
            this.checkBoxDecoder = new System.Windows.Forms.CheckBox();
            this.labelDecoder = new System.Windows.Forms.Label();
            this.textBoxDevUnitId = new System.Windows.Forms.TextBox();
            this.labelDevUnitId = new System.Windows.Forms.Label();
            this.textBoxDgaArchivePrefix = new System.Windows.Forms.TextBox();
            this.labelDgaArchivePrefix = new System.Windows.Forms.Label();
            this.groupBoxSpecific = new System.Windows.Forms.GroupBox();
            this.labelHidden = new System.Windows.Forms.Label();
            this.labelKey = new System.Windows.Forms.Label();
            this.labelValue = new System.Windows.Forms.Label();
            this.checkBoxHidden1 = new System.Windows.Forms.CheckBox();
            this.textBoxKey1 = new System.Windows.Forms.TextBox();
            this.textBoxValue1 = new System.Windows.Forms.TextBox();
            this.checkBoxHidden2 = new System.Windows.Forms.CheckBox();
            this.textBoxKey2 = new System.Windows.Forms.TextBox();
            this.textBoxValue2 = new System.Windows.Forms.TextBox();
            this.checkBoxHidden3 = new System.Windows.Forms.CheckBox();
            this.textBoxKey3 = new System.Windows.Forms.TextBox();
            this.textBoxValue3 = new System.Windows.Forms.TextBox();
            this.groupBoxDiag = new System.Windows.Forms.GroupBox();
            this.textBoxDiagUnitName = new System.Windows.Forms.TextBox();
            this.labelDiagUnitName = new System.Windows.Forms.Label();
            this.comboBoxDiagUnitPosition = new System.Windows.Forms.ComboBox();
            this.labelDiagUnitPosition = new System.Windows.Forms.Label();
            this.textBoxDiagUnitVersion = new System.Windows.Forms.TextBox();
            this.labelDiagUnitVersion = new System.Windows.Forms.Label();
            this.textBoxDiagUnitID = new System.Windows.Forms.TextBox();
            this.labelDiagUnitID = new System.Windows.Forms.Label();
            this.btnDefault = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel_text.SuspendLayout();
            this.groupBoxDevice.SuspendLayout();
            this.groupBoxSpecific.SuspendLayout();
            this.groupBoxDiag.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_text
            // 
            this.panel_text.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(77)))), ((int)(((byte)(147)))));
            this.panel_text.Controls.Add(this.label_name);
            this.panel_text.ForeColor = System.Drawing.Color.White;
            this.panel_text.Location = new System.Drawing.Point(0, 0);
            this.panel_text.Name = "panel_text";
            this.panel_text.Size = new System.Drawing.Size(557, 38);
            this.panel_text.TabIndex = 0;
            // 
            // label_name
            // 
            this.label_name.AutoSize = true;
            this.label_name.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label_name.Location = new System.Drawing.Point(10, 10);
            this.label_name.Name = "label_name";
            this.label_name.Size = new System.Drawing.Size(201, 20);
            this.label_name.TabIndex = 0;
            this.label_name.Text = "identifikace jednotky";
            // 
            // groupBoxDevice
            // 
            this.groupBoxDevice.Controls.Add(this.textBoxDevId);
            this.groupBoxDevice.Controls.Add(this.labelDevId);
            this.groupBoxDevice.Controls.Add(this.comboBoxDevName);
            this.groupBoxDevice.Controls.Add(this.labelDevName);
            this.groupBoxDevice.Controls.Add(this.textBoxDevSwVersion);
            this.groupBoxDevice.Controls.Add(this.labelDevSwVersion);
            this.groupBoxDevice.Controls.Add(this.textBoxDevCfg);
            this.groupBoxDevice.Controls.Add(this.labelDevCfg);
            this.groupBoxDevice.Controls.Add(this.textBoxDevCfgVersion);
            this.groupBoxDevice.Controls.Add(this.labelDevCfgVersion);
            this.groupBoxDevice.Controls.Add(this.checkBoxDecoder);
            this.groupBoxDevice.Controls.Add(this.labelDecoder);
            this.groupBoxDevice.Controls.Add(this.textBoxDevUnitId);
            this.groupBoxDevice.Controls.Add(this.labelDevUnitId);
            this.groupBoxDevice.Controls.Add(this.textBoxDgaArchivePrefix);
            this.groupBoxDevice.Controls.Add(this.labelDgaArchivePrefix);
            this.groupBoxDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxDevice.Location = new System.Drawing.Point(12, 46);
            this.groupBoxDevice.Name = "groupBoxDevice";
            this.groupBoxDevice.Size = new System.Drawing.Size(533, 260);
            this.groupBoxDevice.TabIndex = 1;
            this.groupBoxDevice.TabStop = false;
            this.groupBoxDevice.Text = "informace o zařízení";
            // 
            // textBoxDevId
            // 
            this.textBoxDevId.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxDevId.Location = new System.Drawing.Point(200, 24);
            this.textBoxDevId.Name = "textBoxDevId";
            this.textBoxDevId.Size = new System.Drawing.Size(320, 23);
            this.textBoxDevId.TabIndex = 1;
            // 
            // labelDevId
            // 
            this.labelDevId.AutoSize = true;
            this.labelDevId.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelDevId.Location = new System.Drawing.Point(10, 27);
            this.labelDevId.Name = "labelDevId";
            this.labelDevId.Size = new System.Drawing.Size(150, 17);
            this.labelDevId.TabIndex = 0;
            this.labelDevId.Text = "identifikátor";
            // 
            // comboBoxDevName
            // 
            this.comboBoxDevName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDevName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.comboBoxDevName.FormattingEnabled = true;
            this.comboBoxDevName.Location = new System.Drawing.Point(200, 53);
            this.comboBoxDevName.Name = "comboBoxDevName";
            this.comboBoxDevName.Size = new System.Drawing.Size(320, 24);
            this.comboBoxDevName.TabIndex = 3;
            // 
            // labelDevName
            // 
            this.labelDevName.AutoSize = true;
            this.labelDevName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelDevName.Location = new System.Drawing.Point(10, 56);
            this.labelDevName.Name = "labelDevName";
            this.labelDevName.Size = new System.Drawing.Size(150, 17);
            this.labelDevName.TabIndex = 2;
            this.labelDevName.Text = "název";
            // 
            // textBoxDevSwVersion
            // 
            this.textBoxDevSwVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxDevSwVersion.Location = new System.Drawing.Point(200, 82);
            this.textBoxDevSwVersion.Name = "textBoxDevSwVersion";
            this.textBoxDevSwVersion.Size = new System.Drawing.Size(320, 23);
            this.textBoxDevSwVersion.TabIndex = 5;
            // 
            // labelDevSwVersion
            // 
            this.labelDevSwVersion.AutoSize = true;
            this.labelDevSwVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelDevSwVersion.Location = new System.Drawing.Point(10, 85);
            this.labelDevSwVersion.Name = "labelDevSwVersion";
            this.labelDevSwVersion.Size = new System.Drawing.Size(150, 17);
            this.labelDevSwVersion.TabIndex = 4;
            this.labelDevSwVersion.Text = "verze SW";
            // 
            // textBoxDevCfg
            // 
            this.textBoxDevCfg.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxDevCfg.Location = new System.Drawing.Point(200, 111);
            this.textBoxDevCfg.Name = "textBoxDevCfg";
            this.textBoxDevCfg.Size = new System.Drawing.Size(320, 23);
            this.textBoxDevCfg.TabIndex = 7;
            // 
            // labelDevCfg
            // 
            this.labelDevCfg.AutoSize = true;
            this.labelDevCfg.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelDevCfg.Location = new System.Drawing.Point(10, 114);
            this.labelDevCfg.Name = "labelDevCfg";
            this.labelDevCfg.Size = new System.Drawing.Size(150, 17);
            this.labelDevCfg.TabIndex = 6;
            this.labelDevCfg.Text = "konfigurace";
            // 
            // textBoxDevCfgVersion
            // 
            this.textBoxDevCfgVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxDevCfgVersion.Location = new System.Drawing.Point(200, 140);
            this.textBoxDevCfgVersion.Name = "textBoxDevCfgVersion";
            this.textBoxDevCfgVersion.Size = new System.Drawing.Size(320, 23);
            this.textBoxDevCfgVersion.TabIndex = 9;
            // 
            // labelDevCfgVersion
            // 
            this.labelDevCfgVersion.AutoSize = true;
            this.labelDevCfgVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelDevCfgVersion.Location = new System.Drawing.Point(10, 143);
            this.labelDevCfgVersion.Name = "labelDevCfgVersion";
            this.labelDevCfgVersion.Size = new System.Drawing.Size(150, 17);
            this.labelDevCfgVersion.TabIndex = 8;
            this.labelDevCfgVersion.Text = "verze konfigurace";
            // 
            // checkBoxDecoder
            // 
            this.checkBoxDecoder.AutoSize = true;
            this.checkBoxDecoder.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxDecoder.Location = new System.Drawing.Point(200, 174);
            this.checkBoxDecoder.Name = "checkBoxDecoder";
            this.checkBoxDecoder.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDecoder.TabIndex = 11;
            this.checkBoxDecoder.UseVisualStyleBackColor = true;
            // 
            // labelDecoder
            // 
            this.labelDecoder.AutoSize = true;
            this.labelDecoder.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelDecoder.Location = new System.Drawing.Point(10, 172);
            this.labelDecoder.Name = "labelDecoder";
            this.labelDecoder.Size = new System.Drawing.Size(150, 17);
            this.labelDecoder.TabIndex = 10;
            this.labelDecoder.Text = "dekodér v archivu";
            // 
            // textBoxDevUnitId
            // 
            this.textBoxDevUnitId.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxDevUnitId.Location = new System.Drawing.Point(200, 198);
            this.textBoxDevUnitId.Name = "textBoxDevUnitId";
            this.textBoxDevUnitId.Size = new System.Drawing.Size(320, 23);
            this.textBoxDevUnitId.TabIndex = 13;
            // 
            // labelDevUnitId
            // 
            this.labelDevUnitId.AutoSize = true;
            this.labelDevUnitId.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelDevUnitId.Location = new System.Drawing.Point(10, 201);
            this.labelDevUnitId.Name = "labelDevUnitId";
            this.labelDevUnitId.Size = new System.Drawing.Size(150, 17);
            this.labelDevUnitId.TabIndex = 12;
            this.labelDevUnitId.Text = "produktové číslo";
            // 
            // textBoxDgaArchivePrefix
            // 
            this.textBoxDgaArchivePrefix.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxDgaArchivePrefix.Location = new System.Drawing.Point(200, 227);
            this.textBoxDgaArchivePrefix.Name = "textBoxDgaArchivePrefix";
            this.textBoxDgaArchivePrefix.Size = new System.Drawing.Size(320, 23);
            this.textBoxDgaArchivePrefix.TabIndex = 15;
            // 
            // labelDgaArchivePrefix
            // 
            this.labelDgaArchivePrefix.AutoSize = true;
            this.labelDgaArchivePrefix.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelDgaArchivePrefix.Location = new System.Drawing.Point(10, 230);
            this.labelDgaArchivePrefix.Name = "labelDgaArchivePrefix";
            this.labelDgaArchivePrefix.Size = new System.Drawing.Size(150, 17);
            this.labelDgaArchivePrefix.TabIndex = 14;
            this.labelDgaArchivePrefix.Text = "prefix archivu";
            // 
            // groupBoxSpecific
            // 
            this.groupBoxSpecific.Controls.Add(this.labelHidden);
            this.groupBoxSpecific.Controls.Add(this.labelKey);
            this.groupBoxSpecific.Controls.Add(this.labelValue);
            this.groupBoxSpecific.Controls.Add(this.checkBoxHidden1);
            this.groupBoxSpecific.Controls.Add(this.textBoxKey1);
            this.groupBoxSpecific.Controls.Add(this.textBoxValue1);
            this.groupBoxSpecific.Controls.Add(this.checkBoxHidden2);
            this.groupBoxSpecific.Controls.Add(this.textBoxKey2);
            this.groupBoxSpecific.Controls.Add(this.textBoxValue2);
            this.groupBoxSpecific.Controls.Add(this.checkBoxHidden3);
            this.groupBoxSpecific.Controls.Add(this.textBoxKey3);
            this.groupBoxSpecific.Controls.Add(this.textBoxValue3);
            this.groupBoxSpecific.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxSpecific.Location = new System.Drawing.Point(12, 312);
            this.groupBoxSpecific.Name = "groupBoxSpecific";
            this.groupBoxSpecific.Size = new System.Drawing.Size(533, 135);
            this.groupBoxSpecific.TabIndex = 2;
            this.groupBoxSpecific.TabStop = false;
            this.groupBoxSpecific.Text = "specifické informace";
            // 
            // labelHidden
            // 
            this.labelHidden.AutoSize = true;
            this.labelHidden.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelHidden.Location = new System.Drawing.Point(10, 22);
            this.labelHidden.Name = "labelHidden";
            this.labelHidden.Size = new System.Drawing.Size(50, 17);
            this.labelHidden.TabIndex = 0;
            this.labelHidden.Text = "skryté";
            // 
            // labelKey
            // 
            this.labelKey.AutoSize = true;
            this.labelKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelKey.Location = new System.Drawing.Point(80, 22);
            this.labelKey.Name = "labelKey";
            this.labelKey.Size = new System.Drawing.Size(30, 17);
            this.labelKey.TabIndex = 1;
            this.labelKey.Text = "klíč";
            // 
            // labelValue
            // 
            this.labelValue.AutoSize = true;
            this.labelValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelValue.Location = new System.Drawing.Point(300, 22);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(57, 17);
            this.labelValue.TabIndex = 2;
            this.labelValue.Text = "hodnota";
            // 
            // checkBoxHidden1
            // 
            this.checkBoxHidden1.AutoSize = true;
            this.checkBoxHidden1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxHidden1.Location = new System.Drawing.Point(30, 49);
            this.checkBoxHidden1.Name = "checkBoxHidden1";
            this.checkBoxHidden1.Size = new System.Drawing.Size(15, 14);
            this.checkBoxHidden1.TabIndex = 3;
            this.checkBoxHidden1.UseVisualStyleBackColor = true;
            // 
            // textBoxKey1
            // 
            this.textBoxKey1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxKey1.Location = new System.Drawing.Point(80, 44);
            this.textBoxKey1.Name = "textBoxKey1";
            this.textBoxKey1.Size = new System.Drawing.Size(210, 23);
            this.textBoxKey1.TabIndex = 4;
            // 
            // textBoxValue1
            // 
            this.textBoxValue1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxValue1.Location = new System.Drawing.Point(300, 44);
            this.textBoxValue1.Name = "textBoxValue1";
            this.textBoxValue1.Size = new System.Drawing.Size(220, 23);
            this.textBoxValue1.TabIndex = 5;
            // 
            // checkBoxHidden2
            // 
            this.checkBoxHidden2.AutoSize = true;
            this.checkBoxHidden2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxHidden2.Location = new System.Drawing.Point(30, 78);
            this.checkBoxHidden2.Name = "checkBoxHidden2";
            this.checkBoxHidden2.Size = new System.Drawing.Size(15, 14);
            this.checkBoxHidden2.TabIndex = 6;
            this.checkBoxHidden2.UseVisualStyleBackColor = true;
            // 
            // textBoxKey2
            // 
            this.textBoxKey2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxKey2.Location = new System.Drawing.Point(80, 73);
            this.textBoxKey2.Name = "textBoxKey2";
            this.textBoxKey2.Size = new System.Drawing.Size(210, 23);
            this.textBoxKey2.TabIndex = 7;
            // 
            // textBoxValue2
            // 
            this.textBoxValue2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxValue2.Location = new System.Drawing.Point(300, 73);
            this.textBoxValue2.Name = "textBoxValue2";
            this.textBoxValue2.Size = new System.Drawing.Size(220, 23);
            this.textBoxValue2.TabIndex = 8;
            // 
            // checkBoxHidden3
            // 
            this.checkBoxHidden3.AutoSize = true;
            this.checkBoxHidden3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxHidden3.Location = new System.Drawing.Point(30, 107);
            this.checkBoxHidden3.Name = "checkBoxHidden3";
            this.checkBoxHidden3.Size = new System.Drawing.Size(15, 14);
            this.checkBoxHidden3.TabIndex = 9;
            this.checkBoxHidden3.UseVisualStyleBackColor = true;
            // 
            // textBoxKey3
            // 
            this.textBoxKey3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxKey3.Location = new System.Drawing.Point(80, 102);
            this.textBoxKey3.Name = "textBoxKey3";
            this.textBoxKey3.Size = new System.Drawing.Size(210, 23);
            this.textBoxKey3.TabIndex = 10;
            // 
            // textBoxValue3
            // 
            this.textBoxValue3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxValue3.Location = new System.Drawing.Point(300, 102);
            this.textBoxValue3.Name = "textBoxValue3";
            this.textBoxValue3.Size = new System.Drawing.Size(220, 23);
            this.textBoxValue3.TabIndex = 11;
            // 
            // groupBoxDiag
            // 
            this.groupBoxDiag.Controls.Add(this.textBoxDiagUnitName);
            this.groupBoxDiag.Controls.Add(this.labelDiagUnitName);
            this.groupBoxDiag.Controls.Add(this.comboBoxDiagUnitPosition);
            this.groupBoxDiag.Controls.Add(this.labelDiagUnitPosition);
            this.groupBoxDiag.Controls.Add(this.textBoxDiagUnitVersion);
            this.groupBoxDiag.Controls.Add(this.labelDiagUnitVersion);
            this.groupBoxDiag.Controls.Add(this.textBoxDiagUnitID);
            this.groupBoxDiag.Controls.Add(this.labelDiagUnitID);
            this.groupBoxDiag.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxDiag.Location = new System.Drawing.Point(12, 453);
            this.groupBoxDiag.Name = "groupBoxDiag";
            this.groupBoxDiag.Size = new System.Drawing.Size(533, 144);
            this.groupBoxDiag.TabIndex = 3;
            this.groupBoxDiag.TabStop = false;
            this.groupBoxDiag.Text = "informace o diagnostice";
            // 
            // textBoxDiagUnitName
            // 
            this.textBoxDiagUnitName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxDiagUnitName.Location = new System.Drawing.Point(200, 24);
            this.textBoxDiagUnitName.Name = "textBoxDiagUnitName";
            this.textBoxDiagUnitName.Size = new System.Drawing.Size(320, 23);
            this.textBoxDiagUnitName.TabIndex = 1;
            // 
            // labelDiagUnitName
            // 
            this.labelDiagUnitName.AutoSize = true;
            this.labelDiagUnitName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelDiagUnitName.Location = new System.Drawing.Point(10, 27);
            this.labelDiagUnitName.Name = "labelDiagUnitName";
            this.labelDiagUnitName.Size = new System.Drawing.Size(150, 17);
            this.labelDiagUnitName.TabIndex = 0;
            this.labelDiagUnitName.Text = "název";
            // 
            // comboBoxDiagUnitPosition
            // 
            this.comboBoxDiagUnitPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDiagUnitPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.comboBoxDiagUnitPosition.FormattingEnabled = true;
            this.comboBoxDiagUnitPosition.Items.AddRange(new object[] {
            "DIL-A",
            "DIL-B",
            "DIL-AB"});
            this.comboBoxDiagUnitPosition.Location = new System.Drawing.Point(200, 53);
            this.comboBoxDiagUnitPosition.Name = "comboBoxDiagUnitPosition";
            this.comboBoxDiagUnitPosition.Size = new System.Drawing.Size(320, 24);
            this.comboBoxDiagUnitPosition.TabIndex = 3;
            // 
            // labelDiagUnitPosition
            // 
            this.labelDiagUnitPosition.AutoSize = true;
            this.labelDiagUnitPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelDiagUnitPosition.Location = new System.Drawing.Point(10, 56);
            this.labelDiagUnitPosition.Name = "labelDiagUnitPosition";
            this.labelDiagUnitPosition.Size = new System.Drawing.Size(150, 17);
            this.labelDiagUnitPosition.TabIndex = 2;
            this.labelDiagUnitPosition.Text = "pozice";
            // 
            // textBoxDiagUnitVersion
            // 
            this.textBoxDiagUnitVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxDiagUnitVersion.Location = new System.Drawing.Point(200, 82);
            this.textBoxDiagUnitVersion.Name = "textBoxDiagUnitVersion";
            this.textBoxDiagUnitVersion.Size = new System.Drawing.Size(320, 23);
            this.textBoxDiagUnitVersion.TabIndex = 5;
            // 
            // labelDiagUnitVersion
            // 
            this.labelDiagUnitVersion.AutoSize = true;
            this.labelDiagUnitVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelDiagUnitVersion.Location = new System.Drawing.Point(10, 85);
            this.labelDiagUnitVersion.Name = "labelDiagUnitVersion";
            this.labelDiagUnitVersion.Size = new System.Drawing.Size(150, 17);
            this.labelDiagUnitVersion.TabIndex = 4;
            this.labelDiagUnitVersion.Text = "verze";
            // 
            // textBoxDiagUnitID
            // 
            this.textBoxDiagUnitID.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxDiagUnitID.Location = new System.Drawing.Point(200, 111);
            this.textBoxDiagUnitID.Name = "textBoxDiagUnitID";
            this.textBoxDiagUnitID.Size = new System.Drawing.Size(320, 23);
            this.textBoxDiagUnitID.TabIndex = 7;
            // 
            // labelDiagUnitID
            // 
            this.labelDiagUnitID.AutoSize = true;
            this.labelDiagUnitID.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelDiagUnitID.Location = new System.Drawing.Point(10, 114);
            this.labelDiagUnitID.Name = "labelDiagUnitID";
            this.labelDiagUnitID.Size = new System.Drawing.Size(150, 17);
            this.labelDiagUnitID.TabIndex = 6;
            this.labelDiagUnitID.Text = "výrobní číslo";
            // 
            // btnDefault
            // 
            this.btnDefault.BackColor = System.Drawing.SystemColors.Control;
            this.btnDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnDefault.Location = new System.Drawing.Point(12, 609);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(100, 30);
            this.btnDefault.TabIndex = 4;
            this.btnDefault.Text = "výchozí";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSave.Location = new System.Drawing.Point(330, 609);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 30);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "uložit";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnCancel.Location = new System.Drawing.Point(445, 609);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "storno";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // JCDLArchiveInfo_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 651);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.groupBoxDiag);
            this.Controls.Add(this.groupBoxSpecific);
            this.Controls.Add(this.groupBoxDevice);
            this.Controls.Add(this.panel_text);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JCDLArchiveInfo_form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Stahovač diagnostických dat VZ";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.JCDLArchiveInfo_form_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.JCDLArchiveInfo_form_KeyUp);
            this.panel_text.ResumeLayout(false);
            this.panel_text.PerformLayout();
            this.groupBoxDevice.ResumeLayout(false);
            this.groupBoxDevice.PerformLayout();
            this.groupBoxSpecific.ResumeLayout(false);
            this.groupBoxSpecific.PerformLayout();
            this.groupBoxDiag.ResumeLayout(false);
            this.groupBoxDiag.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel_text;
        private System.Windows.Forms.Label label_name;
        private System.Windows.Forms.GroupBox groupBoxDevice;
        private System.Windows.Forms.TextBox textBoxDevId;
        private System.Windows.Forms.Label labelDevId;
        private System.Windows.Forms.ComboBox comboBoxDevName;
        private System.Windows.Forms.Label labelDevName;
        private System.Windows.Forms.TextBox textBoxDevSwVersion;
        private System.Windows.Forms.Label labelDevSwVersion;
        private System.Windows.Forms.TextBox textBoxDevCfg;
        private System.Windows.Forms.Label labelDevCfg;
        private System.Windows.Forms.TextBox textBoxDevCfgVersion;
        private System.Windows.Forms.Label labelDevCfgVersion;
        private System.Windows.Forms.CheckBox checkBoxDecoder;
        private System.Windows.Forms.Label labelDecoder;
        private System.Windows.Forms.TextBox textBoxDevUnitId;
        private System.Windows.Forms.Label labelDevUnitId;
        private System.Windows.Forms.TextBox textBoxDgaArchivePrefix;
        private System.Windows.Forms.Label labelDgaArchivePrefix;
        private System.Windows.Forms.GroupBox groupBoxSpecific;
        private System.Windows.Forms.Label labelHidden;
        private System.Windows.Forms.Label labelKey;
        private System.Windows.Forms.Label labelValue;
        private System.Windows.Forms.CheckBox checkBoxHidden1;
        private System.Windows.Forms.TextBox textBoxKey1;
        private System.Windows.Forms.TextBox textBoxValue1;
        private System.Windows.Forms.CheckBox checkBoxHidden2;
        private System.Windows.Forms.TextBox textBoxKey2;
        private System.Windows.Forms.TextBox textBoxValue2;
        private System.Windows.Forms.CheckBox checkBoxHidden3;
        private System.Windows.Forms.TextBox textBoxKey3;
        private System.Windows.Forms.TextBox textBoxValue3;
        private System.Windows.Forms.GroupBox groupBoxDiag;
        private System.Windows.Forms.TextBox textBoxDiagUnitName;
        private System.Windows.Forms.Label labelDiagUnitName;
        private System.Windows.Forms.ComboBox comboBoxDiagUnitPosition;
        private System.Windows.Forms.Label labelDiagUnitPosition;
        private System.Windows.Forms.TextBox textBoxDiagUnitVersion;
        private System.Windows.Forms.Label labelDiagUnitVersion;
        private System.Windows.Forms.TextBox textBoxDiagUnitID;
        private System.Windows.Forms.Label labelDiagUnitID;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
