/*
 * Drives the data-entry dialog modally against a row from a small in-memory table and checks what
 * lands in that row. Each test hooks the form's Shown event, reaches the form's private text boxes
 * and buttons through reflection, types or reads values there, then clicks OK or Cancel to end the
 * modal loop so that ShowDialog returns. The asserts then compare the dialog result and the row's
 * columns with what was typed or left alone.
 */
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class EntryDialogTests
{
    /// <summary>
    /// Parallel to Columns by index: box i edits column i, so index 2 is the login box and index 3
    /// the password box.
    /// </summary>
    private static readonly string[] BoxNames = { "AccountBox", "AccountIDBox", "LoginBox", "PasswordBox", "WebSiteBox" };
    private static readonly string[] Columns = { "Account", "AccountID", "Login", "Password", "WebSite" };

    private static DataTable NewTable()
    {
        DataTable table = new DataTable();
        // An auto-increment ID lets Rows.Add take null for it and fill in the next number itself.
        table.Columns.Add("ID", typeof(int)).AutoIncrement = true;
        foreach (string column in Columns)
        {
            table.Columns.Add(column, typeof(string));
        }
        return table;
    }

    private static T Field<T>(Form form, string name)
    {
        // Looks up the private instance field on DataEntryForm by name; a misspelt name returns a
        // null FieldInfo and throws on GetValue.
        return (T)typeof(DataEntryForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    private static TextBox Box(Form form, int index)
    {
        return Field<TextBox>(form, BoxNames[index]);
    }

    [Fact]
    public void AddDialogWritesWhatWasTypedIntoTheRow()
    {
        // NewRow is never added to the table, so its string columns stay DBNull until the dialog
        // writes them.
        DataRow row = NewTable().NewRow();
        DataEntryForm form = new DataEntryForm();
        form.SetRow(row);
        // Shown fires once the modal loop is running, so clicking here closes the dialog and lets
        // ShowDialog return.
        form.Shown += delegate
        {
            for (int i = 0; i < Columns.Length; i++)
            {
                Box(form, i).Text = "typed " + Columns[i];
            }
            Field<Button>(form, "okButton").PerformClick();
        };

        Assert.Equal(DialogResult.OK, form.ShowDialog());
        Assert.Same(row, form.GetRow());
        for (int i = 0; i < Columns.Length; i++)
        {
            Assert.Equal("typed " + Columns[i], row[Columns[i]]);
        }
        Assert.True(Box(form, 3).UseSystemPasswordChar);
    }

    [Fact]
    public void CancelLeavesTheRowAsItWas()
    {
        DataRow row = NewTable().NewRow();
        DataEntryForm form = new DataEntryForm();
        form.SetRow(row);
        form.Shown += delegate
        {
            Box(form, 0).Text = "typed";
            Field<Button>(form, "cancelButton").PerformClick();
        };

        Assert.Equal(DialogResult.Cancel, form.ShowDialog());
        // Still DBNull proves Cancel wrote nothing, even though the box held text.
        Assert.Equal(System.DBNull.Value, row["Account"]);
    }

    [Fact]
    public void EditDialogShowsTheRowAndKeepsWhatWasNotChanged()
    {
        DataTable table = NewTable();
        // The null takes the auto-increment ID, and the five strings fill the columns in Columns
        // order.
        DataRow row = table.Rows.Add(null, "mail", "me", "login", "secret", "example.org");
        string[] shown = new string[Columns.Length];
        DerivedEntryForm form = new DerivedEntryForm();
        form.SetRow(row);
        form.Shown += delegate
        {
            for (int i = 0; i < Columns.Length; i++)
            {
                shown[i] = Box(form, i).Text;
            }
            Box(form, 2).Text = "new login";
            Field<Button>(form, "okButton").PerformClick();
        };

        Assert.Equal(DialogResult.OK, form.ShowDialog());
        Assert.Equal(new[] { "mail", "me", "login", "secret", "example.org" }, shown);
        Assert.Equal(new object[] { "mail", "me", "new login", "secret", "example.org" },
            new[] { row["Account"], row["AccountID"], row["Login"], row["Password"], row["WebSite"] });
    }
}
