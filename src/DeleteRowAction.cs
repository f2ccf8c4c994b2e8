using System.Data;

public sealed class DeleteRowAction : ChangeTracker
{
    private object[] values;
    private int rowIndex;

    public DeleteRowAction(DataTable dt, int p)
        : base(dt)
    {
        rowIndex = p;
        values = new object[FindRow(p).ItemArray.Length];

        FindRow(p).ItemArray.CopyTo(values, 0);
    }

    public override void MarkDirty()
    {
        DataRow row = Table.NewRow();
        row.ItemArray = values;

        Table.Rows.InsertAt(row, rowIndex);
        Table.AcceptChanges();

        base.MarkDirty();
    }

    public override void Reset()
    {
        FindRow(rowIndex).Delete();
        Table.AcceptChanges();

        base.Reset();
    }
}
