/*
 * Shows a small fixed-size settings dialog that edits a window title and a key. The caller must
 * pass a Settings2 object to SetSettings before the form loads, because Load reads the data file
 * name from it and OK writes the title back to it. On Load, captions are replaced with texts read
 * from an XML file. OK stores the key through LicenseRegistry and hands the title to the settings
 * object.
 */
using System;

public sealed class OptionsDialog : System.Windows.Forms.Form
{
    /// <summary>
    /// Null until SetSettings is called; Load and the OK handler both dereference it.
    /// </summary>
    private Settings2 settings;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.LinkLabel linkLabel_Site;
    private System.Windows.Forms.Label label_Header;
    private System.Windows.Forms.Label label_Title;
    private System.Windows.Forms.TextBox textBox_title;
    private System.Windows.Forms.TextBox textBox_key;
    private System.Windows.Forms.Label label_Key;
    private System.Windows.Forms.Button button_cancel;
    private System.Windows.Forms.Button button_OK;

    public OptionsDialog()
    {
        InitializeComponent();
    }

    public Settings2 GetSettings()
    {
        return settings;
    }

    public void SetSettings(Settings2 value)
    {
        settings = value;
    }

    /// <summary>
    /// Because button_OK has DialogResult.OK, the form closes after this handler returns. The key
    /// is stored first, so if StoreKey throws, the title is not applied.
    /// </summary>
    private void button_OK_Click(object sender, EventArgs e)
    {
        LicenseRegistry.StoreKey(textBox_key.Text);

        settings.SetWindowTitle(textBox_title.Text);
    }

    private void linkLabel_Site_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        System.Diagnostics.Process.Start(StringResolver.ResolveString(1318550684));
    }

    /// <summary>
    /// The reader only moves forward, so the five elements must appear in the file in this order.
    /// If one appears before the element read just ahead of it, it is skipped. Any exception,
    /// including a null settings object, is swallowed and leaves the designer texts in place.
    /// </summary>
    private void OptionsDialog_Load(object sender, EventArgs e)
    {
        try
        {
            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(StringResolver.ResolveString(1318549155) + settings.GetLastDataFile());

            reader.ReadToFollowing(StringResolver.ResolveString(1318550612));
            this.Text = reader.ReadString();

            reader.ReadToFollowing(StringResolver.ResolveString(1318550599));
            label_Header.Text = reader.ReadString();

            reader.ReadToFollowing(StringResolver.ResolveString(1318550625));
            label_Title.Text = reader.ReadString();

            reader.ReadToFollowing(StringResolver.ResolveString(1318550544));
            label_Key.Text = reader.ReadString();

            reader.ReadToFollowing(StringResolver.ResolveString(1318548405));
            button_cancel.Text = reader.ReadString();

            reader.Close();
        }
        catch
        {
        }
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsDialog));
        this.linkLabel_Site = new System.Windows.Forms.LinkLabel();
        this.label_Header = new System.Windows.Forms.Label();
        this.label_Title = new System.Windows.Forms.Label();
        this.textBox_title = new System.Windows.Forms.TextBox();
        this.textBox_key = new System.Windows.Forms.TextBox();
        this.label_Key = new System.Windows.Forms.Label();
        this.button_cancel = new System.Windows.Forms.Button();
        this.button_OK = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // linkLabel_Site
        // 
        this.linkLabel_Site.AutoSize = true;
        this.linkLabel_Site.Location = new System.Drawing.Point(12, 32);
        this.linkLabel_Site.Name = StringResolver.ResolveString(1318550557);
        this.linkLabel_Site.Size = new System.Drawing.Size(255, 13);
        this.linkLabel_Site.TabIndex = 0;
        this.linkLabel_Site.TabStop = true;
        this.linkLabel_Site.Text = StringResolver.ResolveString(1318550684);
        this.linkLabel_Site.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Site_LinkClicked);
        // 
        // label_Header
        // 
        this.label_Header.AutoSize = true;
        this.label_Header.Location = new System.Drawing.Point(12, 9);
        this.label_Header.Name = StringResolver.ResolveString(1318548765);
        this.label_Header.Size = new System.Drawing.Size(96, 13);
        this.label_Header.TabIndex = 1;
        this.label_Header.Text = StringResolver.ResolveString(1318550542);
        // 
        // label_Title
        // 
        this.label_Title.AutoSize = true;
        this.label_Title.Location = new System.Drawing.Point(12, 59);
        this.label_Title.Name = StringResolver.ResolveString(1318548673);
        this.label_Title.Size = new System.Drawing.Size(54, 13);
        this.label_Title.TabIndex = 2;
        this.label_Title.Text = StringResolver.ResolveString(1318550568);
        // 
        // textBox_title
        // 
        this.textBox_title.Location = new System.Drawing.Point(15, 75);
        this.textBox_title.Name = StringResolver.ResolveString(1318550488);
        this.textBox_title.Size = new System.Drawing.Size(261, 20);
        this.textBox_title.TabIndex = 3;
        // 
        // textBox_key
        // 
        this.textBox_key.Location = new System.Drawing.Point(15, 123);
        this.textBox_key.Name = StringResolver.ResolveString(1318550478);
        this.textBox_key.Size = new System.Drawing.Size(261, 20);
        this.textBox_key.TabIndex = 5;
        // 
        // label_Key
        // 
        this.label_Key.AutoSize = true;
        this.label_Key.Location = new System.Drawing.Point(12, 107);
        this.label_Key.Name = StringResolver.ResolveString(1318550526);
        this.label_Key.Size = new System.Drawing.Size(73, 13);
        this.label_Key.TabIndex = 4;
        this.label_Key.Text = StringResolver.ResolveString(1318550507);
        // 
        // button_cancel
        // 
        this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.button_cancel.Location = new System.Drawing.Point(201, 155);
        this.button_cancel.Name = StringResolver.ResolveString(1318549473);
        this.button_cancel.Size = new System.Drawing.Size(75, 23);
        this.button_cancel.TabIndex = 6;
        this.button_cancel.Text = StringResolver.ResolveString(1318549396);
        this.button_cancel.UseVisualStyleBackColor = true;
        // 
        // button_OK
        // 
        this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.button_OK.Location = new System.Drawing.Point(120, 155);
        this.button_OK.Name = StringResolver.ResolveString(1318549449);
        this.button_OK.Size = new System.Drawing.Size(75, 23);
        this.button_OK.TabIndex = 7;
        this.button_OK.Text = StringResolver.ResolveString(1318549496);
        this.button_OK.UseVisualStyleBackColor = true;
        this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
        // 
        // OptionsDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.button_cancel;
        this.ClientSize = new System.Drawing.Size(288, 190);
        this.Controls.Add(this.button_OK);
        this.Controls.Add(this.button_cancel);
        this.Controls.Add(this.textBox_key);
        this.Controls.Add(this.label_Key);
        this.Controls.Add(this.textBox_title);
        this.Controls.Add(this.label_Title);
        this.Controls.Add(this.label_Header);
        this.Controls.Add(this.linkLabel_Site);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResolver.ResolveString(1318548667))));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResolver.ResolveString(1318550431);
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringResolver.ResolveString(1318550455);
        this.Load += new EventHandler(this.OptionsDialog_Load);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
