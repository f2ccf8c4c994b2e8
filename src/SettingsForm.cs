/*
 * Modal settings dialog with four tabs: grid options, column visibility, password change and
 * choice of data file. On load it copies profile values into the controls, fills the column list
 * through EntryManager, lists *.data files in the working directory and replaces control texts
 * from an XML file. OK writes the controls back to the profile, then either changes the password
 * or applies the data-file choice, depending on the open tab. The profile, and for a password
 * change the store, must be set before the form is shown, since Load and the handlers dereference
 * them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class SettingsForm : Form
{
	private System.ComponentModel.IContainer components;
	private Button buttonOK;
	private Button buttonCancel;
	private TabControl tabControl;
	private TabPage tabPageGrid;
	private TabPage tabPageShowColumns;
	private TabPage tabPagePassword;
	private CheckBox checkBoxShowLines;
	private TextBox textBoxNewPasswordConfirm;
	private TextBox textBoxNewPassword;
	private TextBox textBoxOldPassword;
	private Label labelConfirmPassword;
	private Label labelNewPassword;
	private Label labelOldPassword;
	private Button buttonPassword;
	private TabPage tabPageDataFile;
	private CheckBox checkBoxShowMenu;
	private CheckedListBox checkedListBoxShowColumns;
	private ListBox listBoxDataFile;
	private Button buttonColumn;
	private Button buttonDataFile;
	private CheckBox checkBoxShowOnStartPass;
	private CheckBox checkBoxResizeClose;
	private CheckBox checkBoxResizeOpen;
	private CheckBox checkBoxColumnSize;
	private CheckBox checkBoxShowPass;
	private Settings2 profile;
	private EntryManager entryManager;
	private EntryStore store;
	/// <summary>
	/// Default message texts. LoadLanguage may overwrite them, so the MessageBox calls read these
	/// fields rather than literals.
	/// </summary>
	private string passwordRequiredText = "Требуется указать пароль!";
	private string newPasswordRequiredText = "Требуется указать новый пароль!";
	private string confirmRequiredText = "Требуется указать подтверждение пароля!";
	private string mismatchText = "Пароль и подтверждение не совпадают!";
	private string wrongOldPasswordText = "Старый пароль указан не верно!";
	private string successText = "Пароль успешно изменён!";
	private string restartText = "Если что-то пошло не так, то попробуйте скопировать файл с расширением *.data на внешний\r\nняситель информации и зайдите повторно после перезагрузки.";

	/// <summary>
	/// The manager supplies the column list on load and receives the new visibility flags on apply;
	/// SetEntryManager can replace it later.
	/// </summary>
	public SettingsForm(EntryManager manager)
	{
		this.InitializeComponent();
		this.entryManager = manager;
	}
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	/// <summary>
	/// Layout code. buttonOK carries DialogResult.OK, but OnOkClick resets that value first;
	/// CancelButton makes Escape close the form with Cancel.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
		this.buttonOK = new Button();
		this.buttonCancel = new Button();
		this.tabControl = new TabControl();
		this.tabPageGrid = new TabPage();
		this.checkBoxShowOnStartPass = new CheckBox();
		this.checkBoxResizeClose = new CheckBox();
		this.checkBoxResizeOpen = new CheckBox();
		this.checkBoxShowMenu = new CheckBox();
		this.checkBoxShowLines = new CheckBox();
		this.tabPageShowColumns = new TabPage();
		this.checkBoxColumnSize = new CheckBox();
		this.buttonColumn = new Button();
		this.checkedListBoxShowColumns = new CheckedListBox();
		this.tabPagePassword = new TabPage();
		this.buttonPassword = new Button();
		this.textBoxNewPasswordConfirm = new TextBox();
		this.textBoxNewPassword = new TextBox();
		this.textBoxOldPassword = new TextBox();
		this.labelConfirmPassword = new Label();
		this.labelNewPassword = new Label();
		this.labelOldPassword = new Label();
		this.tabPageDataFile = new TabPage();
		this.buttonDataFile = new Button();
		this.listBoxDataFile = new ListBox();
		this.checkBoxShowPass = new CheckBox();
		this.tabControl.SuspendLayout();
		this.tabPageGrid.SuspendLayout();
		this.tabPageShowColumns.SuspendLayout();
		this.tabPagePassword.SuspendLayout();
		this.tabPageDataFile.SuspendLayout();
		base.SuspendLayout();
		this.buttonOK.DialogResult = DialogResult.OK;
		this.buttonOK.Image = Resources2.BitmapResource11();
		this.buttonOK.ImageAlign = ContentAlignment.MiddleRight;
		this.buttonOK.Location = new Point(151, 215);
		this.buttonOK.Name = "buttonOK";
		this.buttonOK.Size = new Size(75, 23);
		this.buttonOK.TabIndex = 1;
		this.buttonOK.Text = "   OK";
		this.buttonOK.UseVisualStyleBackColor = true;
		this.buttonOK.Click += new System.EventHandler(this.OnOkClick);
		this.buttonCancel.DialogResult = DialogResult.Cancel;
		this.buttonCancel.Image = Resources2.BitmapResource04();
		this.buttonCancel.ImageAlign = ContentAlignment.MiddleRight;
		this.buttonCancel.Location = new Point(232, 215);
		this.buttonCancel.Name = "buttonCancel";
		this.buttonCancel.Size = new Size(75, 23);
		this.buttonCancel.TabIndex = 2;
		this.buttonCancel.Text = "Отмена";
		this.buttonCancel.UseVisualStyleBackColor = true;
		this.tabControl.Controls.Add(this.tabPageGrid);
		this.tabControl.Controls.Add(this.tabPageShowColumns);
		this.tabControl.Controls.Add(this.tabPagePassword);
		this.tabControl.Controls.Add(this.tabPageDataFile);
		this.tabControl.Location = new Point(12, 12);
		this.tabControl.Name = "tabControl";
		this.tabControl.SelectedIndex = 0;
		this.tabControl.Size = new Size(295, 197);
		this.tabControl.TabIndex = 0;
		this.tabPageGrid.BackColor = Color.Transparent;
		this.tabPageGrid.Controls.Add(this.checkBoxShowPass);
		this.tabPageGrid.Controls.Add(this.checkBoxShowOnStartPass);
		this.tabPageGrid.Controls.Add(this.checkBoxResizeClose);
		this.tabPageGrid.Controls.Add(this.checkBoxResizeOpen);
		this.tabPageGrid.Controls.Add(this.checkBoxShowMenu);
		this.tabPageGrid.Controls.Add(this.checkBoxShowLines);
		this.tabPageGrid.Location = new Point(4, 22);
		this.tabPageGrid.Name = "tabPageGrid";
		this.tabPageGrid.Padding = new Padding(3);
		this.tabPageGrid.Size = new Size(287, 171);
		this.tabPageGrid.TabIndex = 1;
		this.tabPageGrid.Text = "Сетка";
		this.tabPageGrid.UseVisualStyleBackColor = true;
		this.checkBoxShowOnStartPass.AutoSize = true;
		this.checkBoxShowOnStartPass.Location = new Point(19, 112);
		this.checkBoxShowOnStartPass.Name = "checkBoxShowOnStartPass";
		this.checkBoxShowOnStartPass.Size = new Size(133, 17);
		this.checkBoxShowOnStartPass.TabIndex = 6;
		this.checkBoxShowOnStartPass.Text = "Отображать пароль при старте программы";
		this.checkBoxShowOnStartPass.UseVisualStyleBackColor = true;
		this.checkBoxResizeClose.AutoSize = true;
		this.checkBoxResizeClose.Location = new Point(19, 89);
		this.checkBoxResizeClose.Name = "checkBoxResizeClose";
		this.checkBoxResizeClose.Size = new Size(135, 17);
		this.checkBoxResizeClose.TabIndex = 5;
		this.checkBoxResizeClose.Text = "Изменять размер окна при закрытии формы";
		this.checkBoxResizeClose.UseVisualStyleBackColor = true;
		this.checkBoxResizeOpen.AutoSize = true;
		this.checkBoxResizeOpen.Location = new Point(19, 65);
		this.checkBoxResizeOpen.Name = "checkBoxResizeOpen";
		this.checkBoxResizeOpen.Size = new Size(155, 17);
		this.checkBoxResizeOpen.TabIndex = 4;
		this.checkBoxResizeOpen.Text = "Изменять размер сетки при открытии формы";
		this.checkBoxResizeOpen.UseVisualStyleBackColor = true;
		this.checkBoxShowMenu.AutoSize = true;
		this.checkBoxShowMenu.Checked = true;
		this.checkBoxShowMenu.CheckState = CheckState.Checked;
		this.checkBoxShowMenu.Location = new Point(19, 42);
		this.checkBoxShowMenu.Name = "checkBoxShowMenu";
		this.checkBoxShowMenu.Size = new Size(92, 17);
		this.checkBoxShowMenu.TabIndex = 3;
		this.checkBoxShowMenu.Text = "Контекстное меню в таблице";
		this.checkBoxShowMenu.UseVisualStyleBackColor = true;
		this.checkBoxShowLines.AutoSize = true;
		this.checkBoxShowLines.Checked = true;
		this.checkBoxShowLines.CheckState = CheckState.Checked;
		this.checkBoxShowLines.Location = new Point(19, 19);
		this.checkBoxShowLines.Name = "checkBoxShowLines";
		this.checkBoxShowLines.Size = new Size(101, 17);
		this.checkBoxShowLines.TabIndex = 0;
		this.checkBoxShowLines.Text = "Показывать горизонтальные";
		this.checkBoxShowLines.UseVisualStyleBackColor = true;
		this.tabPageShowColumns.BackColor = Color.Transparent;
		this.tabPageShowColumns.Controls.Add(this.checkBoxColumnSize);
		this.tabPageShowColumns.Controls.Add(this.buttonColumn);
		this.tabPageShowColumns.Controls.Add(this.checkedListBoxShowColumns);
		this.tabPageShowColumns.Location = new Point(4, 22);
		this.tabPageShowColumns.Name = "tabPageShowColumns";
		this.tabPageShowColumns.Padding = new Padding(3);
		this.tabPageShowColumns.Size = new Size(287, 171);
		this.tabPageShowColumns.TabIndex = 2;
		this.tabPageShowColumns.Text = "Колонки";
		this.tabPageShowColumns.UseVisualStyleBackColor = true;
		this.checkBoxColumnSize.AutoSize = true;
		this.checkBoxColumnSize.Checked = true;
		this.checkBoxColumnSize.CheckState = CheckState.Checked;
		this.checkBoxColumnSize.Location = new Point(6, 121);
		this.checkBoxColumnSize.Name = "checkBoxColumnSize";
		this.checkBoxColumnSize.Size = new Size(147, 17);
		this.checkBoxColumnSize.TabIndex = 2;
		this.checkBoxColumnSize.Text = "Оставлять размеры колонок при закрытии формы";
		this.checkBoxColumnSize.UseVisualStyleBackColor = true;
		this.buttonColumn.Image = Resources2.BitmapResource11();
		this.buttonColumn.ImageAlign = ContentAlignment.MiddleRight;
		this.buttonColumn.Location = new Point(206, 142);
		this.buttonColumn.Name = "buttonColumn";
		this.buttonColumn.Size = new Size(75, 23);
		this.buttonColumn.TabIndex = 1;
		this.buttonColumn.Text = "   OK";
		this.buttonColumn.UseVisualStyleBackColor = true;
		this.buttonColumn.Click += new System.EventHandler(this.OnApplyClick);
		this.checkedListBoxShowColumns.CheckOnClick = true;
		this.checkedListBoxShowColumns.FormattingEnabled = true;
		this.checkedListBoxShowColumns.Location = new Point(6, 6);
		this.checkedListBoxShowColumns.Name = "checkedListBoxShowColumns";
		this.checkedListBoxShowColumns.Size = new Size(275, 109);
		this.checkedListBoxShowColumns.TabIndex = 0;
		this.tabPagePassword.BackColor = Color.Transparent;
		this.tabPagePassword.Controls.Add(this.buttonPassword);
		this.tabPagePassword.Controls.Add(this.textBoxNewPasswordConfirm);
		this.tabPagePassword.Controls.Add(this.textBoxNewPassword);
		this.tabPagePassword.Controls.Add(this.textBoxOldPassword);
		this.tabPagePassword.Controls.Add(this.labelConfirmPassword);
		this.tabPagePassword.Controls.Add(this.labelNewPassword);
		this.tabPagePassword.Controls.Add(this.labelOldPassword);
		this.tabPagePassword.Location = new Point(4, 22);
		this.tabPagePassword.Name = "tabPagePassword";
		this.tabPagePassword.Padding = new Padding(3);
		this.tabPagePassword.Size = new Size(287, 171);
		this.tabPagePassword.TabIndex = 2;
		this.tabPagePassword.Text = "Пароль";
		this.tabPagePassword.UseVisualStyleBackColor = true;
		this.tabPagePassword.Enter += new System.EventHandler(this.OnPasswordPageEnter);
		this.buttonPassword.Image = Resources2.BitmapResource11();
		this.buttonPassword.ImageAlign = ContentAlignment.MiddleRight;
		this.buttonPassword.Location = new Point(206, 142);
		this.buttonPassword.Name = "buttonPassword";
		this.buttonPassword.Size = new Size(75, 23);
		this.buttonPassword.TabIndex = 6;
		this.buttonPassword.Text = "   OK";
		this.buttonPassword.UseVisualStyleBackColor = true;
		this.buttonPassword.Click += new System.EventHandler(this.OnChangePasswordClick);
		this.textBoxNewPasswordConfirm.Location = new Point(20, 112);
		this.textBoxNewPasswordConfirm.Name = "textBoxNewPasswordConfirm";
		this.textBoxNewPasswordConfirm.Size = new Size(212, 20);
		this.textBoxNewPasswordConfirm.TabIndex = 5;
		this.textBoxNewPasswordConfirm.UseSystemPasswordChar = true;
		this.textBoxNewPasswordConfirm.KeyPress += new KeyPressEventHandler(this.OnConfirmPasswordKeyPress);
		this.textBoxNewPassword.Location = new Point(20, 73);
		this.textBoxNewPassword.Name = "textBoxNewPassword";
		this.textBoxNewPassword.Size = new Size(212, 20);
		this.textBoxNewPassword.TabIndex = 4;
		this.textBoxNewPassword.UseSystemPasswordChar = true;
		this.textBoxNewPassword.KeyPress += new KeyPressEventHandler(this.OnNewPasswordKeyPress);
		this.textBoxOldPassword.Location = new Point(20, 34);
		this.textBoxOldPassword.Name = "textBoxOldPassword";
		this.textBoxOldPassword.Size = new Size(212, 20);
		this.textBoxOldPassword.TabIndex = 3;
		this.textBoxOldPassword.UseSystemPasswordChar = true;
		this.textBoxOldPassword.KeyPress += new KeyPressEventHandler(this.OnOldPasswordKeyPress);
		this.labelConfirmPassword.AutoSize = true;
		this.labelConfirmPassword.Location = new Point(17, 96);
		this.labelConfirmPassword.Name = "labelConfirmPassword";
		this.labelConfirmPassword.Size = new Size(108, 13);
		this.labelConfirmPassword.TabIndex = 2;
		this.labelConfirmPassword.Text = "Подтвердите пароль";
		this.labelNewPassword.AutoSize = true;
		this.labelNewPassword.Location = new Point(17, 57);
		this.labelNewPassword.Name = "labelNewPassword";
		this.labelNewPassword.Size = new Size(103, 13);
		this.labelNewPassword.TabIndex = 1;
		this.labelNewPassword.Text = "Новый пароль";
		this.labelOldPassword.AutoSize = true;
		this.labelOldPassword.Location = new Point(17, 18);
		this.labelOldPassword.Name = "labelOldPassword";
		this.labelOldPassword.Size = new Size(89, 13);
		this.labelOldPassword.TabIndex = 0;
		this.labelOldPassword.Text = "Старый пароль";
		this.tabPageDataFile.BackColor = Color.Transparent;
		this.tabPageDataFile.Controls.Add(this.buttonDataFile);
		this.tabPageDataFile.Controls.Add(this.listBoxDataFile);
		this.tabPageDataFile.Location = new Point(4, 22);
		this.tabPageDataFile.Name = "tabPageDataFile";
		this.tabPageDataFile.Padding = new Padding(3);
		this.tabPageDataFile.Size = new Size(287, 171);
		this.tabPageDataFile.TabIndex = 4;
		this.tabPageDataFile.Text = "База данных";
		this.tabPageDataFile.UseVisualStyleBackColor = true;
		this.buttonDataFile.Image = Resources2.BitmapResource11();
		this.buttonDataFile.ImageAlign = ContentAlignment.MiddleRight;
		this.buttonDataFile.Location = new Point(206, 142);
		this.buttonDataFile.Name = "buttonDataFile";
		this.buttonDataFile.Size = new Size(75, 23);
		this.buttonDataFile.TabIndex = 1;
		this.buttonDataFile.Text = "   OK";
		this.buttonDataFile.UseVisualStyleBackColor = true;
		this.buttonDataFile.Click += new System.EventHandler(this.OnDataFileClick);
		this.listBoxDataFile.FormattingEnabled = true;
		this.listBoxDataFile.Location = new Point(7, 7);
		this.listBoxDataFile.Name = "listBoxDataFile";
		this.listBoxDataFile.Size = new Size(274, 121);
		this.listBoxDataFile.TabIndex = 0;
		this.checkBoxShowPass.AutoSize = true;
		this.checkBoxShowPass.Location = new Point(19, 135);
		this.checkBoxShowPass.Name = "checkBoxShowPass";
		this.checkBoxShowPass.Size = new Size(105, 17);
		this.checkBoxShowPass.TabIndex = 6;
		this.checkBoxShowPass.Text = "Отображать пароль в таблице";
		this.checkBoxShowPass.UseVisualStyleBackColor = true;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		this.CancelButton = this.buttonCancel;
		base.ClientSize = new Size(313, 244);
		base.Controls.Add(this.tabControl);
		base.Controls.Add(this.buttonCancel);
		base.Controls.Add(this.buttonOK);
		base.FormBorderStyle = FormBorderStyle.FixedSingle;
		base.Icon = (Icon)resources.GetObject("$this.Icon");
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "Form1";
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Настройки";
		base.Load += new System.EventHandler(this.OnSettingsLoad);
		this.tabControl.ResumeLayout(false);
		this.tabPageGrid.ResumeLayout(false);
		this.tabPageGrid.PerformLayout();
		this.tabPageShowColumns.ResumeLayout(false);
		this.tabPageShowColumns.PerformLayout();
		this.tabPagePassword.ResumeLayout(false);
		this.tabPagePassword.PerformLayout();
		this.tabPageDataFile.ResumeLayout(false);
		base.ResumeLayout(false);
	}
	public EntryStore GetStore()
	{
		return this.store;
	}
	public void SetStore(EntryStore value)
	{
		this.store = value;
	}
	public void SetEntryManager(EntryManager value)
	{
		this.entryManager = value;
	}
	public Settings2 GetProfile()
	{
		return this.profile;
	}
	public void SetProfile(Settings2 value)
	{
		this.profile = value;
	}
	/// <summary>
	/// GetItemCheckState throws for an index past the end of the list, so callers rely on
	/// FillCheckedList having added enough items.
	/// </summary>
	private bool IsColumnChecked(int index)
	{
		return this.checkedListBoxShowColumns.GetItemCheckState(index) == CheckState.Checked;
	}
	/// <summary>
	/// Clearing DialogResult first keeps the dialog open unless a later step sets OK again.
	/// Settings and column flags are always applied. On the password tab only the password change
	/// runs, and it sets OK only on success, so a failed change leaves the dialog open. On any
	/// other tab OK is set and the data-file choice is applied.
	/// </summary>
	private void OnOkClick(object sender, System.EventArgs e)
	{
		base.DialogResult = DialogResult.None;
		this.OnApplyClick(null, null);
		if (this.tabControl.SelectedTab.Name == this.tabPagePassword.Name)
		{
			this.OnChangePasswordClick(null, null);
			return;
		}
		base.DialogResult = DialogResult.OK;
		this.OnDataFileClick(sender, e);
	}
	/// <summary>
	/// Each checkbox is written to one profile setter, and OnSettingsLoad reads the same pairs
	/// back, so the two methods must stay in step. The column flags are taken by position 0 to 4,
	/// in FillCheckedList's order.
	/// </summary>
	private void OnApplyClick(object sender, System.EventArgs e)
	{
		this.profile.SetShowToolbar(this.checkBoxShowLines.Checked);
		this.profile.SetShowStatusBar(this.checkBoxShowMenu.Checked);
		this.profile.SetAutoSave(this.checkBoxResizeOpen.Checked);
		this.profile.SetStartMinimized(this.checkBoxResizeClose.Checked);
		this.profile.SetConfirmDelete(this.checkBoxShowOnStartPass.Checked);
		this.profile.SetReadOnly(this.checkBoxShowPass.Checked);
		this.profile.SetColumnVisibility(new bool[]
		{
			this.IsColumnChecked(0),
			this.IsColumnChecked(1),
			this.IsColumnChecked(2),
			this.IsColumnChecked(3),
			this.IsColumnChecked(4)
		});
		// Runs after SetColumnVisibility so the header menu's check marks take the new flags.
		this.entryManager.ApplyChecks();
		this.profile.SetUseColumnWidths(this.checkBoxColumnSize.Checked);
	}
	/// <summary>
	/// Load-time mirror of OnApplyClick. LoadLanguage runs last, so texts from the XML file replace
	/// the defaults; if reading fails, the defaults stay.
	/// </summary>
	private void OnSettingsLoad(object sender, System.EventArgs e)
	{
		this.checkBoxShowLines.Checked = this.profile.GetShowToolbar();
		this.checkBoxShowMenu.Checked = this.profile.GetShowStatusBar();
		this.checkBoxResizeOpen.Checked = this.profile.GetAutoSave();
		this.checkBoxResizeClose.Checked = this.profile.GetStartMinimized();
		this.checkBoxShowOnStartPass.Checked = this.profile.GetConfirmDelete();
		this.checkBoxColumnSize.Checked = this.profile.GetUseColumnWidths();
		this.checkBoxShowPass.Checked = this.profile.IsReadOnly();
		this.entryManager.FillCheckedList(this.checkedListBoxShowColumns);
		this.LoadFileList(this.listBoxDataFile);
		this.LoadLanguage();
	}
	/// <summary>
	/// Lists files matching *.data in the working directory by the part of the name before the
	/// first dot, so home.data shows as home and a.b.data as a. It then selects the entry whose
	/// part equals that of the profile's last data file.
	/// </summary>
	public void LoadFileList(ListBox listBox)
	{
		listBox.Items.Clear();
		System.IO.DirectoryInfo directory = new System.IO.DirectoryInfo(".");
		System.IO.FileInfo[] files = directory.GetFiles("*.data");
		int index = 0;
		string[] parts;
		string currentName;
		for (int i = 0; i < files.Length; i++)
		{
			System.IO.FileInfo file = files[i];
			parts = file.Name.Split(new char[]
			{
				'.'
			});
			currentName = this.profile.GetLastDataFile().Split(new char[]
			{
				'.'
			})[0];
			listBox.Items.Add(parts[0]);
			if (parts[0] == currentName)
			{
				// index counts the items added so far, so it matches the list position of the item
				// just added.
				listBox.SetSelected(index, true);
			}
			index++;
		}
	}
	/// <summary>
	/// Checks run in order: the old, new and confirm fields must be non-empty, new and confirm must
	/// match, and then the old password is verified against the data file. Each failure shows its
	/// message, clears the fields involved where the code does so, moves focus and returns before
	/// anything is changed.
	/// </summary>
	private void OnChangePasswordClick(object sender, System.EventArgs e)
	{
		if (this.textBoxOldPassword.Text.Length <= 0)
		{
			MessageBox.Show(this.passwordRequiredText, "Ошибка!");
			this.textBoxOldPassword.Focus();
			return;
		}
		if (this.textBoxNewPassword.Text.Length <= 0)
		{
			MessageBox.Show(this.newPasswordRequiredText, "Ошибка!");
			this.textBoxNewPassword.Focus();
			return;
		}
		if (this.textBoxNewPasswordConfirm.Text.Length <= 0)
		{
			MessageBox.Show(this.confirmRequiredText, "Ошибка!");
			this.textBoxNewPasswordConfirm.Focus();
			return;
		}
		if (this.textBoxNewPassword.Text != this.textBoxNewPasswordConfirm.Text)
		{
			MessageBox.Show(this.mismatchText, "Ошибка!");
			this.textBoxNewPassword.Text = string.Empty;
			this.textBoxNewPasswordConfirm.Text = string.Empty;
			this.textBoxNewPassword.Focus();
			return;
		}
		if (!this.CheckOldPassword(this.textBoxOldPassword.Text))
		{
			MessageBox.Show(this.wrongOldPasswordText, "Ошибка!");
			this.textBoxOldPassword.Text = string.Empty;
			this.textBoxOldPassword.Focus();
			return;
		}
		// The new password goes to SetMasterPassword, then the store is saved.
		this.profile.SetMasterPassword(this.textBoxNewPassword.Text);
		this.store.Save();
		this.textBoxOldPassword.Text = string.Empty;
		this.textBoxNewPassword.Text = string.Empty;
		this.textBoxNewPasswordConfirm.Text = string.Empty;
		MessageBox.Show(this.successText, "Ошибка!");
		// Setting OK closes the dialog when it is shown modally.
		base.DialogResult = DialogResult.OK;
	}
	/// <summary>
	/// Reads the salt and hash stored at the profile's data file path and verifies the typed
	/// password against them. Any exception while reading or verifying yields false, so an
	/// unreadable file is reported the same way as a wrong password.
	/// </summary>
	private bool CheckOldPassword(string password)
	{
		string salt = null;
		string hash = null;
		try
		{
			salt = SaltedSecret.ReadSalt(this.profile.GetDataFilePath());
			hash = SaltedSecret.ReadHash(this.profile.GetDataFilePath());
			SaltedSecret secret = new SaltedSecret(salt, hash);
			if (secret.Verify(password.ToCharArray()))
			{
				return true;
			}
		}
		catch
		{
			return false;
		}
		return false;
	}
	private void OnPasswordPageEnter(object sender, System.EventArgs e)
	{
		this.textBoxOldPassword.Focus();
	}
	/// <summary>
	/// Enter moves focus to the next field; in the last field Enter submits the change.
	/// </summary>
	private void OnOldPasswordKeyPress(object sender, KeyPressEventArgs e)
	{
		if (e.KeyChar == '\r')
		{
			this.textBoxNewPassword.Focus();
		}
	}
	private void OnNewPasswordKeyPress(object sender, KeyPressEventArgs e)
	{
		if (e.KeyChar == '\r')
		{
			this.textBoxNewPasswordConfirm.Focus();
		}
	}
	private void OnConfirmPasswordKeyPress(object sender, KeyPressEventArgs e)
	{
		if (e.KeyChar == '\r')
		{
			this.OnChangePasswordClick(null, null);
		}
	}
	/// <summary>
	/// Reads successive Text elements from the file named by the profile's last data file and
	/// assigns them in this fixed order, so the file's elements must follow it, with the window
	/// title first and the restart note last. If reading throws partway, earlier assignments stay
	/// and later controls keep their defaults.
	/// </summary>
	private void LoadLanguage()
	{
		try
		{
			System.Xml.XmlReader reader = System.Xml.XmlReader.Create(".\\" + this.profile.GetLastDataFile());
			reader.ReadToFollowing("Text");
			base.Text = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.checkBoxShowLines.Text = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.checkBoxShowMenu.Text = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.checkBoxResizeOpen.Text = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.checkBoxResizeClose.Text = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.checkBoxShowOnStartPass.Text = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.checkBoxShowPass.Text = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.tabPageGrid.Text = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.tabPageShowColumns.Text = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.tabPagePassword.Text = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.tabPageDataFile.Text = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.labelOldPassword.Text = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.labelNewPassword.Text = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.labelConfirmPassword.Text = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.buttonCancel.Text = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.buttonColumn.Text = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.buttonDataFile.Text = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.buttonPassword.Text = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.passwordRequiredText = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.newPasswordRequiredText = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.confirmRequiredText = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.mismatchText = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.wrongOldPasswordText = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.successText = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.checkBoxColumnSize.Text = reader.ReadString();
			reader.ReadToFollowing("Text");
			this.restartText = reader.ReadString();
			reader.Close();
		}
		catch
		{
		}
	}
	/// <summary>
	/// Stores the selected name with .data appended only when it differs from the current one, then
	/// shows the restart note. With nothing selected, SelectedItem is null, the ToString call
	/// throws, and the catch leaves the profile unchanged.
	/// </summary>
	private void OnDataFileClick(object sender, System.EventArgs e)
	{
		try
		{
			if (this.profile.GetLastDataFile() != this.listBoxDataFile.SelectedItem.ToString() + ".data")
			{
				this.profile.SetLastDataFile(this.listBoxDataFile.SelectedItem.ToString() + ".data");
				MessageForm messageForm = new MessageForm();
				messageForm.SetMessage(this.restartText);
				messageForm.ShowDialog();
			}
		}
		catch
		{
		}
	}
}
