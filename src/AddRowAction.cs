/*
 * Undo step for an appended row: built right after the add, it copies the table's last row. Undo
 * removes that row; Redo appends the copy again.
 */
using System.Data;

public sealed class AddRowAction : ChangeTracker
{
    private object[] values;
    private int rowIndex;

    public AddRowAction(DataTable dt)
        : base(dt)
    {
        rowIndex = dt.Rows.Count - 1;
        values = new object[dt.Rows[rowIndex].ItemArray.Length];

        dt.Rows[rowIndex].ItemArray.CopyTo(values, 0);
    }

    public override void Undo()
    {
        Table.Rows[rowIndex].Delete();
        // AcceptChanges drops the deleted row from Rows, so later index lookups no longer see it.
        Table.AcceptChanges();

        base.Undo();
    }

    public override void Redo()
    {
        DataRow row = Table.NewRow();
        row.ItemArray = this.values;

        Table.Rows.Add(row);
        Table.AcceptChanges();

        base.Redo();
    }
}
