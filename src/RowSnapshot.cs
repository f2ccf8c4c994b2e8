/*
 * Keeps two copies of one DataTable row: the values at construction and those captured by
 * TakeSnapshot. Undo or Redo writes one set back into the row, found again by id, and then accepts
 * the change.
 */
using System.Data;

public sealed class RowSnapshot : ChangeTracker
{
    private object[] originalValues;
    private object[] snapshotValues;
    private int rowId;

    public RowSnapshot(DataTable dt, int id)
        : base(dt)
    {
        rowId = id;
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

    public override void Undo()
    {
        FindRow(rowId).ItemArray = originalValues;
        Table.AcceptChanges();
        base.Undo();
    }

    public override void Redo()
    {
        // TakeSnapshot must have run first, since snapshotValues is null until then.
        FindRow(rowId).ItemArray = snapshotValues;
        Table.AcceptChanges();
        base.Redo();
    }
}
