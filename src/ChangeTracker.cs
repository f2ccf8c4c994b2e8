/*
 * Base for undo steps: it holds the shared table and an undone flag that Undo sets and Redo
 * clears. Subclasses override both and call the base last.
 */
using System.Data;

public abstract class ChangeTracker : IToggleable
{
    protected DataTable Table;
    private bool undone = false;

    public ChangeTracker(DataTable dt)
    {
        Table = dt;
    }

    protected DataRow FindRow(int databaseId)
    {
        foreach (DataRow row in Table.Rows)
        {
            // Reading a field of a Deleted row throws, so such rows are skipped. IDs are compared
            // as strings, and null means no row matched.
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

    public bool IsUndone()
    {
        return undone;
    }

    public void SetUndone(bool value)
    {
        undone = value;
    }

    public virtual void Undo()
    {
        undone = true;
    }

    public virtual void Redo()
    {
        undone = false;
    }
}
