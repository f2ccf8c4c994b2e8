/*
 * Undo step for a row deletion. It copies the row found by ID, so it must be built before
 * deleting, because FindRow skips Deleted rows. Undo inserts the copy; Redo deletes it again.
 */
using System.Data;

public sealed class DeleteRowAction : ChangeTracker
{
    private object[] values;
    private int rowId;

    public DeleteRowAction(DataTable dt, int id)
        : base(dt)
    {
        rowId = id;
        values = new object[FindRow(id).ItemArray.Length];

        FindRow(id).ItemArray.CopyTo(values, 0);
    }

    public override void Undo()
    {
        DataRow row = Table.NewRow();
        row.ItemArray = values;

        Table.Rows.InsertAt(row, rowId);
        Table.AcceptChanges();

        base.Undo();
    }

    public override void Redo()
    {
        FindRow(rowId).Delete();
        Table.AcceptChanges();

        base.Redo();
    }
}
