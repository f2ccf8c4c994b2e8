/*
 * Main tray window. It builds the entry table and hands it to an EntryManager for the grid and to
 * an EntryStore that loads and saves it. It shows the selected row's fields in read-only boxes
 * with copy buttons. Toolbar, popup strip and tray menu items all route to the same click
 * handlers, and the undo buttons follow the store's UndoManager through a change callback. The
 * window grows upward from a fixed bottom edge when the grid is expanded, and it hides instead of
 * minimizing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

public sealed class MainForm : Form
{
    private System.ComponentModel.IContainer components;
    private DataGridView dataGridViewEntries;
    private ToolStripButton toolStripButtonAdd;
    private ToolStripButton toolStripButtonEdit;
    private ToolStripButton toolStripButtonDelete;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripButton toolStripButtonUndo;
    private ToolStripButton toolStripButtonRedo;
    private ToolStripButton toolStripButtonOptions;
    private ToolStripButton toolStripButtonWebsite;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripButton toolStripButtonAbout;
    private ToolStrip toolStripMain;
    private NotifyIcon notifyIcon1;
    private ContextMenuStrip contextMenuStrip1;
    private ToolStripMenuItem contextMenuItemHide;
    private ToolStripMenuItem contextMenuItemExit;
    private ToolStripSeparator contextMenuStripSeparator1;
    private ToolStripMenuItem contextMenuItemOptions;
    private ToolStripMenuItem contextMenuItemWebsite;
    private ToolStripMenuItem contextMenuItemAbout;
    private ToolStripSeparator contextMenuStripSeparator2;
    private ToolStripMenuItem contextMenuItemCenter;
    private ToolStripMenuItem contextMenuItemShow;
    private ToolStripButton toolStripButtonSaveAs;
    private ToolStripButton toolStripButtonLoad;
    private ToolStrip toolStripPopup;
    private ToolStripButton toolStripButtonPopupShow;
    private ToolStripButton toolStripButtonPopupUp;
    private ToolStripButton toolStripButtonPopupDown;
    private ToolStripButton toolStripButtonPopupAdd;
    private ToolStripButton toolStripButtonPopupEdit;
    private ToolStripButton toolStripButtonPopupDelete;
    private ToolStripButton toolStripButtonPopupOptions;
    private Label labelUser;
    protected TextBox userBox;
    private Label labelLink;
    private Label labelPassword;
    private Label labelLogin;
    private Label labelTitle;
    protected TextBox linkBox;
    protected TextBox passwordBox;
    protected TextBox loginBox;
    protected TextBox titleBox;
    private Button buttonCopyTitle;
    private Button buttonCopyLogin;
    private Button buttonCopyLink;
    private Button buttonCopyUser;
    private Button buttonCopyPassword;
    private Button buttonShowPassword;
    private ToolStripButton toolStripButtonPopupOpenLink;
    private ToolStripButton toolStripButtonPopupWebsite;
    private ToolStripSplitButton toolStripSplitButtonPopupSaveAs;
    private ToolStripMenuItem saveEntriesAsToolStripMenuItem1;
    private ToolStripMenuItem loadEntriesFromToolStripMenuItem1;
    /// <summary>
    /// Created in Initialize and shared with entryManager and entryStore, so all three see the same
    /// rows.
    /// </summary>
    private DataTable data;
    private EntryManager entryManager;
    private EntryStore entryStore;
    private Settings2 settings;
    /// <summary>
    /// Starts true, so the first Load expands the grid.
    /// </summary>
    private bool expanded = true;
    /// <summary>
    /// True means the detail password box masks its text; buttonShowPassword flips it.
    /// </summary>
    private bool hidePasswordText = true;
    /// <summary>
    /// Defaults that stay in use until SetMenuLabels replaces them from the locale file.
    /// </summary>
    private string unsavedChangesMessage = StringResolver.ResolveString(1318543506);
    private string unsavedChangesCaption = StringResolver.ResolveString(1318543522);
    private string unlicensedMessage = StringResolver.ResolveString(1318543449);
    private string saveSuccessMessage = StringResolver.ResolveString(1318547409);
    private string saveFailMessage = StringResolver.ResolveString(1318547442);
    public MainForm()
    {
        InitializeComponent();
        // Starts at the minimum height; Load then sizes the grid area.
        this.Height = this.MinimumSize.Height;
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
        this.components = new System.ComponentModel.Container();
        DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        this.dataGridViewEntries = new System.Windows.Forms.DataGridView();
        this.toolStripMain = new System.Windows.Forms.ToolStrip();
        this.toolStripButtonAdd = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonEdit = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripButtonUndo = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonRedo = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripButtonSaveAs = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonLoad = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonOptions = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonWebsite = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonAbout = new System.Windows.Forms.ToolStripButton();
        this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
        this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.contextMenuItemShow = new System.Windows.Forms.ToolStripMenuItem();
        this.contextMenuItemHide = new System.Windows.Forms.ToolStripMenuItem();
        this.contextMenuItemCenter = new System.Windows.Forms.ToolStripMenuItem();
        this.contextMenuStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.contextMenuItemOptions = new System.Windows.Forms.ToolStripMenuItem();
        this.contextMenuItemWebsite = new System.Windows.Forms.ToolStripMenuItem();
        this.contextMenuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
        this.contextMenuStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.contextMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripPopup = new System.Windows.Forms.ToolStrip();
        this.toolStripButtonPopupShow = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonPopupOpenLink = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonPopupUp = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonPopupDown = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonPopupAdd = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonPopupEdit = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonPopupDelete = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonPopupOptions = new System.Windows.Forms.ToolStripButton();
        this.toolStripSplitButtonPopupSaveAs = new System.Windows.Forms.ToolStripSplitButton();
        this.saveEntriesAsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        this.loadEntriesFromToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripButtonPopupWebsite = new System.Windows.Forms.ToolStripButton();
        this.labelUser = new System.Windows.Forms.Label();
        this.userBox = new System.Windows.Forms.TextBox();
        this.labelLink = new System.Windows.Forms.Label();
        this.labelPassword = new System.Windows.Forms.Label();
        this.labelLogin = new System.Windows.Forms.Label();
        this.labelTitle = new System.Windows.Forms.Label();
        this.linkBox = new System.Windows.Forms.TextBox();
        this.passwordBox = new System.Windows.Forms.TextBox();
        this.loginBox = new System.Windows.Forms.TextBox();
        this.titleBox = new System.Windows.Forms.TextBox();
        this.buttonCopyTitle = new System.Windows.Forms.Button();
        this.buttonCopyLogin = new System.Windows.Forms.Button();
        this.buttonCopyLink = new System.Windows.Forms.Button();
        this.buttonCopyUser = new System.Windows.Forms.Button();
        this.buttonCopyPassword = new System.Windows.Forms.Button();
        this.buttonShowPassword = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEntries)).BeginInit();
        this.toolStripMain.SuspendLayout();
        this.contextMenuStrip1.SuspendLayout();
        this.toolStripPopup.SuspendLayout();
        this.SuspendLayout();
        // 
        // dataGridViewEntries
        // 
        this.dataGridViewEntries.AllowUserToAddRows = false;
        this.dataGridViewEntries.AllowUserToResizeRows = false;
        this.dataGridViewEntries.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.dataGridViewEntries.BackgroundColor = System.Drawing.Color.White;
        this.dataGridViewEntries.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.dataGridViewEntries.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
        this.dataGridViewEntries.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.dataGridViewEntries.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        this.dataGridViewEntries.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(1);
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.dataGridViewEntries.DefaultCellStyle = dataGridViewCellStyle2;
        this.dataGridViewEntries.Location = new System.Drawing.Point(0, 0);
        this.dataGridViewEntries.MultiSelect = false;
        this.dataGridViewEntries.Name = "dataGridViewEntries";
        this.dataGridViewEntries.ReadOnly = true;
        dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.dataGridViewEntries.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
        this.dataGridViewEntries.RowHeadersVisible = false;
        this.dataGridViewEntries.RowHeadersWidth = 4;
        this.dataGridViewEntries.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        this.dataGridViewEntries.RowTemplate.Height = 20;
        this.dataGridViewEntries.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.dataGridViewEntries.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dataGridViewEntries.ShowEditingIcon = false;
        this.dataGridViewEntries.Size = new System.Drawing.Size(307, 9);
        this.dataGridViewEntries.StandardTab = true;
        this.dataGridViewEntries.TabIndex = 0;
        this.dataGridViewEntries.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewEntries_CellFormatting);
        this.dataGridViewEntries.SelectionChanged += new System.EventHandler(this.dataGridViewEntries_SelectionChanged);
        this.dataGridViewEntries.MouseEnter += new System.EventHandler(this.MainForm_MouseEnter);
        this.dataGridViewEntries.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEntries_CellContentClick);
        // 
        // toolStripMain
        // 
        this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripButtonAdd,
        this.toolStripButtonEdit,
        this.toolStripButtonDelete,
        this.toolStripSeparator1,
        this.toolStripButtonUndo,
        this.toolStripButtonRedo,
        this.toolStripSeparator2,
        this.toolStripButtonSaveAs,
        this.toolStripButtonLoad,
        this.toolStripButtonOptions,
        this.toolStripButtonWebsite,
        this.toolStripButtonAbout});
        this.toolStripMain.Location = new System.Drawing.Point(0, 0);
        this.toolStripMain.Name = "toolStripMain";
        this.toolStripMain.Size = new System.Drawing.Size(334, 25);
        this.toolStripMain.Stretch = true;
        this.toolStripMain.TabIndex = 1;
        this.toolStripMain.Text = "ToolStrip1";
        this.toolStripMain.Visible = false;
        this.toolStripMain.MouseEnter += new System.EventHandler(this.MainForm_MouseEnter);
        // 
        // toolStripButtonAdd
        // 
        this.toolStripButtonAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonAdd.Image = Resources2.BitmapResource03();
        this.toolStripButtonAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonAdd.Name = "toolStripButtonAdd";
        this.toolStripButtonAdd.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonAdd.Text = "Add";
        this.toolStripButtonAdd.Click += new System.EventHandler(this.toolStripButtonAdd_Click);
        // 
        // toolStripButtonEdit
        // 
        this.toolStripButtonEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonEdit.Image = Resources2.BitmapResource06();
        this.toolStripButtonEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonEdit.Name = "toolStripButtonEdit";
        this.toolStripButtonEdit.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonEdit.Text = "Edit";
        this.toolStripButtonEdit.Click += new System.EventHandler(this.toolStripButtonEdit_Click);
        // 
        // toolStripButtonDelete
        // 
        this.toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonDelete.Image = Resources2.BitmapResource05();
        this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonDelete.Name = StringResolver.ResolveString(1318549663);
        this.toolStripButtonDelete.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonDelete.Text = StringResolver.ResolveString(1318549688);
        this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
        // 
        // toolStripButtonUndo
        // 
        this.toolStripButtonUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonUndo.Image = Resources2.BitmapResource17();
        this.toolStripButtonUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonUndo.Name = StringResolver.ResolveString(1318549599);
        this.toolStripButtonUndo.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonUndo.Text = StringResolver.ResolveString(1318549616);
        this.toolStripButtonUndo.Click += new System.EventHandler(this.UndoTriggeredHandler);
        // 
        // toolStripButtonRedo
        // 
        this.toolStripButtonRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonRedo.Image = Resources2.BitmapResource13();
        this.toolStripButtonRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonRedo.Name = StringResolver.ResolveString(1318549627);
        this.toolStripButtonRedo.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonRedo.Text = StringResolver.ResolveString(1318549612);
        this.toolStripButtonRedo.Click += new System.EventHandler(this.RedoTriggeredHandler);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
        // 
        // toolStripButtonSaveAs
        // 
        this.toolStripButtonSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonSaveAs.Image = Resources2.BitmapResource07();
        this.toolStripButtonSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonSaveAs.Name = "toolStripButtonSaveAs";
        this.toolStripButtonSaveAs.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonSaveAs.Text = "Save Entries As...";
        this.toolStripButtonSaveAs.Click += new System.EventHandler(this.saveEntriesAsToolStripMenuItem_Click);
        // 
        // toolStripButtonLoad
        // 
        this.toolStripButtonLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonLoad.Image = Resources2.BitmapResource10();
        this.toolStripButtonLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonLoad.Name = StringResolver.ResolveString(1318545361);
        this.toolStripButtonLoad.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonLoad.Text = "Load Entries From...";
        this.toolStripButtonLoad.Click += new System.EventHandler(this.loadEntriesFromToolStripMenuItem_Click);
        // 
        // toolStripButtonOptions
        // 
        this.toolStripButtonOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonOptions.Image = Resources2.BitmapResource12();
        this.toolStripButtonOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonOptions.Name = "toolStripButtonOptions";
        this.toolStripButtonOptions.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonOptions.Text = "Options";
        this.toolStripButtonOptions.Click += new System.EventHandler(this.toolStripButtonOptions_Click);
        // 
        // toolStripButtonWebsite
        // 
        this.toolStripButtonWebsite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonWebsite.Image = Resources2.BitmapResource08();
        this.toolStripButtonWebsite.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonWebsite.Name = StringResolver.ResolveString(1318545381);
        this.toolStripButtonWebsite.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonWebsite.Text = StringResolver.ResolveString(1318545302);
        this.toolStripButtonWebsite.Click += new System.EventHandler(this.toolStripButtonWebsite_Click);
        // 
        // toolStripButtonAbout
        // 
        this.toolStripButtonAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonAbout.Image = Resources2.BitmapResource02();
        this.toolStripButtonAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonAbout.Name = StringResolver.ResolveString(1318545281);
        this.toolStripButtonAbout.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonAbout.Text = StringResolver.ResolveString(1318545331);
        this.toolStripButtonAbout.Click += new System.EventHandler(this.toolStripButtonAbout_Click);
        // 
        // notifyIcon1
        // 
        this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
        this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
        this.notifyIcon1.Text = StringResolver.ResolveString(1318548551);
        this.notifyIcon1.Visible = true;
        this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Tray_MouseClick);
        this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Tray_MouseClick);
        // 
        // contextMenuStrip1
        // 
        this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.contextMenuItemShow,
        this.contextMenuItemHide,
        this.contextMenuItemCenter,
        this.contextMenuStripSeparator1,
        this.contextMenuItemOptions,
        this.contextMenuItemWebsite,
        this.contextMenuItemAbout,
        this.contextMenuStripSeparator2,
        this.contextMenuItemExit});
        this.contextMenuStrip1.Name = "contextMenuStrip1";
        this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
        this.contextMenuStrip1.Size = new System.Drawing.Size(153, 170);
        // 
        // contextMenuItemShow
        // 
        this.contextMenuItemShow.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
        this.contextMenuItemShow.ForeColor = System.Drawing.SystemColors.ControlText;
        this.contextMenuItemShow.Image = Resources2.BitmapResource16();
        this.contextMenuItemShow.Name = "contextMenuItemShow";
        this.contextMenuItemShow.Size = new System.Drawing.Size(152, 22);
        this.contextMenuItemShow.Text = "Show";
        this.contextMenuItemShow.Click += new System.EventHandler(this.ContextMenuItemHidden_Click);
        // 
        // contextMenuItemHide
        // 
        this.contextMenuItemHide.Image = Resources2.BitmapResource09();
        this.contextMenuItemHide.Name = "contextMenuItemHide";
        this.contextMenuItemHide.Size = new System.Drawing.Size(152, 22);
        this.contextMenuItemHide.Text = "Hide";
        this.contextMenuItemHide.Click += new System.EventHandler(this.ContextMenuItemHidden_Click);
        // 
        // contextMenuItemCenter
        // 
        this.contextMenuItemCenter.Image = Resources2.BitmapResource15();
        this.contextMenuItemCenter.Name = StringResolver.ResolveString(1318545192);
        this.contextMenuItemCenter.Size = new System.Drawing.Size(152, 22);
        this.contextMenuItemCenter.Text = StringResolver.ResolveString(1318545100);
        this.contextMenuItemCenter.Click += new System.EventHandler(this.contextMenuItemCenter_Click);
        // 
        // contextMenuStripSeparator1
        // 
        this.contextMenuStripSeparator1.Name = "contextMenuStripSeparator1";
        this.contextMenuStripSeparator1.Size = new System.Drawing.Size(149, 6);
        // 
        // contextMenuItemOptions
        // 
        this.contextMenuItemOptions.Image = Resources2.BitmapResource12();
        this.contextMenuItemOptions.Name = "contextMenuItemOptions";
        this.contextMenuItemOptions.Size = new System.Drawing.Size(152, 22);
        this.contextMenuItemOptions.Text = "Options";
        this.contextMenuItemOptions.Click += new System.EventHandler(this.toolStripButtonOptions_Click);
        // 
        // contextMenuItemWebsite
        // 
        this.contextMenuItemWebsite.Image = Resources2.BitmapResource08();
        this.contextMenuItemWebsite.Name = StringResolver.ResolveString(1318545081);
        this.contextMenuItemWebsite.Size = new System.Drawing.Size(152, 22);
        this.contextMenuItemWebsite.Text = StringResolver.ResolveString(1318545302);
        this.contextMenuItemWebsite.Click += new System.EventHandler(this.toolStripButtonWebsite_Click);
        // 
        // contextMenuItemAbout
        // 
        this.contextMenuItemAbout.Image = Resources2.BitmapResource02();
        this.contextMenuItemAbout.Name = StringResolver.ResolveString(1318544981);
        this.contextMenuItemAbout.Size = new System.Drawing.Size(152, 22);
        this.contextMenuItemAbout.Text = StringResolver.ResolveString(1318545331);
        this.contextMenuItemAbout.Click += new System.EventHandler(this.toolStripButtonAbout_Click);
        // 
        // contextMenuStripSeparator2
        // 
        this.contextMenuStripSeparator2.Name = StringResolver.ResolveString(1318545010);
        this.contextMenuStripSeparator2.Size = new System.Drawing.Size(149, 6);
        // 
        // contextMenuItemExit
        // 
        this.contextMenuItemExit.Image = Resources2.BitmapResource04();
        this.contextMenuItemExit.Name = "contextMenuItemExit";
        this.contextMenuItemExit.Size = new System.Drawing.Size(152, 22);
        this.contextMenuItemExit.Text = "Exit";
        this.contextMenuItemExit.Click += new System.EventHandler(this.contextMenuItemExit_Click);
        // 
        // toolStripPopup
        // 
        this.toolStripPopup.BackColor = System.Drawing.Color.White;
        this.toolStripPopup.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.toolStripPopup.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStripPopup.ImageScalingSize = new System.Drawing.Size(24, 24);
        this.toolStripPopup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripButtonPopupShow,
        this.toolStripButtonPopupOpenLink,
        this.toolStripButtonPopupUp,
        this.toolStripButtonPopupDown,
        this.toolStripButtonPopupAdd,
        this.toolStripButtonPopupEdit,
        this.toolStripButtonPopupDelete,
        this.toolStripButtonPopupOptions,
        this.toolStripSplitButtonPopupSaveAs,
        this.toolStripButtonPopupWebsite});
        this.toolStripPopup.Location = new System.Drawing.Point(0, 137);
        this.toolStripPopup.Name = "ToolStrip1";
        this.toolStripPopup.Size = new System.Drawing.Size(307, 31);
        this.toolStripPopup.TabIndex = 33;
        this.toolStripPopup.Text = "ToolStrip1";
        this.toolStripPopup.MouseEnter += new System.EventHandler(this.MainForm_MouseEnter);
        // 
        // toolStripButtonPopupShow
        // 
        this.toolStripButtonPopupShow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonPopupShow.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPopupShow.Image")));
        this.toolStripButtonPopupShow.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonPopupShow.Name = "toolStripButtonPopupShow";
        this.toolStripButtonPopupShow.Size = new System.Drawing.Size(28, 28);
        this.toolStripButtonPopupShow.Text = "Show/Hide";
        this.toolStripButtonPopupShow.Click += new System.EventHandler(this.toolStripButtonPopupShow_Click);
        // 
        // toolStripButtonPopupOpenLink
        // 
        this.toolStripButtonPopupOpenLink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonPopupOpenLink.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.ResolveString(1318544798))));
        this.toolStripButtonPopupOpenLink.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonPopupOpenLink.Name = StringResolver.ResolveString(1318544807);
        this.toolStripButtonPopupOpenLink.Size = new System.Drawing.Size(28, 28);
        this.toolStripButtonPopupOpenLink.Text = "Show/Hide";
        this.toolStripButtonPopupOpenLink.Click += new System.EventHandler(this.toolStripButtonPopupOpenLink_Click);
        // 
        // toolStripButtonPopupUp
        // 
        this.toolStripButtonPopupUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonPopupUp.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.ResolveString(1318544714))));
        this.toolStripButtonPopupUp.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonPopupUp.Name = StringResolver.ResolveString(1318544746);
        this.toolStripButtonPopupUp.Size = new System.Drawing.Size(28, 28);
        this.toolStripButtonPopupUp.Text = StringResolver.ResolveString(1318544644);
        this.toolStripButtonPopupUp.Click += new System.EventHandler(this.toolStripButtonUp_Click);
        // 
        // toolStripButtonPopupDown
        // 
        this.toolStripButtonPopupDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonPopupDown.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.ResolveString(1318544699))));
        this.toolStripButtonPopupDown.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonPopupDown.Name = StringResolver.ResolveString(1318544604);
        this.toolStripButtonPopupDown.Size = new System.Drawing.Size(28, 28);
        this.toolStripButtonPopupDown.Text = StringResolver.ResolveString(1318544631);
        this.toolStripButtonPopupDown.Click += new System.EventHandler(this.toolStripButtonDown_Click);
        // 
        // toolStripButtonPopupAdd
        // 
        this.toolStripButtonPopupAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonPopupAdd.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.ResolveString(1318544622))));
        this.toolStripButtonPopupAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonPopupAdd.Name = "toolStripButtonPopupAdd";
        this.toolStripButtonPopupAdd.Size = new System.Drawing.Size(28, 28);
        this.toolStripButtonPopupAdd.Text = "Add New";
        this.toolStripButtonPopupAdd.Click += new System.EventHandler(this.toolStripButtonAdd_Click);
        // 
        // toolStripButtonPopupEdit
        // 
        this.toolStripButtonPopupEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonPopupEdit.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.ResolveString(1318544477))));
        this.toolStripButtonPopupEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonPopupEdit.Name = "toolStripButtonPopupEdit";
        this.toolStripButtonPopupEdit.Size = new System.Drawing.Size(28, 28);
        this.toolStripButtonPopupEdit.Text = StringResolver.ResolveString(1318544407);
        this.toolStripButtonPopupEdit.Click += new System.EventHandler(this.toolStripButtonEdit_Click);
        // 
        // toolStripButtonPopupDelete
        // 
        this.toolStripButtonPopupDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonPopupDelete.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.ResolveString(1318544398))));
        this.toolStripButtonPopupDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonPopupDelete.Name = StringResolver.ResolveString(1318544336);
        this.toolStripButtonPopupDelete.Size = new System.Drawing.Size(28, 28);
        this.toolStripButtonPopupDelete.Text = StringResolver.ResolveString(1318544332);
        this.toolStripButtonPopupDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
        // 
        // toolStripButtonPopupOptions
        // 
        this.toolStripButtonPopupOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonPopupOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.ResolveString(1318544355))));
        this.toolStripButtonPopupOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonPopupOptions.Name = StringResolver.ResolveString(1318544262);
        this.toolStripButtonPopupOptions.Size = new System.Drawing.Size(28, 28);
        this.toolStripButtonPopupOptions.Text = StringResolver.ResolveString(1318544291);
        this.toolStripButtonPopupOptions.Click += new System.EventHandler(this.toolStripButtonOptions_Click);
        // 
        // toolStripSplitButtonPopupSaveAs
        // 
        this.toolStripSplitButtonPopupSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripSplitButtonPopupSaveAs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.saveEntriesAsToolStripMenuItem1,
        this.loadEntriesFromToolStripMenuItem1});
        this.toolStripSplitButtonPopupSaveAs.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.ResolveString(1318544218))));
        this.toolStripSplitButtonPopupSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripSplitButtonPopupSaveAs.Name = "toolStripSplitButtonPopupSaveAs";
        this.toolStripSplitButtonPopupSaveAs.Size = new System.Drawing.Size(40, 28);
        this.toolStripSplitButtonPopupSaveAs.Text = "Save As";
        // 
        // saveEntriesAsToolStripMenuItem1
        // 
        this.saveEntriesAsToolStripMenuItem1.Name = "saveEntriesAsToolStripMenuItem1";
        this.saveEntriesAsToolStripMenuItem1.Size = new System.Drawing.Size(117, 22);
        this.saveEntriesAsToolStripMenuItem1.Text = "Save Entries As...";
        this.saveEntriesAsToolStripMenuItem1.Click += new System.EventHandler(this.saveEntriesAsToolStripMenuItem_Click);
        // 
        // loadEntriesFromToolStripMenuItem1
        // 
        this.loadEntriesFromToolStripMenuItem1.Name = "loadEntriesFromToolStripMenuItem1";
        this.loadEntriesFromToolStripMenuItem1.Size = new System.Drawing.Size(117, 22);
        this.loadEntriesFromToolStripMenuItem1.Text = "Load Entries From...";
        this.loadEntriesFromToolStripMenuItem1.Click += new System.EventHandler(this.loadEntriesFromToolStripMenuItem_Click);
        // 
        // toolStripButtonPopupWebsite
        // 
        this.toolStripButtonPopupWebsite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonPopupWebsite.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.ResolveString(1318544102))));
        this.toolStripButtonPopupWebsite.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonPopupWebsite.Name = StringResolver.ResolveString(1318544006);
        this.toolStripButtonPopupWebsite.Size = new System.Drawing.Size(28, 28);
        this.toolStripButtonPopupWebsite.Text = "Show/Hide";
        this.toolStripButtonPopupWebsite.Click += new System.EventHandler(this.toolStripButtonWebsite_Click);
        // 
        // labelUser
        // 
        this.labelUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.labelUser.AutoSize = true;
        this.labelUser.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.labelUser.Location = new System.Drawing.Point(157, 10);
        this.labelUser.Name = StringResolver.ResolveString(1318549186);
        this.labelUser.Size = new System.Drawing.Size(58, 13);
        this.labelUser.TabIndex = 32;
        this.labelUser.Text = StringResolver.ResolveString(1318549239);
        // 
        // userBox
        // 
        this.userBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.userBox.BackColor = System.Drawing.Color.White;
        this.userBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.userBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.userBox.Location = new System.Drawing.Point(185, 26);
        this.userBox.Name = StringResolver.ResolveString(1318549223);
        this.userBox.ReadOnly = true;
        this.userBox.Size = new System.Drawing.Size(110, 22);
        this.userBox.TabIndex = 24;
        this.userBox.Text = StringResolver.ResolveString(1318544032);
        // 
        // labelLink
        // 
        this.labelLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.labelLink.AutoSize = true;
        this.labelLink.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.labelLink.Location = new System.Drawing.Point(-1, 89);
        this.labelLink.Name = StringResolver.ResolveString(1318549280);
        this.labelLink.Size = new System.Drawing.Size(51, 13);
        this.labelLink.TabIndex = 31;
        this.labelLink.Text = StringResolver.ResolveString(1318549203);
        // 
        // labelPassword
        // 
        this.labelPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.labelPassword.AutoSize = true;
        this.labelPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.labelPassword.Location = new System.Drawing.Point(157, 49);
        this.labelPassword.Name = StringResolver.ResolveString(1318549277);
        this.labelPassword.Size = new System.Drawing.Size(53, 13);
        this.labelPassword.TabIndex = 30;
        this.labelPassword.Text = "Password";
        // 
        // labelLogin
        // 
        this.labelLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.labelLogin.AutoSize = true;
        this.labelLogin.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.labelLogin.Location = new System.Drawing.Point(-1, 49);
        this.labelLogin.Name = StringResolver.ResolveString(1318549344);
        this.labelLogin.Size = new System.Drawing.Size(33, 13);
        this.labelLogin.TabIndex = 29;
        this.labelLogin.Text = StringResolver.ResolveString(1318549265);
        // 
        // labelTitle
        // 
        this.labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.labelTitle.AutoSize = true;
        this.labelTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.labelTitle.Location = new System.Drawing.Point(-1, 10);
        this.labelTitle.Name = StringResolver.ResolveString(1318549343);
        this.labelTitle.Size = new System.Drawing.Size(47, 13);
        this.labelTitle.TabIndex = 28;
        this.labelTitle.Text = StringResolver.ResolveString(1318549362);
        // 
        // linkBox
        // 
        this.linkBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.linkBox.BackColor = System.Drawing.Color.White;
        this.linkBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.linkBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.linkBox.ForeColor = System.Drawing.SystemColors.HotTrack;
        this.linkBox.Location = new System.Drawing.Point(31, 105);
        this.linkBox.Name = StringResolver.ResolveString(1318549418);
        this.linkBox.ReadOnly = true;
        this.linkBox.Size = new System.Drawing.Size(264, 22);
        this.linkBox.TabIndex = 27;
        this.linkBox.Text = StringResolver.ResolveString(1318544044);
        // 
        // passwordBox
        // 
        this.passwordBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.passwordBox.BackColor = System.Drawing.Color.White;
        this.passwordBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.passwordBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.passwordBox.Location = new System.Drawing.Point(185, 65);
        this.passwordBox.Name = StringResolver.ResolveString(1318549428);
        this.passwordBox.ReadOnly = true;
        this.passwordBox.Size = new System.Drawing.Size(80, 22);
        this.passwordBox.TabIndex = 26;
        this.passwordBox.Text = StringResolver.ResolveString(1318543944);
        this.passwordBox.UseSystemPasswordChar = true;
        // 
        // loginBox
        // 
        this.loginBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.loginBox.BackColor = System.Drawing.Color.White;
        this.loginBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.loginBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.loginBox.Location = new System.Drawing.Point(31, 65);
        this.loginBox.Name = StringResolver.ResolveString(1318549377);
        this.loginBox.ReadOnly = true;
        this.loginBox.Size = new System.Drawing.Size(106, 22);
        this.loginBox.TabIndex = 25;
        this.loginBox.Text = StringResolver.ResolveString(1318543992);
        // 
        // titleBox
        // 
        this.titleBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.titleBox.BackColor = System.Drawing.Color.White;
        this.titleBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.titleBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.titleBox.Location = new System.Drawing.Point(31, 27);
        this.titleBox.Name = StringResolver.ResolveString(1318549460);
        this.titleBox.ReadOnly = true;
        this.titleBox.Size = new System.Drawing.Size(106, 22);
        this.titleBox.TabIndex = 23;
        this.titleBox.Text = StringResolver.ResolveString(1318543977);
        // 
        // buttonCopyTitle
        // 
        this.buttonCopyTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.buttonCopyTitle.BackColor = System.Drawing.Color.White;
        this.buttonCopyTitle.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.ResolveString(1318543894))));
        this.buttonCopyTitle.Location = new System.Drawing.Point(2, 26);
        this.buttonCopyTitle.Name = StringResolver.ResolveString(1318543928);
        this.buttonCopyTitle.Size = new System.Drawing.Size(23, 23);
        this.buttonCopyTitle.TabIndex = 34;
        this.buttonCopyTitle.UseVisualStyleBackColor = false;
        this.buttonCopyTitle.Click += new System.EventHandler(this.buttonCopyTitle_Click);
        // 
        // buttonCopyLogin
        // 
        this.buttonCopyLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.buttonCopyLogin.BackColor = System.Drawing.Color.White;
        this.buttonCopyLogin.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.ResolveString(1318543828))));
        this.buttonCopyLogin.Location = new System.Drawing.Point(2, 65);
        this.buttonCopyLogin.Name = StringResolver.ResolveString(1318543820);
        this.buttonCopyLogin.Size = new System.Drawing.Size(23, 23);
        this.buttonCopyLogin.TabIndex = 35;
        this.buttonCopyLogin.UseVisualStyleBackColor = false;
        this.buttonCopyLogin.Click += new System.EventHandler(this.buttonCopyLogin_Click);
        // 
        // buttonCopyLink
        // 
        this.buttonCopyLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.buttonCopyLink.BackColor = System.Drawing.Color.White;
        this.buttonCopyLink.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.ResolveString(1318543870))));
        this.buttonCopyLink.Location = new System.Drawing.Point(2, 105);
        this.buttonCopyLink.Name = StringResolver.ResolveString(1318543768);
        this.buttonCopyLink.Size = new System.Drawing.Size(23, 23);
        this.buttonCopyLink.TabIndex = 36;
        this.buttonCopyLink.UseVisualStyleBackColor = false;
        this.buttonCopyLink.Click += new System.EventHandler(this.buttonCopyLink_Click);
        // 
        // buttonCopyUser
        // 
        this.buttonCopyUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.buttonCopyUser.BackColor = System.Drawing.Color.White;
        this.buttonCopyUser.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.ResolveString(1318543756))));
        this.buttonCopyUser.Location = new System.Drawing.Point(156, 26);
        this.buttonCopyUser.Name = StringResolver.ResolveString(1318543696);
        this.buttonCopyUser.Size = new System.Drawing.Size(23, 23);
        this.buttonCopyUser.TabIndex = 37;
        this.buttonCopyUser.UseVisualStyleBackColor = false;
        this.buttonCopyUser.Click += new System.EventHandler(this.buttonCopyUser_Click);
        // 
        // buttonCopyPassword
        // 
        this.buttonCopyPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.buttonCopyPassword.BackColor = System.Drawing.Color.White;
        this.buttonCopyPassword.Image = ((System.Drawing.Image)(resources.GetObject("buttonCopyPassword.Image")));
        this.buttonCopyPassword.Location = new System.Drawing.Point(156, 64);
        this.buttonCopyPassword.Name = "buttonCopyPassword";
        this.buttonCopyPassword.Size = new System.Drawing.Size(23, 23);
        this.buttonCopyPassword.TabIndex = 38;
        this.buttonCopyPassword.UseVisualStyleBackColor = false;
        this.buttonCopyPassword.Click += new System.EventHandler(this.buttonCopyPassword_Click);
        // 
        // buttonShowPassword
        // 
        this.buttonShowPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.buttonShowPassword.BackColor = System.Drawing.Color.White;
        this.buttonShowPassword.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.ResolveString(1318543664))));
        this.buttonShowPassword.Location = new System.Drawing.Point(272, 64);
        this.buttonShowPassword.Name = StringResolver.ResolveString(1318543568);
        this.buttonShowPassword.Size = new System.Drawing.Size(23, 23);
        this.buttonShowPassword.TabIndex = 39;
        this.buttonShowPassword.UseVisualStyleBackColor = false;
        this.buttonShowPassword.Click += new System.EventHandler(this.buttonShowPassword_Click);
        // 
        // MainForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(307, 168);
        this.Controls.Add(this.toolStripPopup);
        this.Controls.Add(this.buttonShowPassword);
        this.Controls.Add(this.buttonCopyPassword);
        this.Controls.Add(this.buttonCopyUser);
        this.Controls.Add(this.buttonCopyLink);
        this.Controls.Add(this.buttonCopyLogin);
        this.Controls.Add(this.buttonCopyTitle);
        this.Controls.Add(this.labelUser);
        this.Controls.Add(this.dataGridViewEntries);
        this.Controls.Add(this.userBox);
        this.Controls.Add(this.labelLink);
        this.Controls.Add(this.labelPassword);
        this.Controls.Add(this.labelLogin);
        this.Controls.Add(this.labelTitle);
        this.Controls.Add(this.linkBox);
        this.Controls.Add(this.passwordBox);
        this.Controls.Add(this.loginBox);
        this.Controls.Add(this.titleBox);
        this.Controls.Add(this.toolStripMain);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MinimumSize = new System.Drawing.Size(315, 195);
        this.Name = StringResolver.ResolveString(1318543562);
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = StringResolver.ResolveString(1318543609);
        this.TopMost = true;
        this.Load += new System.EventHandler(this.MainForm_Load);
        this.ClientSizeChanged += new System.EventHandler(this.MainForm_ClientSizeChanged);
        this.Activated += new System.EventHandler(this.MainForm_Activated);
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEntries)).EndInit();
        this.toolStripMain.ResumeLayout(false);
        this.toolStripMain.PerformLayout();
        this.contextMenuStrip1.ResumeLayout(false);
        this.toolStripPopup.ResumeLayout(false);
        this.toolStripPopup.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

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
    /// settings must be set through SetSettings before the form loads, because Initialize passes it
    /// to EntryStore, whose constructor reads the data file at once.
    /// </summary>
    private void MainForm_Load(object sender, EventArgs e)
    {
        Initialize();
        WindowPositioner.PositionBottomRight(this);
        entryManager.SetProfile(settings);
        // Column widths and titles come from the profile; TopMost follows
        // settings.GetShowStatusBar().
        entryManager.LoadColumnWidths();
        TopMost = settings.GetShowStatusBar();
        SetMenuLabels();
        entryManager.LoadColumnTitles();
        dataGridViewEntries.Refresh();
        entryManager.ApplyChecks();
        if (expanded == false)
        {
            ContractForm();
        }
        else
        {
            ExpandForm();
        }
        // Reapplies the current masking choice to the password box.
        passwordBox.UseSystemPasswordChar = hidePasswordText;
    }
    private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        if (entryStore.IsDirty())
        {
            // Save throws InvalidOperationException when the data file was not read whole.
            if (MessageBox.Show(unsavedChangesMessage, unsavedChangesCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                entryStore.Save();
            }
        }
        // Bounds are stored only in the normal state, so a minimized or maximized window doesn't
        // overwrite them.
        if (this.WindowState == FormWindowState.Normal)
        {
            settings.SetWindowWidth(this.Width);
            settings.SetWindowHeight(this.Height);
            settings.SetWindowLeft(this.Location.X);
            settings.SetWindowTop(this.Location.Y);
        }
        entryManager.SaveColumnWidths(dataGridViewEntries);
        settings.SaveSettings();
    }
    void Initialize()
    {
        data = new DataTable(StringResolver.ResolveString(1318547429));
        dataGridViewEntries.DataSource = data;
        // With AutoGenerateColumns off, only columns added explicitly appear in the grid.
        dataGridViewEntries.AutoGenerateColumns = false;
        entryManager = new EntryManager(dataGridViewEntries, data);
        // EntryStore loads the data file during construction, so the table holds rows from here
        // on.
        entryStore = new EntryStore(data, settings);
        UpdateUndoButton();
        contextMenuItemShow.Visible = false;
        contextMenuItemHide.Visible = true;
        // The callback re-enables Undo and Redo from the stack state after every change.
        entryStore.GetUndoManager().AddChangedHandler(new UndoManager.ChangedHandler(UndoAvailableHandler));
    }
    void UpdateUndoButton()
    {
        toolStripButtonUndo.Enabled = entryStore.GetUndoManager().CanUndo();
        toolStripButtonRedo.Enabled = entryStore.GetUndoManager().CanRedo();
    }
    /// <summary>
    /// Button state isn't refreshed here; the UndoManager's change callback does that.
    /// </summary>
    void UndoTriggeredHandler(object sender, EventArgs e)
    {
        if (entryStore.GetUndoManager().CanUndo())
        {
            entryStore.GetUndoManager().Undo();
        }
    }
    void RedoTriggeredHandler(object sender, EventArgs e)
    {
        if (entryStore.GetUndoManager().CanRedo())
        {
            entryStore.GetUndoManager().Redo();
        }
    }
    void UndoAvailableHandler()
    {
        UpdateUndoButton();
    }
    #region CONTEXT MENU EVENTS
    private void Tray_MouseClick(object sender, MouseEventArgs e)
    {
        // e is null when a menu item calls in. Real clicks other than left are ignored, so a
        // right-click only opens the tray's context menu.
        if (e != null)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
        }
        // The Show and Hide menu items are swapped so only the action that applies is offered.
        if (Visible)
        {
            Visible = false;
            contextMenuItemShow.Visible = true;
            contextMenuItemHide.Visible = false;
        }
        else
        {
            Visible = true;
            WindowState = FormWindowState.Normal;
            Activate();
            contextMenuItemShow.Visible = false;
            contextMenuItemHide.Visible = true;
        }
    }
    private void ContextMenuItemHidden_Click(object sender, EventArgs e)
    {
        // Passing null makes the click count as a left click.
        Tray_MouseClick(sender, null);
    }
    private void contextMenuItemCenter_Click(object sender, EventArgs e)
    {
        CenterToScreen();
    }
    #endregion
    #region TOOLSTRIP EVENTS
    private void toolStripButtonAdd_Click(object sender, EventArgs e)
    {
        entryStore.AddEntry(this);
    }
    private void toolStripButtonEdit_Click(object sender, EventArgs e)
    {
        // The ID text must parse as an int; an empty ID means nothing is selected.
        if (GetCurrentlySelectedEntryId() == string.Empty)
        {
            return;
        }
        entryStore.EditEntry(this, Int32.Parse(GetCurrentlySelectedEntryId()));
    }
    private void toolStripButtonDelete_Click(object sender, EventArgs e)
    {
        string currentId = GetCurrentlySelectedEntryId();
        if (currentId == string.Empty)
        {
            return;
        }
        // The detail boxes are cleared first, since the deleted row's values would otherwise stay
        // on screen.
        titleBox.Text = string.Empty;
        userBox.Text = string.Empty;
        loginBox.Text = string.Empty;
        passwordBox.Text = string.Empty;
        linkBox.Text = string.Empty;
        dataGridViewEntries.BeginEdit(false);
        entryStore.DeleteEntry(Int32.Parse(currentId));
        dataGridViewEntries.EndEdit();
    }
    void contextMenuItemExit_Click(object sender, EventArgs e)
    {
        Application.Exit();
    }
    private void toolStripButtonAbout_Click(object sender, EventArgs e)
    {
        AboutForm aboutForm = new AboutForm();
        aboutForm.SetContext(settings);
        aboutForm.ShowDialog(this);
        aboutForm.Dispose();
    }
    private void toolStripButtonWebsite_Click(object sender, EventArgs e)
    {
        // Opens the resolved address with the shell's default handler.
        System.Diagnostics.Process.Start(StringResolver.ResolveString(1318547348));
    }
    private void toolStripButtonOptions_Click(object sender, EventArgs e)
    {
        SettingsForm optionsForm = new SettingsForm(entryManager);
        optionsForm.SetProfile(settings);
        optionsForm.SetStore(entryStore);
        // Settings may have changed, so the grid is redrawn and TopMost reread only on OK.
        if (optionsForm.ShowDialog(this) == DialogResult.OK)
        {
            dataGridViewEntries.Refresh();
            TopMost = settings.GetShowStatusBar();
        }
        optionsForm.Dispose();
    }
    private void SetMenuLabels()
    {
        try
        {
            // The file name comes from GetLastDataFile under the relative locale folder. Any
            // error, including a missing file, is swallowed and the defaults stay.
            XmlReader reader = XmlReader.Create("locale/" + settings.GetLastDataFile());
            // ReadToFollowing only moves forward, so the file's elements must appear in the order
            // read here; one placed before its predecessor is not found.
            reader.ReadToFollowing("toolStripButtonAdd");
            toolStripButtonAdd.Text = reader.ReadString();
            reader.ReadToFollowing("toolStripButtonEdit");
            toolStripButtonEdit.Text = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318547281));
            toolStripButtonDelete.Text = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318547267));
            toolStripButtonUndo.Text = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318547315));
            toolStripButtonRedo.Text = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318547299));
            toolStripButtonSaveAs.Text = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318547221));
            toolStripButtonLoad.Text = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318547207));
            toolStripButtonOptions.Text = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318547258));
            toolStripButtonWebsite.Text = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318547242));
            toolStripButtonAbout.Text = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318547163));
            unsavedChangesMessage = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318547150));
            unsavedChangesCaption = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318547172));
            unlicensedMessage = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318547102));
            saveSuccessMessage = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318547125));
            saveFailMessage = reader.ReadString();
            reader.ReadToFollowing("generatorShow");
            contextMenuItemShow.Text = reader.ReadString();
            reader.ReadToFollowing("generatorHide");
            contextMenuItemHide.Text = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318547065));
            contextMenuItemCenter.Text = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318546970));
            contextMenuItemOptions.Text = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318547004));
            contextMenuItemWebsite.Text = reader.ReadString();
            reader.ReadToFollowing(StringResolver.ResolveString(1318546907));
            contextMenuItemAbout.Text = reader.ReadString();
            reader.ReadToFollowing("generatorExit");
            contextMenuItemExit.Text = reader.ReadString();
            reader.Close();
        }
        catch
        {
        }
    }
    private void saveEntriesAsToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Unlicensed builds show a message and stop before any dialog.
        if (!Placeholder.LicensedBuild())
        {
            MessageBox.Show(unlicensedMessage);
            return;
        }
        // Pending changes can be saved to the main data file first, since the export writes the
        // table as it stands.
        if (entryStore.IsDirty())
        {
            if (MessageBox.Show(unsavedChangesMessage, unsavedChangesCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                entryStore.Save();
            }
        }
        SaveFileDialog saveFileDialog = new SaveFileDialog();
        // The initial folder is relative, so it is resolved against the current directory.
        saveFileDialog.InitialDirectory = @"entries\";
        saveFileDialog.Filter = StringResolver.ResolveString(1318546820);
        // FilterIndex is one-based, so the second filter pair is preselected.
        saveFileDialog.FilterIndex = 2;
        saveFileDialog.RestoreDirectory = true;
        saveFileDialog.DefaultExt = ".rprm";
        saveFileDialog.FileName = "CYVAROFile-" + DateTime.Now.ToString(@"yyyy-MM-dd_hh-mm-ss");
        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
            try
            {
                // Encrypts with the current master password; failures are reported instead of
                // thrown.
                entryStore.SaveToFile(saveFileDialog.FileName);
                MessageBox.Show(saveSuccessMessage + saveFileDialog.FileName);
            }
            catch (Exception exceptionSaveEntriesAs)
            {
                MessageBox.Show(saveFailMessage + exceptionSaveEntriesAs.Message);
            }
        }
    }
    private void loadEntriesFromToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (!Placeholder.LicensedBuild())
        {
            MessageBox.Show(unlicensedMessage);
            return;
        }
        if (entryStore.IsDirty())
        {
            if (MessageBox.Show(unsavedChangesMessage, unsavedChangesCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                entryStore.Save();
            }
        }
        OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.InitialDirectory = @"entries\";
        openFileDialog.Filter = StringResolver.ResolveString(1318546784);
        openFileDialog.FilterIndex = 2;
        openFileDialog.RestoreDirectory = true;
        string filePath = null;
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            filePath = openFileDialog.FileName;
        }
        else
        {
            return;
        }
        string salt = null;
        string hash = null;
        try
        {
            // The chosen file's salt and hash are checked against the current master password
            // first, so a matching file loads without a prompt.
            salt = SaltedSecret.ReadSalt(filePath);
            hash = SaltedSecret.ReadHash(filePath);
            SaltedSecret secret = new SaltedSecret(salt, hash);
            if (secret.Verify(settings.GetMasterPassword().ToCharArray()))
            {
                entryStore.LoadFromFile(settings.GetMasterPassword(), filePath);
                // Marked dirty so the loaded rows are offered for saving into the main data file
                // on close.
                entryStore.SetDirty(true);
            }
            else
            {
                // On a mismatch, the entered password becomes the master password before loading,
                // so later saves use it too.
                PasswordPromptForm passwordWindow = new PasswordPromptForm();
                passwordWindow.SetSettings(settings);
                if (passwordWindow.ShowDialog() == DialogResult.OK)
                {
                    settings.SetMasterPassword(passwordWindow.GetEnteredPassword());
                    entryStore.LoadFromFile(settings.GetMasterPassword(), filePath);
                    entryStore.SetDirty(true);
                }
                else
                {
                    return;
                }
            }
        }
        catch (Exception exceptionLoadEntriesFrom)
        {
            // LoadFromFile reports its own errors; this catch covers reading the salt and hash and
            // the check.
            MessageBox.Show(exceptionLoadEntriesFrom.Message);
        }
    }
    #endregion
    #region MAIN FORM EVENTS
    private void MainForm_MouseEnter(object sender, EventArgs e)
    {
        // Hovering over the form, grid or strips activates the window.
        Activate();
    }
    private void MainForm_Activated(object sender, EventArgs e)
    {
        // Taskbar visibility follows settings.IsReadOnly() each time the window is activated.
        ShowInTaskbar = settings.IsReadOnly();
    }
    private void MainForm_ClientSizeChanged(object sender, EventArgs e)
    {
        // Minimizing hides the window, leaving only the tray icon.
        if (WindowState == FormWindowState.Minimized)
        {
            Visible = false;
        }
    }
    #endregion
    #region ENTRIES LIST FORM EVENTS AND METHODS
    void ExpandForm()
    {
        // The grid needs rows × template height + header height + 20. For example, 5 rows of 20
        // with a 23 px header give 143.
        int rowAmount = dataGridViewEntries.Rows.Count * (dataGridViewEntries.RowTemplate.Height);
        rowAmount = rowAmount + dataGridViewEntries.ColumnHeadersHeight;
        rowAmount = rowAmount + 20;
        int newbottom = Height + rowAmount;

        // Bottom is the lower edge in screen coordinates; if the new height would exceed it,
        // growth is cut so Top lands at 0. For example, with Height 195, Bottom 300 and growth
        // 143: 338 > 300, so growth becomes 105 and Top goes from 105 to 0.
        if(newbottom > Bottom)
        {
            rowAmount = Bottom - Height;
        }
        Height = Height + rowAmount;
        // Moving Top up by the same amount keeps the bottom edge in place.
        Top = Top - rowAmount;
        dataGridViewEntries.Visible = true;
        expanded = true;
    }
    void ContractForm()
    {
        int bottomPosition = Bottom;
        // Shrinks to minimum height while keeping the bottom edge where it was.
        Height = MinimumSize.Height;
        Top = bottomPosition - MinimumSize.Height;
        dataGridViewEntries.Visible = false;
        expanded = false;
    }
    private void toolStripButtonPopupShow_Click(object sender, EventArgs e)
    {
        if (expanded)
        {
            ContractForm();
        }
        else
        {
            ExpandForm();
        }
    }
    #endregion
    #region DATAGRIDVIEW EVENTS AND METHODS
    private void dataGridViewEntries_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        // When settings.GetShowToolbar() is true, only the displayed text is replaced; the row's
        // value is unchanged.
        if (dataGridViewEntries.Columns[e.ColumnIndex].DataPropertyName == "Password")
        {
            if (settings.GetShowToolbar())
            {
                e.Value = StringResolver.ResolveString(1318547331);
                e.FormattingApplied = true;
            }
        }
    }
    #endregion
    private string GetCurrentlySelectedEntryId()
    {
        string id = string.Empty;
        DataGridViewSelectedCellCollection indexes = dataGridViewEntries.SelectedCells;
        if (indexes.Count > 0)
        {
            // Every selected cell is visited and the last one wins; with full-row selection and
            // MultiSelect off, they all share one row.
            foreach (DataGridViewCell cell in indexes)
            {
                id = dataGridViewEntries.Rows[cell.RowIndex].Cells[AccountField.ID.ToString()].Value.ToString();
            }
        }
        return id;
    }
    private void dataGridViewEntries_SelectionChanged(object sender, EventArgs e)
    {
        if (GetCurrentlySelectedEntryId() == string.Empty)
        {
            return;
        }
        foreach (DataRow row in data.Rows)
        {
            // Detached and Deleted rows are skipped; a Deleted row throws on field access.
            if (row.RowState == DataRowState.Detached)
            {
                continue;
            }
            if (row.RowState == DataRowState.Deleted)
            {
                continue;
            }
            if (row[StringResolver.ResolveString(1318548393)].ToString() == GetCurrentlySelectedEntryId())
            {
                // Fields are read by position 1 to 5, so this depends on the table's column order.
                titleBox.Text = row[1].ToString();
                userBox.Text = row[2].ToString();
                loginBox.Text = row[3].ToString();
                passwordBox.Text = row[4].ToString();
                linkBox.Text = row[5].ToString();
            }
        }
    }

    private void toolStripButtonPopupOpenLink_Click(object sender, EventArgs e)
    {
        // A link opens only when a row is selected and the link text is not empty.
        if (dataGridViewEntries.SelectedCells.Count == 0)
        {
            return;
        }
        if (linkBox.Text == string.Empty)
        {
            return;
        }
        string link = linkBox.Text;
        if (link.Length < 7)
        {
            link = "http://" + link;
        }
        if (!link.StartsWith("http://") && !link.StartsWith("https://") && !link.StartsWith("ftp://"))
        {
            link = "http://" + link;
        }
        System.Diagnostics.Process.Start(link);
    }

    private void toolStripButtonUp_Click(object sender, EventArgs e)
    {
        if (dataGridViewEntries.Rows.Count == 0)
        {
            return;
        }
        // With no selection the start row is 0, so Up does nothing and Down selects row 1.
        int rowIndex = 0;
        DataGridViewSelectedCellCollection indexes = dataGridViewEntries.SelectedCells;
        if (indexes.Count > 0)
        {
            foreach (DataGridViewCell cell in dataGridViewEntries.SelectedCells)
            {
                rowIndex = cell.RowIndex;
            }
        }
        // GetPreviousRow returns -1 when there is no earlier row.
        int previousRow = dataGridViewEntries.Rows.GetPreviousRow(rowIndex, DataGridViewElementStates.None);
        if (previousRow > -1)
        {
            dataGridViewEntries.Rows[previousRow].Selected = true;
        }
    }

    private void toolStripButtonDown_Click(object sender, EventArgs e)
    {
        if (dataGridViewEntries.Rows.Count == 0)
        {
            return;
        }
        int rowIndex = 0;
        DataGridViewSelectedCellCollection indexes = dataGridViewEntries.SelectedCells;
        if (indexes.Count > 0)
        {
            foreach (DataGridViewCell cell in dataGridViewEntries.SelectedCells)
            {
                rowIndex = cell.RowIndex;
            }
        }
        int nextRow = dataGridViewEntries.Rows.GetNextRow(rowIndex, DataGridViewElementStates.None);
        // GetNextRow returns -1 at the end, and any real next row is at least 1, so > 0 is enough.
        if (nextRow > 0)
        {
            dataGridViewEntries.Rows[nextRow].Selected = true;
        }
    }

    #region SHOW/HIDE PASSWORD
    private void buttonShowPassword_Click(object sender, EventArgs e)
    {
        hidePasswordText = !hidePasswordText;
        passwordBox.UseSystemPasswordChar = hidePasswordText;
    }
    #endregion

    private void buttonCopyTitle_Click(object sender, EventArgs e)
    {
        // Clipboard.SetText throws on an empty string, hence the check in each copy handler.
        if (titleBox.Text != string.Empty)
        {
            Clipboard.SetText(titleBox.Text);
        }
    }

    private void buttonCopyUser_Click(object sender, EventArgs e)
    {
        if (userBox.Text != string.Empty)
        {
            Clipboard.SetText(userBox.Text);
        }
    }

    private void buttonCopyPassword_Click(object sender, EventArgs e)
    {
        if (GetCurrentlySelectedEntryId() == string.Empty)
        {
            return;
        }
        string password = string.Empty;
        // The password is taken from the table row for the selected ID rather than from the box.
        foreach (DataRow row in data.Rows)
        {
            if (row.RowState == DataRowState.Deleted)
            {
                continue;
            }
            if (row[StringResolver.ResolveString(1318548393)].ToString() == GetCurrentlySelectedEntryId())
            {
                password = row[4].ToString();
            }
        }
        if (password != string.Empty)
        {
            Clipboard.SetText(password);
        }
    }

    private void buttonCopyLogin_Click(object sender, EventArgs e)
    {
        if (loginBox.Text != string.Empty)
        {
            Clipboard.SetText(loginBox.Text);
        }
    }

    private void buttonCopyLink_Click(object sender, EventArgs e)
    {
        if (linkBox.Text != string.Empty)
        {
            Clipboard.SetText(linkBox.Text);
        }
    }

    private void dataGridViewEntries_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        // RowIndex -1 is the header row.
        if (e.RowIndex == -1)
        {
            return;
        }
        string cellType = dataGridViewEntries.Columns[e.ColumnIndex].CellType.ToString();
        // Only cells whose column cell type name equals this resolved string open as links. The
        // link text comes from CurrentCell and gets the same scheme fix-up as the link button.
        if (cellType == StringResolver.ResolveString(1318546652))
        {
            string link = dataGridViewEntries.CurrentCell.Value.ToString();
            if (link.Length < 7)
            {
                link = "http://" + link;
            }
            if (!link.StartsWith("http://") && !link.StartsWith("https://") && !link.StartsWith("ftp://"))
            {
                link = "http://" + link;
            }
            System.Diagnostics.Process.Start(link);
        }
    }
}
