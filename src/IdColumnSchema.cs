/*
 * Hidden, auto-incrementing ID column with no column menu entry.
 */
using System;

internal sealed class IdColumnSchema : GridColumnBase
{
    public IdColumnSchema(AccountField field)
        : base(field)
    {

        VisibleFlag = false;
        DataTypeName = StringResolver.ResolveString(1318536905);
    }

    public override void Bind(System.Data.DataColumnCollection c)
    {
        base.Bind(c);
        // DataColumn coerces a non-integer type to Int32 when AutoIncrement is set, so the type is
        // set back afterwards.
        c[Field.ToString()].AutoIncrement = true;
        c[Field.ToString()].DataType = System.Type.GetType(DataTypeName);
    }

    public override System.Windows.Forms.ToolStripMenuItem CreateMenuItem()
    {
        // Callers must handle null here.
        return null;
    }
}
