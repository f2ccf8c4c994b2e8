/*
 * Describes one entry field for both the data table and the grid. Bind(DataColumnCollection) adds
 * a column typed by DataTypeName. Bind(DataGridView) adds a text column and keeps a handle to it.
 * CreateMenuItem yields a check item that shows or hides that column. Visibility lives in
 * VisibleFlag and is pushed to the grid column on menu changes and after each data binding.
 */
using System;
using System.Data;
using System.Windows.Forms;

public abstract class GridColumnBase : IGridBindable
{
    protected DataGridViewColumn GridColumn;
    protected ToolStripMenuItem MenuItem;
    protected AccountField Field;
    protected string TitleText;
    /// <summary>
    /// Resolved string passed to Type.GetType in Bind; subclasses may replace it before binding.
    /// </summary>
    protected string DataTypeName = StringResolver.ResolveString(1318549878);
    protected bool VisibleFlag = true;
    protected bool SyncEnabled = true;
    protected int Width = 100;

    public GridColumnBase(AccountField field)
    {
        Field = field;
        TitleText = GetDefaultTitle(field);
        MenuItem = new ToolStripMenuItem();
        MenuItem.CheckStateChanged += new System.EventHandler(OnMenuItemCheckStateChanged);
    }

    public int GetWidth()
    {
        return Width;
    }

    public void SetWidth(int width)
    {
        Width = width;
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
        return Field;
    }

    public string GetTitleText()
    {
        return TitleText;
    }

    public void SetTitle(string name)
    {
        TitleText = name;
    }

    /// <summary>
    /// Returns the same MenuItem instance on every call, refreshed from the current flag and title.
    /// </summary>
    public virtual ToolStripMenuItem CreateMenuItem()
    {
        MenuItem.Checked = VisibleFlag;
        MenuItem.CheckOnClick = true;
        MenuItem.Name = Field.ToString();
        MenuItem.Text = TitleText;
        return MenuItem;
    }

    private string GetDefaultTitle(AccountField field)
    {
        return field.ToString();
    }

    protected void OnBindingComplete(object o, DataGridViewBindingCompleteEventArgs args)
    {
        if (GridColumn != null)
        {
            GridColumn.Visible = VisibleFlag;
        }
    }

    /// <summary>
    /// GridColumn is set only by Bind(DataGridView), so the item must not be toggled before the
    /// grid is bound. SyncEnabled follows visibility.
    /// </summary>
    private void OnMenuItemCheckStateChanged(object o, EventArgs args)
    {
        VisibleFlag = MenuItem.Checked;
        GridColumn.Visible = VisibleFlag;
        SyncEnabled = VisibleFlag;
    }

    public virtual void Bind(DataColumnCollection column)
    {
        DataColumn col = new DataColumn();
        col.ColumnName = Field.ToString();
        col.DataType = Type.GetType(DataTypeName);
        column.Add(col);
    }

    /// <summary>
    /// Visibility is applied again after Columns.Add and after every DataBindingComplete, so the
    /// grid keeps VisibleFlag. Each call adds one more handler.
    /// </summary>
    public virtual void Bind(DataGridView dgv)
    {
        GridColumn = new DataGridViewTextBoxColumn();
        GridColumn.DataPropertyName = Field.ToString();
        GridColumn.Name = Field.ToString();
        GridColumn.HeaderText = TitleText;
        GridColumn.Visible = VisibleFlag;
        GridColumn.Width = GetWidth();
        dgv.Columns.Add(GridColumn);
        GridColumn.Visible = VisibleFlag;
        dgv.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(OnBindingComplete);
    }
}
