using System;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.IO;

public partial class DataEntryForm : Form
{
    private IContainer components;

    protected TextBox KeyBox;
    private Button okButton;
    private Button cancelButton;
    protected TextBox FirstValueBox;
    protected TextBox SecondValueBox;
    protected TextBox ThirdValueBox;
    private Label keyLabel;
    private Label firstValueLabel;
    private Label secondValueLabel;
    private Label thirdValueLabel;
    private Label fourthValueLabel;
    protected TextBox FourthValueBox;

    protected DataRow Row;
    protected Settings2 Item;

    public DataEntryForm()
    {
        InitializeComponent();
        KeyBox.Focus();
    }

    protected override void Dispose(bool flag)
    {
        if (flag && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(flag);
    }
}

public sealed class TripleDesCipher : CipherBase
{
    public TripleDesCipher(string key)
        : base(key)
    {
        Algorithm = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
        // 8 bytes matches the TripleDES block size.
        Algorithm.IV = new byte[8];
        Algorithm.Mode = System.Security.Cryptography.CipherMode.CBC;
        // ISO10126 fills the padding with random bytes, so equal plaintexts can end in different
        // final blocks.
        Algorithm.Padding = System.Security.Cryptography.PaddingMode.ISO10126;
        InitializeAlgorithm();
        Key = key;
    }
}

public abstract partial class CipherBase : IDataProtector
{
    protected System.Security.Cryptography.SymmetricAlgorithm Algorithm;
    protected string Key = StringResolver.ResolveString(1318549106);

    public CipherBase(string key)
    {
        Key = key;
    }
}

public sealed partial class DerivedEntryForm : DataEntryForm
{
    /// <summary>
    /// This field hides DataEntryForm.components. Each class disposes its own container, then calls
    /// base.
    /// </summary>
    private IContainer components;

    public DerivedEntryForm()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool flag)
    {
        if (flag && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(flag);
    }
}

public abstract class GridColumnBase : IGridBindable
{
    protected DataGridViewColumn GridColumn;
    protected ToolStripMenuItem MenuItem;
    protected AccountField SourceDescriptor;
    protected string TitleText;
    protected string DataTypeName = StringResolver.ResolveString(1318549878);
    protected bool VisibleFlag = true;
    protected bool SyncEnabled = true;
    protected int DefaultWidth = 100;

    public GridColumnBase(AccountField valueEnum)
    {
        SourceDescriptor = valueEnum;
        TitleText = GetDefaultTitle(valueEnum);
        MenuItem = new ToolStripMenuItem();
        MenuItem.CheckStateChanged += new System.EventHandler(OnMenuItemCheckStateChanged);
    }

    public int GetWidth()
    {
        return DefaultWidth;
    }

    public void SetWidth(int width)
    {
        DefaultWidth = width;
    }

    public bool IsSyncEnabled()
    {
        return SyncEnabled;
    }

    public bool IsVisible()
    {
        return VisibleFlag;
    }

    public void SetVisible(bool visible)
    {
        VisibleFlag = visible;
    }

    public AccountField GetField()
    {
        return SourceDescriptor;
    }

    public string GetTitleText()
    {
        return TitleText;
    }

    public void SetTitle(string name)
    {
        TitleText = name;
    }

    public virtual ToolStripMenuItem CreateMenuItem()
    {
        // Setting Checked raises CheckStateChanged when the value changes. The handler writes
        // GridColumn, so Bind(DataGridView) must have run before this.
        MenuItem.Checked = VisibleFlag;
        MenuItem.CheckOnClick = true;
        MenuItem.Name = SourceDescriptor.ToString();
        MenuItem.Text = TitleText;
        return MenuItem;
    }

    private string GetDefaultTitle(AccountField colType)
    {
        return colType.ToString();
    }

    protected void OnBindingComplete(object o, DataGridViewBindingCompleteEventArgs args)
    {
        if (GridColumn != null)
        {
            GridColumn.Visible = VisibleFlag;
        }
    }

    private void OnMenuItemCheckStateChanged(object o, EventArgs args)
    {
        VisibleFlag = MenuItem.Checked;
        GridColumn.Visible = VisibleFlag;
        // Hiding a column from the menu also turns off its sync, and showing it turns sync back
        // on.
        SyncEnabled = VisibleFlag;
    }

    public virtual void Bind(DataColumnCollection column)
    {
        DataColumn col = new DataColumn();
        col.ColumnName = SourceDescriptor.ToString();
        col.DataType = Type.GetType(DataTypeName);
        column.Add(col);
    }

    public virtual void Bind(DataGridView dgv)
    {
        GridColumn = new DataGridViewTextBoxColumn();
        // The grid column takes its name and property from SourceDescriptor, the same name
        // Bind(DataColumnCollection) gives the DataColumn. This is what links the two.
        GridColumn.DataPropertyName = SourceDescriptor.ToString();
        GridColumn.Name = SourceDescriptor.ToString();
        GridColumn.HeaderText = TitleText;
        GridColumn.Visible = VisibleFlag;
        GridColumn.Width = GetWidth();
        dgv.Columns.Add(GridColumn);
        GridColumn.Visible = VisibleFlag;
        // After every binding pass the column's visibility is set back to VisibleFlag.
        dgv.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(OnBindingComplete);
    }
}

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
    private Settings2 account;
    private string emptyMessage = StringResolver.ResolveString(1318548604);
    private string mismatchMessage = StringResolver.ResolveString(1318548509);

    public PasswordChangeForm()
    {
        InitializeComponent();
        confirmBox.Text = string.Empty;
        passwordBox.Text = string.Empty;
    }

    protected override void Dispose(bool flag)
    {
        if (flag && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(flag);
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
        cancelButton.Image = (System.Drawing.Image)Resources2.BitmapResource04();
        cancelButton.ImageAlign = System.Drawing.ContentAlignment.TopRight;
        cancelButton.Location = new System.Drawing.Point(180, 99);
        cancelButton.Name = StringResolver.ResolveString(1318549473);
        cancelButton.Size = new System.Drawing.Size(75, 23);
        cancelButton.TabIndex = 4;
        cancelButton.Text = StringResolver.ResolveString(1318549396);
        cancelButton.UseVisualStyleBackColor = true;
        pictureBox.Image = (System.Drawing.Image)Resources2.BitmapResource18();
        pictureBox.InitialImage = ((System.Drawing.Image)(resources.GetObject(StringResolver.ResolveString(1318548714))));
        pictureBox.Location = new System.Drawing.Point(11, 12);
        pictureBox.Name = StringResolver.ResolveString(1318548617);
        pictureBox.Size = new System.Drawing.Size(55, 50);
        pictureBox.TabIndex = 9;
        pictureBox.TabStop = false;
        goButton.Image = (System.Drawing.Image)Resources2.BitmapResource11();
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

    public Settings2 GetAccount()
    {
        return account;
    }

    public void SetAccount(Settings2 dbm)
    {
        account = dbm;
    }

    private void OnGoClick(object o, EventArgs args)
    {
        // An empty password is rejected before the two boxes are compared.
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
            account.SetAccountName(passwordBox.Text);
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    private void OnPasswordKeyPress(object o, KeyPressEventArgs args)
    {
        if (args.KeyChar == '\r')
        {
            // Pressing Enter in the password box moves focus to the confirm box.
            confirmBox.Focus();
        }
    }

    private void OnConfirmKeyPress(object o, KeyPressEventArgs args)
    {
        if (args.KeyChar == '\r')
        {
            // Pressing Enter in the confirm box submits like the Go button. OnGoClick does not
            // read its sender or args, so nulls are passed.
            OnGoClick(null, null);
        }
    }

    private void OnFormLoad(object o, EventArgs args)
    {
        try
        {
            // Replaces the designer texts with ones read from an XML file. ReadToFollowing only
            // moves forward, so the elements must appear in the file in this order.
            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(StringResolver.ResolveString(1318549155) + account.GetLastDataFile());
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
        // Runs whether or not the XML load succeeded.
        WindowPositioner.PositionBottomRight(this);
    }
}

public abstract class ChangeTracker : IToggleable
{
    protected DataTable Table;
    private bool dirty = false;

    public ChangeTracker(DataTable dt)
    {
        Table = dt;
    }

    protected DataRow FindRow(int databaseId)
    {
        foreach (DataRow row in Table.Rows)
        {
            // Deleted rows are skipped because reading a field of a deleted DataRow throws.
            if (row.RowState == DataRowState.Deleted)
            {
                continue;
            }
            // Both sides are compared as strings, so the match does not depend on the column's
            // boxed type. For example, a stored 42L gives "42", which equals databaseId 42. The
            // first match wins.
            if (row[StringResolver.ResolveString(1318548393)].ToString() == databaseId.ToString())
            {
                return row;
            }
        }
        return null;
    }

    public bool IsEnabled()
    {
        return dirty;
    }

    public void SetEnabled(bool dirtyValue)
    {
        dirty = dirtyValue;
    }

    public virtual void MarkDirty()
    {
        dirty = true;
    }

    public virtual void Reset()
    {
        dirty = false;
    }
}

internal sealed class DefaultGridColumn : GridColumnBase
{
    public DefaultGridColumn(AccountField valueEnum)
        : base(valueEnum)
    {
    }
}

public sealed class RowSnapshot : ChangeTracker
{
    private object[] originalValues;
    private object[] snapshotValues;
    private int rowId;

    public RowSnapshot(DataTable dt, int id)
        : base(dt)
    {
        rowId = id;
        // The row must exist and must not be deleted, because FindRow returns null in either case.
        DataRow row = FindRow(id);
        originalValues = new object[row.ItemArray.Length];
        row.ItemArray.CopyTo(originalValues, 0);
    }

    public void TakeSnapshot()
    {
        DataRow row = FindRow(rowId);
        snapshotValues = new object[row.ItemArray.Length];
        row.ItemArray.CopyTo(snapshotValues, 0);
    }

    public override void MarkDirty()
    {
        // Puts the row back to the values captured at construction. AcceptChanges then commits
        // them, so the table does not report the row as Modified. The dirty flag is set only after
        // the restore has succeeded.
        FindRow(rowId).ItemArray = originalValues;
        Table.AcceptChanges();
        base.MarkDirty();
    }

    public override void Reset()
    {
        // snapshotValues is assigned only in TakeSnapshot, so that must run before Reset.
        FindRow(rowId).ItemArray = snapshotValues;
        Table.AcceptChanges();
        base.Reset();
    }
}
