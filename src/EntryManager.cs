/*
 * Keeps an ordered list of column descriptors for account entries and projects it onto three
 * targets: the DataTable's columns, the DataGridView's columns and a right-click menu shown over
 * the grid header. The list order (ID, Account, AccountID, Login, Password, WebSite) is the order
 * every loop walks, so column positions, menu positions and the profile's visibility array line up
 * by counting. Titles can later be replaced from an XML file named by the profile, after which the
 * grid columns and the menu are rebuilt. Widths move between the profile and the descriptors by
 * field value or by column name.
 */
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Collections.Generic;

/// <summary>
/// Builds the field list, then table columns, grid columns and the header menu from it, in that
/// order. SetProfile must be called before ApplyChecks, LoadColumnTitles, LoadColumnWidths or
/// SaveColumnWidths.
/// </summary>
public sealed class EntryManager
{
	/// <summary>
	/// Ordered descriptors; CreateFields fills it, and every Build and Load method iterates it in
	/// that order.
	/// </summary>
	private List<GridColumnBase> fields;
	private DataGridView grid;
	private DataTable table;
	/// <summary>
	/// Replaced by a new instance on each BuildContextMenu call; the click handler reads this field
	/// at click time, so it shows whichever menu was built last.
	/// </summary>
	private ContextMenuStrip contextMenu;
	private Settings2 profile;

	public EntryManager(DataGridView dataGridView, DataTable dataTable)
	{
		this.grid = dataGridView;
		this.table = dataTable;
		this.fields = new List<GridColumnBase>();
		// The fields must exist before the three builders run, since each builder only walks this
		// list; the click handler is attached last, after the menu it shows exists.
		this.CreateFields();
		this.BuildTableColumns();
		this.BuildGridColumns();
		this.BuildContextMenu();
		this.grid.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseClick);
	}
	public List<GridColumnBase> GetFields()
	{
		return this.fields;
	}
	public Settings2 GetProfile()
	{
		return this.profile;
	}
	public void SetProfile(Settings2 value)
	{
		this.profile = value;
	}
	public ContextMenuStrip GetContextMenu()
	{
		return this.contextMenu;
	}
	/// <summary>
	/// Copies the profile's visibility flags onto menu items. The index advances only for fields
	/// that yield a menu item, so flag 0 goes to the first such field: if ID yields none, flag 0
	/// lands on Account. The flag array must hold at least as many entries as there are such
	/// fields.
	/// </summary>
	public void ApplyChecks()
	{
		int num = 0;
		foreach (GridColumnBase current in this.fields)
		{
			if (current.CreateMenuItem() != null)
			{
				current.CreateMenuItem().Checked = this.profile.GetColumnVisibility()[num];
				num++;
			}
		}
	}
	/// <summary>
	/// Adds one entry per field that yields a menu item, showing the field value and the item's
	/// current check state, in the same order ApplyChecks uses; SettingsForm reads the boxes back
	/// by position.
	/// </summary>
	public void FillCheckedList(CheckedListBox listBox)
	{
		listBox.Items.Clear();
		foreach (GridColumnBase current in this.fields)
		{
			if (current.CreateMenuItem() != null)
			{
				listBox.Items.Add(current.GetField(), current.CreateMenuItem().Checked);
			}
		}
	}
	private void BuildContextMenu()
	{
		this.contextMenu = new ContextMenuStrip();
		this.contextMenu.RenderMode = ToolStripRenderMode.Professional;
		foreach (GridColumnBase current in this.fields)
		{
			if (current.CreateMenuItem() != null)
			{
				this.contextMenu.Items.Add(current.CreateMenuItem());
			}
		}
	}
	private void OnGridCellMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
	{
		// RowIndex -1 is the column-header row, so clicks on data cells are ignored. The menu
		// opens only from the header and only for the right button, at the screen cursor position.
		if (e.RowIndex != -1)
		{
			return;
		}
		if (e.Button == MouseButtons.Right)
		{
			this.contextMenu.Show(Control.MousePosition.X, Control.MousePosition.Y);
		}
	}
	/// <summary>
	/// Defines the field order. Changing it shifts the table, grid and menu positions, and it
	/// changes the meaning of the profile's positional visibility array.
	/// </summary>
	protected void CreateFields()
	{
		this.fields.Clear();
		GridColumnBase column = new IdColumnSchema(AccountField.ID);
		this.fields.Add(column);
		column = new DefaultGridColumn(AccountField.Account);
		this.fields.Add(column);
		column = new DefaultGridColumn(AccountField.AccountID);
		this.fields.Add(column);
		column = new DefaultGridColumn(AccountField.Login);
		this.fields.Add(column);
		column = new DefaultGridColumn(AccountField.Password);
		this.fields.Add(column);
		column = new LinkColumnBuilder(AccountField.WebSite);
		this.fields.Add(column);
	}
	public void BuildTableColumns()
	{
		// Clearing first makes the method repeatable without duplicate columns; each descriptor
		// then adds its own column.
		this.table.Columns.Clear();
		foreach (GridColumnBase current in this.fields)
		{
			current.Bind(this.table.Columns);
		}
	}
	public void BuildGridColumns()
	{
		this.grid.Columns.Clear();
		foreach (GridColumnBase current in this.fields)
		{
			current.Bind(this.grid);
		}
	}
	/// <summary>
	/// Reads replacement titles from the XML file named by the profile's last data file, relative
	/// to the working directory. ReadToFollowing only moves forward, so the elements must appear in
	/// the file in field order. Any exception is swallowed, and titles not yet set keep their old
	/// values.
	/// </summary>
	public void LoadColumnTitles()
	{
		try
		{
			System.Xml.XmlReader reader = System.Xml.XmlReader.Create(".\\" + this.profile.GetLastDataFile());
			foreach (GridColumnBase current in this.fields)
			{
				if (current.GetField() == AccountField.Account)
				{
					reader.ReadToFollowing("Account");
					current.SetTitle(reader.ReadString());
				}
				if (current.GetField() == AccountField.AccountID)
				{
					reader.ReadToFollowing("AccountID");
					current.SetTitle(reader.ReadString());
				}
				if (current.GetField() == AccountField.Login)
				{
					reader.ReadToFollowing("Login");
					current.SetTitle(reader.ReadString());
				}
				if (current.GetField() == AccountField.Password)
				{
					reader.ReadToFollowing("Password");
					current.SetTitle(reader.ReadString());
				}
				if (current.GetField() == AccountField.WebSite)
				{
					reader.ReadToFollowing("WebSite");
					current.SetTitle(reader.ReadString());
				}
			}
			// Rebuilding makes the new titles visible in the grid headers and the menu; it runs
			// only if every read above succeeded.
			this.BuildGridColumns();
			this.BuildContextMenu();
			reader.Close();
		}
		catch
		{
		}
	}
	public void LoadColumnWidths()
	{
		foreach (GridColumnBase current in this.fields)
		{
			// Each stored width is looked up by the field value.
			current.SetWidth(this.profile.GetColumnWidth(current.GetField()));
		}
	}
	/// <summary>
	/// Stores the width of each column of the grid passed in, keyed by the column's Name, so any
	/// grid may be given, not just the one held here.
	/// </summary>
	public void SaveColumnWidths(DataGridView dataGridView)
	{
		foreach (DataGridViewColumn dataGridViewColumn in dataGridView.Columns)
		{
			this.profile.SetColumnWidth(dataGridViewColumn.Name, dataGridViewColumn.Width);
		}
	}
}
