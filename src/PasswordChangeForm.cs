/*
 * A fixed-size dialog collects a new password twice and, when the first entry is non-empty and
 * both match, passes it to the settings object's SetMasterPassword and closes with OK. SetSettings
 * must be called before the dialog is shown, because both loading and confirming use that object.
 * On load, label and message texts are replaced from an XML file named by the settings' last data
 * file. Enter in the first box moves to the second, and Enter in the second acts like the Go
 * button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class PasswordChangeForm : Form
{
    private IContainer components;
    private PictureBox pictureBox;
    private Button goButton;
    private Button cancelButton;
    private Label newPasswordLabel;
    private TextBox passwordBox;
    private TextBox confirmBox;
    private Label confirmLabel;
    private Settings2 settings;
    /// <summary>
    /// These are defaults that OnFormLoad may overwrite from the XML file.
    /// </summary>
    private string emptyMessage = StringResolver.ResolveString(1318548604);
    private string mismatchMessage = StringResolver.ResolveString(1318548509);

    public PasswordChangeForm()
    {
        InitializeComponent();
        confirmBox.Text = string.Empty;
        passwordBox.Text = string.Empty;
    }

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
        ComponentResourceManager resources = new ComponentResourceManager(typeof(PasswordChangeForm));
        newPasswordLabel = new Label();
        passwordBox = new TextBox();
        confirmBox = new TextBox();
        confirmLabel = new Label();
        cancelButton = new Button();
        pictureBox = new PictureBox();
        goButton = new Button();
        ((System.ComponentModel.ISupportInitialize)(pictureBox)).BeginInit();
        SuspendLayout();
        newPasswordLabel.AutoSize = true;
        newPasswordLabel.Location = new System.Drawing.Point(84, 10);
        newPasswordLabel.Name = StringResolver.ResolveString(1318548765);
        newPasswordLabel.Size = new System.Drawing.Size(117, 13);
        newPasswordLabel.TabIndex = 6;
        newPasswordLabel.Text = StringResolver.ResolveString(1318548746);
        passwordBox.Location = new System.Drawing.Point(87, 26);
        passwordBox.Name = StringResolver.ResolveString(1318549428);
        passwordBox.Size = new System.Drawing.Size(168, 20);
        passwordBox.TabIndex = 1;
        passwordBox.UseSystemPasswordChar = true;
        passwordBox.KeyPress += new KeyPressEventHandler(OnPasswordKeyPress);
        confirmBox.Location = new System.Drawing.Point(87, 73);
        confirmBox.Name = StringResolver.ResolveString(1318548775);
        confirmBox.Size = new System.Drawing.Size(168, 20);
        confirmBox.TabIndex = 2;
        confirmBox.UseSystemPasswordChar = true;
        confirmBox.KeyPress += new KeyPressEventHandler(OnConfirmKeyPress);
        confirmLabel.AutoSize = true;
        confirmLabel.Location = new System.Drawing.Point(84, 57);
        confirmLabel.Name = StringResolver.ResolveString(1318548673);
        confirmLabel.Size = new System.Drawing.Size(111, 13);
        confirmLabel.TabIndex = 11;
        confirmLabel.Text = StringResolver.ResolveString(1318548686);
        cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        cancelButton.Image = Resources2.BitmapResource04();
        cancelButton.ImageAlign = System.Drawing.ContentAlignment.TopRight;
        cancelButton.Location = new System.Drawing.Point(180, 99);
        cancelButton.Name = StringResolver.ResolveString(1318549473);
        cancelButton.Size = new System.Drawing.Size(75, 23);
        cancelButton.TabIndex = 4;
        cancelButton.Text = StringResolver.ResolveString(1318549396);
        cancelButton.UseVisualStyleBackColor = true;
        pictureBox.Image = Resources2.BitmapResource18();
        pictureBox.InitialImage = ((System.Drawing.Image)(resources.GetObject(StringResolver.ResolveString(1318548714))));
        pictureBox.Location = new System.Drawing.Point(11, 12);
        pictureBox.Name = StringResolver.ResolveString(1318548617);
        pictureBox.Size = new System.Drawing.Size(55, 50);
        pictureBox.TabIndex = 9;
        pictureBox.TabStop = false;
        goButton.Image = Resources2.BitmapResource11();
        goButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        goButton.Location = new System.Drawing.Point(99, 99);
        goButton.Name = StringResolver.ResolveString(1318549449);
        goButton.Size = new System.Drawing.Size(75, 23);
        goButton.TabIndex = 3;
        goButton.Text = StringResolver.ResolveString(1318549496);
        goButton.UseVisualStyleBackColor = true;
        goButton.Click += new System.EventHandler(OnGoClick);
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = cancelButton;
        ClientSize = new System.Drawing.Size(268, 142);
        Controls.Add(confirmLabel);
        Controls.Add(confirmBox);
        Controls.Add(pictureBox);
        Controls.Add(goButton);
        Controls.Add(cancelButton);
        Controls.Add(newPasswordLabel);
        Controls.Add(passwordBox);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        Icon = ((Icon)(resources.GetObject(StringResolver.ResolveString(1318548667))));
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringResolver.ResolveString(1318548652);
        StartPosition = FormStartPosition.CenterScreen;
        Text = StringResolver.ResolveString(1318548551);
        Load += new System.EventHandler(OnFormLoad);
        ((System.ComponentModel.ISupportInitialize)(pictureBox)).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    public Settings2 GetSettings()
    {
        return settings;
    }

    public void SetSettings(Settings2 value)
    {
        settings = value;
    }

    private void OnGoClick(object o, EventArgs args)
    {
        // Only the first box is tested for emptiness; an empty confirm box under a non-empty
        // password fails the equality test instead.
        if (passwordBox.Text.Length <= 0)
        {
            MessageBox.Show(emptyMessage);
            passwordBox.Focus();
        }
        else if (passwordBox.Text != confirmBox.Text)
        {
            MessageBox.Show(mismatchMessage);
            passwordBox.Focus();
        }
        else
        {
            settings.SetMasterPassword(passwordBox.Text);
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    private void OnPasswordKeyPress(object o, KeyPressEventArgs args)
    {
        if (args.KeyChar == '\r')
        {
            confirmBox.Focus();
        }
    }

    private void OnConfirmKeyPress(object o, KeyPressEventArgs args)
    {
        if (args.KeyChar == '\r')
        {
            // Null sender and arguments are harmless because OnGoClick reads neither.
            OnGoClick(null, null);
        }
    }

    private void OnFormLoad(object o, EventArgs args)
    {
        try
        {
            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(StringResolver.ResolveString(1318549155) + settings.GetLastDataFile());
            // ReadToFollowing only moves forward, so the elements must appear in the file in this
            // order.
            reader.ReadToFollowing(StringResolver.ResolveString(1318548439));
            newPasswordLabel.Text = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318548428));
            confirmLabel.Text = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318548451));
            emptyMessage = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318548376));
            mismatchMessage = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318548405));
            cancelButton.Text = reader.ReadString();
            reader.Close();
        }
        catch
        {
        }
        // This runs whether loading succeeded or any exception was swallowed, which leaves the
        // earlier texts in place.
        WindowPositioner.PositionBottomRight(this);
    }
}
