/*
 * Each test gets a new one-column table and UndoManager, with a counter bumped by the change
 * handler. AddRow adds a row, commits it and pushes an AddRowAction, and the tests then walk Undo
 * and Redo through that stack.
 */
using System.Data;
using Xunit;

public class UndoTests
{
    private readonly DataTable table = new DataTable();
    private readonly UndoManager undo = new UndoManager();
    private int changes;

    public UndoTests()
    {
        // AutoIncrement lets rows pass null for ID and get a number from the table.
        table.Columns.Add("ID", typeof(int)).AutoIncrement = true;
        table.Columns.Add("Account", typeof(string));
        undo.AddChangedHandler(delegate { changes++; });
    }

    private void AddRow(string account)
    {
        table.Rows.Add(null, account);
        table.AcceptChanges();
        undo.Push(new AddRowAction(table));
    }

    [Fact]
    public void UndoRemovesTheAddedRowAndRedoPutsItBack()
    {
        AddRow("mail");
        Assert.True(undo.CanUndo());
        Assert.False(undo.CanRedo());

        undo.Undo();
        Assert.Equal(0, table.Rows.Count);
        Assert.False(undo.CanUndo());
        Assert.True(undo.CanRedo());

        undo.Redo();
        Assert.Equal(1, table.Rows.Count);
        Assert.Equal("mail", table.Rows[0]["Account"]);
        Assert.True(undo.CanUndo());
        Assert.False(undo.CanRedo());
        Assert.True(changes > 0);
    }

    [Fact]
    public void UndoAndRedoTakeTheLatestActionFirst()
    {
        AddRow("mail");
        AddRow("bank");

        undo.Undo();
        // Undo takes the later "bank" row first, leaving "mail".
        Assert.Equal("mail", table.Rows[0]["Account"]);
        Assert.Equal(1, table.Rows.Count);
        undo.Undo();
        Assert.Equal(0, table.Rows.Count);

        undo.Redo();
        Assert.Equal(1, table.Rows.Count);
        Assert.Equal("mail", table.Rows[0]["Account"]);
        // One redo restores only "mail", so the "bank" action is still waiting to be redone.
        Assert.True(undo.CanRedo());
    }

    [Fact]
    public void UndoAndRedoWorkWithNoChangeHandler()
    {
        // This manager has no change handler, so Undo and Redo must work without one.
        UndoManager bare = new UndoManager();
        table.Rows.Add(null, "mail");
        table.AcceptChanges();
        bare.Push(new AddRowAction(table));
        Assert.True(bare.CanUndo());

        bare.Undo();
        Assert.Equal(0, table.Rows.Count);
        bare.Redo();
        Assert.Equal(1, table.Rows.Count);
    }

    [Fact]
    public void PushAfterUndoDropsTheRedo()
    {
        AddRow("mail");
        undo.Undo();

        // A new push after an undo clears the pending redo.
        AddRow("bank");
        Assert.False(undo.CanRedo());
        Assert.True(undo.CanUndo());
    }
}
