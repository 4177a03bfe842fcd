using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Diagnostic_downloader {
  /// <summary>
  /// Dialog for changing the password. The new password is saved only if the old one matches, the
  /// new one has at least four characters and both new entries are equal.
  /// </summary>
  public class Password_form : Form {
    #region Inicializovat
    /// <summary>
    /// Návaznost formulářů
    /// </summary>
    Main_form main_form;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;
    #endregion
    #region Tlačitka
    /// <summary>
    /// Tlačitko "Změna hesla"
    /// </summary>
    public Button button_change_password;

    /// <summary>
    /// Tlačitko "Storno"
    /// </summary>
    public Button button_canceled_password;
    #endregion
    #region Textové pole
    /// <summary>
    /// Text "Nové heslo"
    /// </summary>
    public Label label_new_password;

    /// <summary>
    /// Textové pole "Heslo nové podruhé"
    /// </summary>
    public MaskedTextBox TextBox_new2_password;

    /// <summary>
    /// Textové pole "Heslo nové"
    /// </summary>
    public MaskedTextBox TextBox_new1_password;

    /// <summary>
    /// Text "Staré heslo"
    /// </summary>
    public Label label_old_password;

    /// <summary>
    /// Textové pole "Heslo staré"
    /// </summary>
    public MaskedTextBox TextBox_old_password;
    #endregion
    #region Označení
    /// <summary>
    /// Text "Potvrdit heslo"
    /// </summary>
    public Label label_confirm_new_password;   

    /// <summary>
    /// Modrý kvádr na označení "Heslo"
    /// </summary>
    private Panel panel_text;

    /// <summary>
    /// Text "Heslo"
    /// </summary>
    private Label label_name;
    #endregion
    #region Promněnné
    /// <summary>
    /// Klavesa v stavu Uvolni
    /// </summary>
    private bool keyReleased = true;
    #endregion
    #region Funkce
    /// <summary>
    /// Inicializace formuláře
    /// </summary>
    /// <param name="main_form">Formulář Hlavní menu</param>
    public Password_form(Main_form main_form) {
      // Controls are created and their handlers wired before main_form is stored. main_form is
      // read only in Change_password, after the dialog is shown.
      InitializeComponent();

      //Převzi Formulář "Hlavní menu"
      this.main_form = main_form;
    }
    #region Tlačitka
    /// <summary>
    /// Stisk tlačitka "Storno" ve formuláře "Změna hesla"
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Cancel_password(object sender, EventArgs e) {
      //Zavři formulář "Změna hesla"
      Close();
    }

    /// <summary>
    /// Stisk tlačitka "Změna hesla" ve formuláře "Změna hesla"
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Change_password(object sender, EventArgs e) {
      // pokud "Staré heslo" je stejné jako heslo v "Licenčním souboru"
      if (main_form.C_Login_form.CheckOldPassword(TextBox_old_password.Text)) {
        // pokud "Nové heslo" má více simbolu jak 3
        if (TextBox_new1_password.Text.Length > 3) {
          // Pokud "Nové heslo" je stejné jako "Nové heslo" v "Konfirmace"
          if (String.Compare(TextBox_new1_password.Text, TextBox_new2_password.Text) == 0) {
            // "Uživatelské heslo" je "Nové heslo"
            User.usesrPassword = TextBox_new2_password.Text;

            //Uloz "Licenční soubor"
            if (main_form.C_Login_form.SaveLicence(User.licencePath)) {
              // Vymaže "Staré heslo"
              TextBox_old_password.Text = "";
              // Vymaže "Nové heslo"
              TextBox_new1_password.Text = "";
              // Vymaže "Konfirmace"
              TextBox_new2_password.Text = "";

              // Zobraz oznámení
              MessageBox.Show(Settings.text_Report_5, Settings.text_Title_1, MessageBoxButtons.OK, MessageBoxIcon.Information);

              //Zavři formulář "Změna hesla"
              Close();
            } else {
              // Zobraz chybové oznámení
              MessageBox.Show(Settings.text_Report_48, Settings.text_Title_1, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
          } else {
            // Zobraz chybové oznámení
            MessageBox.Show(Settings.text_Report_6, Settings.text_Title_1, MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        } else {
          // Zobraz chybové oznámení
          MessageBox.Show(Settings.text_Report_7, Settings.text_Title_1, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      } else {
        // Zobraz chybové oznámení
        MessageBox.Show(Settings.text_Report_8, Settings.text_Title_1, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    #endregion
    #region Ostatní
    /// <summary>
    /// Inicializace formuláře a textového pole
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Load_form(object sender, EventArgs e) {
      //Název formuláře
      Text = Settings.text_Title_7;

      //Text "Staré heslo"
      label_old_password.Text = Settings.text_old_password;
      //Text "Nové heslo"
      label_new_password.Text = Settings.text_new_password;
      //Text "Potvrdit heslo"
      label_confirm_new_password.Text = Settings.text_confirmation;
      //Text "Heslo"
      label_name.Text = Settings.text_password_title;

      //Tlačitko "Storno"
      button_canceled_password.Text = Settings.text_button_cancel;
      //Tlačitko "Změna hesla"
      button_change_password.Text = Settings.text_button_ok;
    }

    /// <summary>
    /// Klávesnice stiknútá
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Password_form_KeyDown(object sender, KeyEventArgs e) {
      // KeyPreview is left off, so this handler runs only while the form itself has focus; each
      // text box has its own copy. Auto-repeat sends KeyDown again while a key is held, so only
      // the first KeyDown after a KeyUp acts. Any key clears the flag, not only Escape.
      if (keyReleased) {
        //Klávesa je stisknuta
        keyReleased = false;

        //Klavesa escape
        if (e.KeyCode == Keys.Escape) {
          //Zavři formulář
          Close();
        }
      }
    }

    /// <summary>
    /// Klávesnice uvolněna
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Password_form_KeyUp(object sender, KeyEventArgs e) {
      //Klavesa je uvolněna
      keyReleased = true;
    }


    /// <summary>
    /// Klávesnice ve textovém poli "Staré heslo" stiknútá
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void TextBox_old_password_KeyDown(object sender, KeyEventArgs e) {
      // Same guard as the form handler, so Escape closes the dialog while this box has focus. The
      // flag is shared by all four handlers.
      if (keyReleased) {
        //Klávesa je stisknuta
        keyReleased = false;

        //Klavesa escape
        if (e.KeyCode == Keys.Escape) {
          //Zavři formulář
          Close();
        }
      }
    }

    /// <summary>
    /// Klávesnice ve textovém poli "Staré heslo" uvolněna
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void TextBox_old_password_KeyUp(object sender, KeyEventArgs e) {
      //Klávesa je uvolněna
      keyReleased = true;
    }

    /// <summary>
    /// Klávesnice ve textovém poli "Nové heslo" stiknútá
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void TextBox_new1_password_KeyDown(object sender, KeyEventArgs e) {
      // Same guard as the form handler; a key still held down from another box blocks this one
      // until its KeyUp.
      if (keyReleased) {
        //Klávesa je stisknuta
        keyReleased = false;

        //Klavesa escape
        if (e.KeyCode == Keys.Escape) {
          //Zavři formulář
          Close();
        }
      }
    }

    /// <summary>
    /// Klávesnice ve textovém poli "Nové heslo" uvolněna
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void TextBox_new1_password_KeyUp(object sender, KeyEventArgs e) {
      //Klávesa je uvolněna
      keyReleased = true;
    }

    /// <summary>
    /// Klávesnice ve textovém poli "Konfirmace" stiknútá
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void TextBox_new2_password_KeyDown(object sender, KeyEventArgs e) {
      // Same guard as the form handler, for the confirmation box.
      if (keyReleased) {
        //Klávesa je stisknuta
        keyReleased = false;

        //Klavesa escape
        if (e.KeyCode == Keys.Escape) {
          //Zavři formulář
          Close();
        }
      }
    }

    /// <summary>
    /// Klávesnice ve textovém poli "Konfirmace" uvolněna
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void TextBox_new2_password_KeyUp(object sender, KeyEventArgs e) {
      //Klávesa je uvolněna
      keyReleased = true;
    }
    #endregion
    #endregion
    #region Designer
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      // components stays null unless the designer adds a component that needs it.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      // Always called, so the window handle and child controls are released even when components
      // is null.
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Password_form));
      this.button_change_password = new System.Windows.Forms.Button();
      this.button_canceled_password = new System.Windows.Forms.Button();
      this.label_new_password = new System.Windows.Forms.Label();
      this.TextBox_new2_password = new System.Windows.Forms.MaskedTextBox();
      this.TextBox_new1_password = new System.Windows.Forms.MaskedTextBox();
      this.label_old_password = new System.Windows.Forms.Label();
      this.TextBox_old_password = new System.Windows.Forms.MaskedTextBox();
      this.label_confirm_new_password = new System.Windows.Forms.Label();
      this.panel_text = new System.Windows.Forms.Panel();
      this.label_name = new System.Windows.Forms.Label();
      this.panel_text.SuspendLayout();
      this.SuspendLayout();
      // 
      // button_change_password
      // 
      this.button_change_password.BackColor = System.Drawing.SystemColors.Control;
      this.button_change_password.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238))); this.button_change_password.Location = new System.Drawing.Point(123, 212);
      this.button_change_password.Name = "button_change_password";
      this.button_change_password.Size = new System.Drawing.Size(100, 30);
      this.button_change_password.TabIndex = 4;
      this.button_change_password.Text = "ok";
      this.button_change_password.UseVisualStyleBackColor = true;
      this.button_change_password.Click += new System.EventHandler(this.Change_password);
      // 
      // button_canceled_password
      // 
      this.button_canceled_password.BackColor = System.Drawing.SystemColors.Control;
      this.button_canceled_password.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238))); this.button_canceled_password.Location = new System.Drawing.Point(234, 212);
      this.button_canceled_password.Name = "button_canceled_password";
      this.button_canceled_password.Size = new System.Drawing.Size(100, 30);
      this.button_canceled_password.TabIndex = 5;
      this.button_canceled_password.Text = "storno";
      this.button_canceled_password.UseVisualStyleBackColor = true;
      this.button_canceled_password.Click += new System.EventHandler(this.Cancel_password);
      // 
      // label_new_password
      // 
      this.label_new_password.AutoSize = true;
      this.label_new_password.BackColor = System.Drawing.SystemColors.Control;
      this.label_new_password.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238))); this.label_new_password.ForeColor = System.Drawing.Color.Black;
      this.label_new_password.Location = new System.Drawing.Point(33, 122);
      this.label_new_password.Name = "label_new_password";
      this.label_new_password.Size = new System.Drawing.Size(77, 17);
      this.label_new_password.TabIndex = 3;
      this.label_new_password.Text = "nové heslo";
      // 
      // TextBox_new2_password
      // 
      this.TextBox_new2_password.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.TextBox_new2_password.Location = new System.Drawing.Point(153, 158);
      this.TextBox_new2_password.Margin = new System.Windows.Forms.Padding(4);
      this.TextBox_new2_password.Name = "TextBox_new2_password";
      this.TextBox_new2_password.PasswordChar = '*';
      this.TextBox_new2_password.Size = new System.Drawing.Size(166, 20);
      this.TextBox_new2_password.TabIndex = 3;
      this.TextBox_new2_password.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_new2_password_KeyDown);
      this.TextBox_new2_password.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBox_new2_password_KeyUp);
      // 
      // TextBox_new1_password
      // 
      this.TextBox_new1_password.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.TextBox_new1_password.Location = new System.Drawing.Point(153, 119);
      this.TextBox_new1_password.Margin = new System.Windows.Forms.Padding(4);
      this.TextBox_new1_password.Name = "TextBox_new1_password";
      this.TextBox_new1_password.PasswordChar = '*';
      this.TextBox_new1_password.Size = new System.Drawing.Size(166, 20);
      this.TextBox_new1_password.TabIndex = 2;
      this.TextBox_new1_password.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_new1_password_KeyDown);
      this.TextBox_new1_password.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBox_new1_password_KeyUp);
      // 
      // label_old_password
      // 
      this.label_old_password.AutoSize = true;
      this.label_old_password.BackColor = System.Drawing.SystemColors.Control;
      this.label_old_password.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238))); this.label_old_password.ForeColor = System.Drawing.Color.Black;
      this.label_old_password.Location = new System.Drawing.Point(33, 84);
      this.label_old_password.Name = "label_old_password";
      this.label_old_password.Size = new System.Drawing.Size(78, 17);
      this.label_old_password.TabIndex = 1;
      this.label_old_password.Text = "staré heslo";
      // 
      // TextBox_old_password
      // 
      this.TextBox_old_password.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.TextBox_old_password.Location = new System.Drawing.Point(153, 81);
      this.TextBox_old_password.Margin = new System.Windows.Forms.Padding(4);
      this.TextBox_old_password.Name = "TextBox_old_password";
      this.TextBox_old_password.PasswordChar = '*';
      this.TextBox_old_password.Size = new System.Drawing.Size(166, 20);
      this.TextBox_old_password.TabIndex = 1;
      this.TextBox_old_password.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_old_password_KeyDown);
      this.TextBox_old_password.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBox_old_password_KeyUp);
      // 
      // label_confirm_new_password
      // 
      this.label_confirm_new_password.AutoSize = true;
      this.label_confirm_new_password.BackColor = System.Drawing.SystemColors.Control;
      this.label_confirm_new_password.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238))); this.label_confirm_new_password.ForeColor = System.Drawing.Color.Black;
      this.label_confirm_new_password.Location = new System.Drawing.Point(33, 161);
      this.label_confirm_new_password.Name = "label_confirm_new_password";
      this.label_confirm_new_password.Size = new System.Drawing.Size(66, 17);
      this.label_confirm_new_password.TabIndex = 5;
      this.label_confirm_new_password.Text = "potvrzení";
      // 
      // panel_text
      // 
      this.panel_text.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(77)))), ((int)(((byte)(147)))));
      this.panel_text.Controls.Add(this.label_name);
      this.panel_text.ForeColor = System.Drawing.Color.White;
      this.panel_text.Location = new System.Drawing.Point(0, 0);
      this.panel_text.Name = "panel_text";
      this.panel_text.Size = new System.Drawing.Size(357, 38);
      this.panel_text.TabIndex = 116;
      // 
      // label_name
      // 
      this.label_name.AutoSize = true;
      this.label_name.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238))); this.label_name.Location = new System.Drawing.Point(10, 10);
      this.label_name.Name = "label_name";
      this.label_name.Size = new System.Drawing.Size(110, 20);
      this.label_name.TabIndex = 0;
      this.label_name.Text = "změna hesla";
      // 
      // Password_form
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Control;
      this.ClientSize = new System.Drawing.Size(357, 256);
      this.Controls.Add(this.panel_text);
      this.Controls.Add(this.button_change_password);
      this.Controls.Add(this.button_canceled_password);
      this.Controls.Add(this.label_new_password);
      this.Controls.Add(this.label_confirm_new_password);
      this.Controls.Add(this.TextBox_new2_password);
      this.Controls.Add(this.TextBox_old_password);
      this.Controls.Add(this.TextBox_new1_password);
      this.Controls.Add(this.label_old_password);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Password_form";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Stahovač diagnostických dat VZ";
      this.Load += new System.EventHandler(this.Load_form);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Password_form_KeyDown);
      this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Password_form_KeyUp);
      this.panel_text.ResumeLayout(false);
      this.panel_text.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
    #endregion
  }
}
