using System.Data;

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
            if (row.RowState == DataRowState.Deleted)
            {
                continue;
            }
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
