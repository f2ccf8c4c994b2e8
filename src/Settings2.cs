/*
 * Holds the application's preferences in memory and persists them as an XML file in a per-user
 * folder under ApplicationData, which GetDataFolder creates when it is missing. SaveSettings
 * writes every field in a fixed element order and LoadSettings reads them back in exactly that
 * order, so the two must change together. A file that fails to load is deleted and LoadSettings
 * returns false. Column widths are set by resolved name strings in SetColumnWidth but read by the
 * AccountField enum in GetColumnWidth.
 */
using System;
using System.Xml;
using System.IO;
using System.Management;

public sealed class Settings2
{
    private string masterPassword;
    private bool startMinimized;
    private int windowLeft;
    private int windowTop;
    /// <summary>
    /// One flag per column, indexed 0 to 4 in the order LoadSettings and SaveSettings use.
    /// LoadSettings writes into this array by index, so a replacement passed to SetColumnVisibility
    /// needs at least five entries, or the load throws and the file is deleted.
    /// </summary>
    private bool[] columnVisibility = new bool[5] { true, true, true, true, true };
    private bool readOnly;
    /// <summary>
    /// Bare file names appended directly to the folder path from GetDataFolder, so any separator
    /// has to come from the resolved strings.
    /// </summary>
    private string settingsFileName = StringResolver.ResolveString(1318536851);
    private string dataFileName = StringResolver.ResolveString(1318536844);
    /// <summary>
    /// PasswordPromptForm_Load appends this value to a resolved prefix to locate its text file.
    /// </summary>
    private string lastDataFile = StringResolver.ResolveString(1318536891);
    private string windowTitle = StringResolver.ResolveString(1318536877);
    private bool showToolbar = true;
    private bool showStatusBar = true;
    private bool autoSave = true;
    private bool confirmDelete = true;
    /// <summary>
    /// Defaults used until LoadSettings succeeds, and kept by any field the file does not reach.
    /// </summary>
    private int windowWidth = 400;
    private int windowHeight = 250;
    private int widthAccount = 100;
    private int widthAccountID = 100;
    private int widthLogin = 100;
    private int widthPassword = 60;
    private int widthWebSite = 150;
    private bool useColumnWidths = true;

    public string GetDataFolder()
    {
        // The folder path is rebuilt on every call and the folder is created if missing, so every
        // caller, including GetDataFilePath, may touch the file system.
        if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + StringResolver.ResolveString(1318536956)) == false)
        {
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + StringResolver.ResolveString(1318536956));
        }
        return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + StringResolver.ResolveString(1318536956);
    }

    public bool IsReadOnly()
    {
        return readOnly;
    }

    public void SetReadOnly(bool value)
    {
        readOnly = value;
    }

    public bool GetUseColumnWidths()
    {
        return useColumnWidths;
    }

    public void SetUseColumnWidths(bool value)
    {
        useColumnWidths = value;
    }

    public string GetLastDataFile()
    {
        return lastDataFile;
    }

    public void SetLastDataFile(string value)
    {
        lastDataFile = value;
    }

    public string GetMasterPassword()
    {
        return masterPassword;
    }

    public void SetMasterPassword(string value)
    {
        // Held only in memory; neither SaveSettings nor LoadSettings includes it in the settings
        // file.
        masterPassword = value;
    }

    public string GetDataFilePath()
    {
        // Plain concatenation: the data file name follows the folder path with nothing inserted
        // between them.
        return GetDataFolder() + dataFileName;
    }

    public int GetWindowLeft()
    {
        return windowLeft;
    }

    public void SetWindowLeft(int value)
    {
        windowLeft = value;
    }

    public int GetWindowTop()
    {
        return windowTop;
    }

    public void SetWindowTop(int value)
    {
        windowTop = value;
    }

    public int GetWindowWidth()
    {
        return windowWidth;
    }

    public void SetWindowWidth(int value)
    {
        windowWidth = value;
    }

    public int GetWindowHeight()
    {
        return windowHeight;
    }

    public void SetWindowHeight(int value)
    {
        windowHeight = value;
    }

    public bool[] GetColumnVisibility()
    {
        // Returns the live array, so changes made by the caller alter these settings directly.
        return columnVisibility;
    }

    public void SetColumnVisibility(bool[] value)
    {
        columnVisibility = value;
    }

    public bool GetShowToolbar()
    {
        return showToolbar;
    }

    public void SetShowToolbar(bool value)
    {
        showToolbar = value;
    }

    public bool GetShowStatusBar()
    {
        return showStatusBar;
    }

    public void SetShowStatusBar(bool value)
    {
        showStatusBar = value;
    }

    public bool GetAutoSave()
    {
        return autoSave;
    }

    public void SetAutoSave(bool value)
    {
        autoSave = value;
    }

    public bool GetStartMinimized()
    {
        return startMinimized;
    }

    public void SetStartMinimized(bool value)
    {
        startMinimized = value;
    }

    public bool GetConfirmDelete()
    {
        return confirmDelete;
    }

    public void SetConfirmDelete(bool value)
    {
        confirmDelete = value;
    }

    public string GetWindowTitle()
    {
        return windowTitle;
    }

    public void SetWindowTitle(string value)
    {
        windowTitle = value;
    }

    public bool LoadSettings()
    {
        XmlReader textReader = null;
        try
        {
            // If the file does not exist yet, Create throws and the catch below returns false, so
            // a first run reports failure.
            textReader = XmlReader.Create(GetDataFolder() + settingsFileName);

            // Each ReadElementString requires the named element to come next. A missing, renamed
            // or reordered element, or text that bool.Parse or int.Parse rejects, throws and ends
            // the load.
            textReader.ReadStartElement(StringResolver.ResolveString(1318548110));
            showToolbar = bool.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318536768)));
            showStatusBar = bool.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318536821)));
            autoSave = bool.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318536809)));
            startMinimized = bool.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318536729)));
            confirmDelete = bool.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318536758)));
            lastDataFile = textReader.ReadElementString(StringResolver.ResolveString(1318551119));
            windowTitle = textReader.ReadElementString(StringResolver.ResolveString(1318536657));
            readOnly = bool.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318536640)));
            textReader.ReadStartElement(StringResolver.ResolveString(1318547792));
            columnVisibility[0] = bool.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318549362)));
            columnVisibility[1] = bool.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318549239)));
            columnVisibility[2] = bool.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318549265)));
            columnVisibility[3] = bool.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318549297)));
            columnVisibility[4] = bool.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318549060)));
            useColumnWidths = bool.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318536695)));
            // The five width elements are always present because SaveSettings always writes them.
            // When widths are off, Skip steps past each one and the current width values stay.
            if (useColumnWidths)
            {
                widthAccount = int.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318536596)));
                widthAccountID = int.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318536580)));
                widthLogin = int.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318536630)));
                widthPassword = int.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318536612)));
                widthWebSite = int.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318536533)));
            }
            else
            {
                for (int i = 0; i < 5; i++)
                {
                    textReader.Skip();
                }
            }
            // SaveSettings never writes end elements, so this window element is nested inside the
            // column element. That is why no end tag is consumed before it.
            textReader.ReadStartElement(StringResolver.ResolveString(1318536517));
            windowLeft = int.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318536560)));
            windowTop = int.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318536545)));
            windowWidth = int.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318536466)));
            windowHeight = int.Parse(textReader.ReadElementString(StringResolver.ResolveString(1318536478)));
            textReader.Close();
        }
        catch
        {
            // Fields assigned before the failure keep their loaded values; the rest keep whatever
            // they held.
            if (textReader != null)
            {
                textReader.Close();
            }
            try
            {
                // Removing the broken file lets the next SaveSettings start over. A failed delete
                // is ignored.
                System.IO.File.Delete(GetDataFolder() + settingsFileName);
            }
            catch
            {
            }
            return false;
        }
        return true;
    }

    public bool SaveSettings()
    {
        // There is no exception handling here: a failure to create or write the file propagates to
        // the caller, and true is returned only once every write has finished.
        XmlWriter xw = XmlWriter.Create(GetDataFolder() + settingsFileName);

        xw.WriteStartDocument();
        xw.WriteStartElement(StringResolver.ResolveString(1318548110));
        xw.WriteElementString(StringResolver.ResolveString(1318536768), showToolbar.ToString());
        xw.WriteElementString(StringResolver.ResolveString(1318536821), showStatusBar.ToString());
        xw.WriteElementString(StringResolver.ResolveString(1318536809), autoSave.ToString());
        xw.WriteElementString(StringResolver.ResolveString(1318536729), startMinimized.ToString());
        xw.WriteElementString(StringResolver.ResolveString(1318536758), confirmDelete.ToString());
        xw.WriteElementString(StringResolver.ResolveString(1318551119), lastDataFile);
        xw.WriteElementString(StringResolver.ResolveString(1318536657), windowTitle);
        xw.WriteElementString(StringResolver.ResolveString(1318536640), readOnly.ToString());
        // No end elements are written. XmlWriter.Close ends all open elements, so the window group
        // below ends up inside this column group and the root.
        xw.WriteStartElement(StringResolver.ResolveString(1318547792));
        xw.WriteElementString(StringResolver.ResolveString(1318549362), columnVisibility[0].ToString());
        xw.WriteElementString(StringResolver.ResolveString(1318549239), columnVisibility[1].ToString());
        xw.WriteElementString(StringResolver.ResolveString(1318549265), columnVisibility[2].ToString());
        xw.WriteElementString(StringResolver.ResolveString(1318549297), columnVisibility[3].ToString());
        xw.WriteElementString(StringResolver.ResolveString(1318549060), columnVisibility[4].ToString());
        xw.WriteElementString(StringResolver.ResolveString(1318536695), useColumnWidths.ToString());
        // Widths are written even when useColumnWidths is false, which LoadSettings relies on when
        // it skips five elements.
        xw.WriteElementString(StringResolver.ResolveString(1318536596), widthAccount.ToString());
        xw.WriteElementString(StringResolver.ResolveString(1318536580), widthAccountID.ToString());
        xw.WriteElementString(StringResolver.ResolveString(1318536630), widthLogin.ToString());
        xw.WriteElementString(StringResolver.ResolveString(1318536612), widthPassword.ToString());
        xw.WriteElementString(StringResolver.ResolveString(1318536533), widthWebSite.ToString());
        xw.WriteStartElement(StringResolver.ResolveString(1318536517));
        xw.WriteElementString(StringResolver.ResolveString(1318536560), windowLeft.ToString());
        xw.WriteElementString(StringResolver.ResolveString(1318536545), windowTop.ToString());
        xw.WriteElementString(StringResolver.ResolveString(1318536466), windowWidth.ToString());
        xw.WriteElementString(StringResolver.ResolveString(1318536478), windowHeight.ToString());
        xw.Flush();
        xw.Close();
        return true;
    }

    public void SetColumnWidth(string name, int value)
    {
        // The names compared are the same resolved strings used as the column-visibility element
        // names. A name that matches none of them changes nothing.
        if (name == StringResolver.ResolveString(1318549362))
        {
            widthAccount = value;
        }
        else if (name == StringResolver.ResolveString(1318549239))
        {
            widthAccountID = value;
        }
        else if (name == StringResolver.ResolveString(1318549265))
        {
            widthLogin = value;
        }
        else if (name == StringResolver.ResolveString(1318549297))
        {
            widthPassword = value;
        }
        else if (name == StringResolver.ResolveString(1318549060))
        {
            widthWebSite = value;
        }
    }

    public int GetColumnWidth(AccountField name)
    {
        switch (name)
        {
            case AccountField.Account:
                return widthAccount;
            case AccountField.AccountID:
                return widthAccountID;
            case AccountField.Login:
                return widthLogin;
            case AccountField.Password:
                return widthPassword;
            case AccountField.WebSite:
                return widthWebSite;
            default:
                // Any AccountField value outside these five yields a width of 0.
                return 0;
        }
    }
}
