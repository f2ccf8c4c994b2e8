/*
 * OnOkClick writes through Row, so SetRow must be called before the user can press OK. Boxes,
 * labels and Columns share one index, so reordering one of them without the others mislabels
 * fields.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Entry dialog on a row. The five boxes stand for these columns, in this order; OK writes them
/// into the row, Cancel leaves it as it was.
/// </summary>
public class DataEntryForm : Form
{
    private IContainer components;

    protected TextBox AccountBox;
    private Button okButton;
    private Button cancelButton;
    protected TextBox AccountIDBox;
    protected TextBox LoginBox;
    protected TextBox PasswordBox;
    private Label accountLabel;
    private Label accountIDLabel;
    private Label loginLabel;
    private Label passwordLabel;
    private Label webSiteLabel;
    protected TextBox WebSiteBox;

    protected DataRow Row;
    protected Settings2 Settings;

    public DataEntryForm()
    {
        InitializeComponent();
        AccountBox.Focus();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Index i here matches box i in GetBoxes and label i in InitializeComponent. The enum names
    /// serve both as label text and as column names.
    /// </summary>
    protected static readonly AccountField[] Columns = new AccountField[]
    {
        AccountField.Account,
        AccountField.AccountID,
        AccountField.Login,
        AccountField.Password,
        AccountField.WebSite
    };

    /// <summary>
    /// Lays out five label/box pairs 26 pixels apart (box i at y = 12 + 26i, so the last box sits
    /// at 116, above the buttons at 146). Boxes get tab order 0 to 4, ahead of OK (5) and Cancel
    /// (6).
    /// </summary>
    private void InitializeComponent()
    {
        accountLabel = new Label();
        accountIDLabel = new Label();
        loginLabel = new Label();
        passwordLabel = new Label();
        webSiteLabel = new Label();
        AccountBox = new TextBox();
        AccountIDBox = new TextBox();
        LoginBox = new TextBox();
        PasswordBox = new TextBox();
        WebSiteBox = new TextBox();
        okButton = new Button();
        cancelButton = new Button();
        SuspendLayout();
        Label[] labels = new Label[] { accountLabel, accountIDLabel, loginLabel, passwordLabel, webSiteLabel };
        TextBox[] boxes = GetBoxes();
        for (int i = 0; i < boxes.Length; i++)
        {
            labels[i].AutoSize = true;
            labels[i].Location = new Point(12, 15 + i * 26);
            labels[i].Text = Columns[i].ToString();
            boxes[i].Location = new Point(90, 12 + i * 26);
            boxes[i].Size = new Size(180, 20);
            boxes[i].TabIndex = i;
            Controls.Add(labels[i]);
            Controls.Add(boxes[i]);
        }
        PasswordBox.UseSystemPasswordChar = true;
        okButton.Location = new Point(114, 146);
        okButton.Name = "okButton";
        okButton.Size = new Size(75, 23);
        okButton.TabIndex = 5;
        okButton.Text = "OK";
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += new EventHandler(OnOkClick);
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new Point(195, 146);
        cancelButton.Name = "cancelButton";
        cancelButton.Size = new Size(75, 23);
        cancelButton.TabIndex = 6;
        cancelButton.Text = "Cancel";
        cancelButton.UseVisualStyleBackColor = true;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = cancelButton;
        ClientSize = new Size(282, 181);
        Controls.Add(okButton);
        Controls.Add(cancelButton);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "DataEntryForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Add entry";
        ResumeLayout(false);
        PerformLayout();
    }

    protected TextBox[] GetBoxes()
    {
        return new TextBox[] { AccountBox, AccountIDBox, LoginBox, PasswordBox, WebSiteBox };
    }

    public void SetSettings(Settings2 value)
    {
        Settings = value;
    }

    public void SetRow(DataRow value)
    {
        Row = value;
    }

    public DataRow GetRow()
    {
        return Row;
    }

    private void OnOkClick(object o, EventArgs args)
    {
        TextBox[] boxes = GetBoxes();
        for (int i = 0; i < boxes.Length; i++)
        {
            // Every value is stored as the box's string, including empty ones.
            Row[Columns[i].ToString()] = boxes[i].Text;
        }
        DialogResult = DialogResult.OK;
        Close();
    }
}
