/*
 * Shows a fixed-size modal prompt that checks a typed password against the salt and hash stored in
 * the settings' data file. SetSettings must be called before the form loads, because both the Load
 * handler and the OK handler read from settings. Pressing Enter or clicking OK runs the same
 * check. A match sets DialogResult to OK and closes the form; a mismatch shows the reused
 * messageForm warning and reselects the typed text. On load, the prompt and warning texts are
 * replaced from an XML file, and the built-in defaults stay if anything fails.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

public sealed class PasswordPromptForm : Form {
    private MessageForm messageForm;
    private Settings2 settings;
    private string enteredPassword;
    private IContainer components;
    private TextBox passwordTextBox;
    private Label promptLabel;
    private Button cancelButton;
    private Button okButton;
    private PictureBox iconPictureBox;
    /// <summary>
    /// Default warning texts, overwritten by PasswordPromptForm_Load when the XML file supplies
    /// them.
    /// </summary>
    private string warningTitle = StringResolver.ResolveString(1318550057);
    private string warningMessage = StringResolver.ResolveString(1318549978);

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    public PasswordPromptForm() {
        InitializeComponent();
        messageForm = new MessageForm();
    }

    public Settings2 GetSettings() {
        return settings;
    }

    public void SetSettings(Settings2 value) {
        settings = value;
    }

    public string GetEnteredPassword() {
        return enteredPassword;
    }

    private void PasswordTextBox_KeyPress(object sender, KeyPressEventArgs e) {
        if (e.KeyChar == '\r') {
            // OkButton_Click ignores its arguments, so nulls are passed.
            OkButton_Click(null, null);
        }
    }

    private void OkButton_Click(object sender, EventArgs e) {
        string salt = null;
        string hash = null;
        try {
            salt = SaltedSecret.ReadSalt(settings.GetDataFilePath());
            hash = SaltedSecret.ReadHash(settings.GetDataFilePath());
            if (settings != null) {
                // The typed text is stored as the master password before verification, so a wrong
                // entry also ends up in settings.
                settings.SetMasterPassword(passwordTextBox.Text);
            }
            enteredPassword = passwordTextBox.Text;
            SaltedSecret secret = new SaltedSecret(salt, hash);
            if (secret.Verify(enteredPassword.ToCharArray())) {
                // Setting DialogResult on a modal form closes it and returns OK to the caller.
                DialogResult = DialogResult.OK;
            } else {
                messageForm.SetTitle(warningTitle);
                messageForm.SetMessage(warningMessage);
                messageForm.ShowDialog();
                passwordTextBox.Focus();
                passwordTextBox.SelectAll();
            }
        } catch (Exception ex) {
            // Errors such as an unreadable data file are shown in a message box and the form stays
            // open.
            MessageBox.Show(ex.Message);
        }
    }

    private void PasswordPromptForm_Load(object sender, EventArgs e) {
        try {
            // ReadToFollowing only moves forward, so the file's elements must appear in this
            // order. Any failure is swallowed, and texts already assigned keep their new values.
            XmlReader reader = XmlReader.Create(StringResolver.ResolveString(1318549155) + settings.GetLastDataFile());
            reader.ReadToFollowing(StringResolver.ResolveString(1318550000));
            warningMessage = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318549991));
            warningTitle = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318549899));
            promptLabel.Text = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318548405));
            cancelButton.Text = reader.ReadString();
            reader.Close();
        } catch {
        }
        // Runs whether or not the texts loaded.
        WindowPositioner.PositionBottomRight(this);
    }

    private void PasswordPromptForm_Activated(object sender, EventArgs e) {
        if (messageForm != null) {
            messageForm.Activate();
        }
    }

    private void InitializeComponent() {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(PasswordPromptForm));
        passwordTextBox = new TextBox();
        promptLabel = new Label();
        iconPictureBox = new PictureBox();
        okButton = new Button();
        cancelButton = new Button();
        ((ISupportInitialize) iconPictureBox).BeginInit();
        this.SuspendLayout();
        passwordTextBox.Location = new Point(88, 42);
        passwordTextBox.Name = StringResolver.ResolveString(1318549428);
        passwordTextBox.Size = new Size(168, 20);
        passwordTextBox.TabIndex = 0;
        passwordTextBox.UseSystemPasswordChar = true;
        passwordTextBox.KeyPress += new KeyPressEventHandler(PasswordTextBox_KeyPress);
        promptLabel.AutoSize = true;
        promptLabel.Location = new Point(85, 12);
        promptLabel.Name = StringResolver.ResolveString(1318548765);
        promptLabel.Size = new Size(114, 13);
        promptLabel.TabIndex = 1;
        promptLabel.Text = StringResolver.ResolveString(1318549920);
        iconPictureBox.Image = Resources2.BitmapResource18();
        iconPictureBox.InitialImage = (Image) resources.GetObject(StringResolver.ResolveString(1318548714));
        iconPictureBox.Location = new Point(12, 12);
        iconPictureBox.Name = StringResolver.ResolveString(1318548617);
        iconPictureBox.Size = new Size(55, 50);
        iconPictureBox.TabIndex = 4;
        iconPictureBox.TabStop = false;
        okButton.Image = Resources2.BitmapResource11();
        okButton.ImageAlign = ContentAlignment.MiddleRight;
        okButton.Location = new Point(100, 75);
        okButton.Name = StringResolver.ResolveString(1318549449);
        okButton.Size = new Size(75, 23);
        okButton.TabIndex = 3;
        okButton.Text = StringResolver.ResolveString(1318549496);
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += new EventHandler(OkButton_Click);
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Image = Resources2.BitmapResource04();
        cancelButton.ImageAlign = ContentAlignment.TopRight;
        cancelButton.Location = new Point(181, 75);
        cancelButton.Name = StringResolver.ResolveString(1318549473);
        cancelButton.Size = new Size(75, 23);
        cancelButton.TabIndex = 2;
        cancelButton.Text = StringResolver.ResolveString(1318549396);
        cancelButton.UseVisualStyleBackColor = true;
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        CancelButton = cancelButton;
        ClientSize = new Size(267, 110);
        this.Controls.Add(iconPictureBox);
        this.Controls.Add(okButton);
        this.Controls.Add(cancelButton);
        this.Controls.Add(promptLabel);
        this.Controls.Add(passwordTextBox);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        Icon = (Icon) resources.GetObject(StringResolver.ResolveString(1318548667));
        MaximizeBox = false;
        MinimizeBox = false;
        this.Name = StringResolver.ResolveString(1318549852);
        StartPosition = FormStartPosition.CenterScreen;
        this.Text = StringResolver.ResolveString(1318548551);
        TopMost = true;
        Load += new EventHandler(PasswordPromptForm_Load);
        Activated += new EventHandler(PasswordPromptForm_Activated);
        ((ISupportInitialize) iconPictureBox).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
