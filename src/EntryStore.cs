/*
 * Owns loading, saving and editing of the entry table. The constructor loads the data file at
 * once. Add, Edit and Delete change the table through the entry dialogs and push undo steps.
 * Saving writes the table as XML, encrypts it with a TripleDesCipher keyed by the master password,
 * and wraps it, with salt and hash, in an XML container.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Xml;

public sealed class EntryStore
{
    private DataTable table;
    private UndoManager undoManager;
    /// <summary>
    /// Replaced on every load and save, so it always uses the key in effect at that moment.
    /// </summary>
    private IDataProtector protector;
    private Settings2 settings;
    private bool dirty;
    // the table does not hold the whole data file, so Save must not write over it
    private bool incomplete;

    public EntryStore(DataTable dataTable, Settings2 value)
    {
        table = dataTable;
        undoManager = new UndoManager();
        settings = value;
        Open();
    }

    public Settings2 GetSettings()
    {
        return settings;
    }

    public void SetSettings(Settings2 value)
    {
        settings = value;
    }

    public bool IsDirty()
    {
        return dirty;
    }

    public void SetDirty(bool value)
    {
        dirty = value;
    }

    public UndoManager GetUndoManager()
    {
        return undoManager;
    }

    /// <summary>
    /// Writes the root element, then salt and hash text from a SaltedSecret of the current master
    /// password, then the payload element. The payload stream is rewound and copied in as base64,
    /// 64 bytes at a time.
    /// </summary>
    private void WriteContainer(Stream stream, string file)
    {
        char[] charArray = settings.GetMasterPassword().ToCharArray();
        SaltedSecret secret = new SaltedSecret(charArray);

        using (XmlWriter xw = XmlWriter.Create(file))
        {
            xw.WriteStartDocument();
            xw.WriteStartElement(StringResolver.ResolveString(1318548306));
            xw.WriteElementString(StringResolver.ResolveString(1318548319), secret.GetSaltText());
            xw.WriteElementString(StringResolver.ResolveString(1318548325), secret.GetHashText());
            xw.WriteStartElement(StringResolver.ResolveString(1318550019));

            stream.Position = 0;

            byte[] buffer = new byte[64];
            int num;
            while ((num = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                xw.WriteBase64(buffer, 0, num);
            }
            xw.Flush();
            xw.Close();
        }
    }

    private Stream ReadContainer(string file)
    {
        // The returned MemoryStream is left positioned at its end; callers rewind it before
        // reading.
        Stream result = new MemoryStream();

        using (XmlReader reader = XmlReader.Create(file))
        {
            reader.ReadToFollowing(StringResolver.ResolveString(1318550019));
            byte[] array = new byte[64];
            int num;
            while ((num = reader.ReadElementContentAsBase64(array, 0, array.Length)) > 0)
            {
                result.Write(array, 0, num);
            }

            reader.Close();
        }
        return result;
    }

    public void SaveToFile(string filename)
    {
        protector = new TripleDesCipher(settings.GetMasterPassword());

        Stream ms = new MemoryStream();
        // The table is written as XML into memory and rewound so Encrypt reads it from the start;
        // WriteContainer rewinds the encrypted stream itself.
        table.WriteXml(ms);
        ms.Position = 0;

        Stream eStream = protector.Encrypt(ms);

        WriteContainer(eStream, filename);

        eStream.Close();
        ms.Close();
    }

    public void Save()
    {
        if (incomplete)
        {
            throw new InvalidOperationException("The data file was not read whole and is not saved over: " + settings.GetDataFilePath());
        }
        SaveToFile(settings.GetDataFilePath());
    }

    public void LoadFromFile(string key, string file)
    {
        // A missing file counts as a new store: the table is left as it is and marked dirty, so
        // closing offers to save.
        if (File.Exists(file) == false)
        {
            dirty = true;
            return;
        }

        protector = new TripleDesCipher(key);

        try
        {
            Stream encrypted = ReadContainer(file);

            encrypted.Position = 0;

            Stream dStream = protector.Decrypt(encrypted);

            table.Clear();
            // Set just before the table is emptied and cleared only after ReadXml returns, so a
            // failure in between leaves Save refusing to write.
            incomplete = true;
            if (dStream.Length > 0)
            {
                dStream.Position = 0;
                table.ReadXml(dStream);
            }
            incomplete = false;

            dStream.Close();

            encrypted.Close();
        }
        catch (Exception ex)
        {
            // Any failure is shown in a message box and swallowed. If it happened before Clear,
            // the table keeps its previous rows.
            MessageBox.Show(StringResolver.ResolveString(1318550030) + ex.Message);
        }
    }

    public void Open()
    {
        // Starts as incomplete whenever a data file exists; only a full read in LoadFromFile
        // clears it.
        incomplete = File.Exists(settings.GetDataFilePath());
        LoadFromFile(settings.GetMasterPassword(), settings.GetDataFilePath());
    }

    public void AddEntry(Form f)
    {
        DataEntryForm newForm = new DataEntryForm();
        newForm.SetSettings(settings);
        DataRow newRow = table.NewRow();
        newForm.SetRow(newRow);

        // The dialog writes into a detached row, so Cancel leaves the table untouched.
        newForm.ShowDialog(f);

        if (newForm.DialogResult == DialogResult.OK)
        {
            table.Rows.Add(newForm.GetRow());

            table.AcceptChanges();

            // Must follow Rows.Add, because the action copies the table's last row.
            AddRowAction action = new AddRowAction(table);
            undoManager.Push(action);

            dirty = true;
        }
    }

    public void EditEntry(Form f, int id)
    {
        DerivedEntryForm form = new DerivedEntryForm();
        form.SetSettings(settings);
        foreach (DataRow row in table.Rows)
        {
            if (row.RowState == DataRowState.Deleted)
            {
                continue;
            }
            if (row[StringResolver.ResolveString(1318548393)].ToString() == id.ToString())
            {
                form.SetRow(row);
            }
        }
        if (form.GetRow() == null)
        {
            return;
        }

        // Created before the dialog changes the row. TakeSnapshot runs, and the step is pushed,
        // only after OK.
        RowSnapshot snapshot = new RowSnapshot(table, id);

        form.ShowDialog(f);

        if (form.DialogResult == DialogResult.OK)
        {
            snapshot.TakeSnapshot();
            undoManager.Push(snapshot);
            dirty = true;
        }
    }

    public void DeleteEntry(int id)
    {
        // Built before the loop, while FindRow can still see the row; a row with this ID must
        // exist for it to copy values.
        DeleteRowAction action = new DeleteRowAction(table, id);

        foreach (DataRow row in table.Rows)
        {
            if (row.RowState == DataRowState.Deleted)
            {
                continue;
            }
            if (row[StringResolver.ResolveString(1318548393)].ToString() == id.ToString())
            {
                row.Delete();
                // AcceptChanges removes the deleted row from Rows, and the break is needed because
                // the collection just changed under the foreach.
                table.AcceptChanges();
                break;
            }
        }

        table.AcceptChanges();

        undoManager.Push(action);
        dirty = true;
    }
}
