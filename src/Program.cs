/*
 * Starts the application as a single instance, loads the shared data and settings, then chooses
 * which dialogs lead to the main window. A licensed run goes straight to the data-file step. An
 * unlicensed run first shows AboutForm as a welcome screen and continues only if the user confirms
 * with OK and the license date has not passed. DialogLoadDataFile then asks for the master
 * password of an existing file or sets one up for a new file, and only an OK from that dialog
 * starts the message loop with MainForm.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;

/// <summary>
/// Single instance application
/// </summary>
static class Program 
{
    /// <summary>
    /// - this checks to see if we already have a process running
    /// - sets up data manager
    /// - shows the welcome form when not licensed, then opens the
    /// data file and runs the main form
    /// </summary>
    [STAThread]
	static void Main()
	{
		#region single instance check
		bool createdNew;
		// The first process creates and owns the named mutex. A second start finds it already
		// created and returns at once without showing any window.
		Mutex mutex = new Mutex( true, "PASSWORDS", out createdNew );
		if( !createdNew )
		{
			return;
		}
		#endregion

		// load the general data
		Placeholder.LoadXMLDataFile();

		// sets up all data that can be communicated between forms
		Settings2 appData = new Settings2();
		appData.LoadSettings();

		#region visual style setting
		// this setting must be before any action that requires a windows form do
		// it, if it is placed later, some controls will not have the style set
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault( false );
		#endregion

		if( Placeholder.IsLicensed() )
		{
			// go straight to the data file
			DialogLoadDataFile( appData );
		}
		else
		{
			// show the welcome form and continue while the license runs
			bool accepted = ShowWelcome( appData );
			// The license is checked again after the welcome form, so confirming on an expired
			// copy still ends the program without opening the data file.
			if( !LicenseExpired() )
			{
				if( accepted )
				{
					DialogLoadDataFile( appData );
				}
			}
		}

		// Keeps the mutex reachable until Main ends, so it is not collected while the main form
		// runs and a second instance stays blocked.
		GC.KeepAlive( mutex );
	}

	/// <summary>
	/// show the welcome form
	/// </summary>
	/// <param name="appData"></param>
	/// <returns></returns>
	static bool ShowWelcome( Settings2 appData )
	{
		AboutForm welcomeForm = new AboutForm();
		welcomeForm.SetContext( appData );
		welcomeForm.PositionBottomRightOnLoad = true;
		// OK comes from cmdOk, whose DialogResult is OK. Closing the window any other way returns
		// false.
		if( welcomeForm.ShowDialog() == System.Windows.Forms.DialogResult.OK )
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// check to see if the current date has reached the license date
	/// </summary>
	/// <returns></returns>
	static bool LicenseExpired()
	{
		// create current date and trial period dates from integers
		int licenseDate = Placeholder.LicenseDate(),
			currentDate = Placeholder.CurrentDate(),
			variance = licenseDate - currentDate;

		// license is okay
		if( variance > 0 )
		{
			// Only a positive difference counts as valid. For example, license 10 and current 10
			// gives 0 and counts as expired.
			return false;
		}
		// license has expired
		else
		{
			return true;
		}
	}

	/// <summary>
	/// Setup for master password with new data file
	/// </summary>
	/// <param name="appData"></param>
	static void DialogSetupMasterPassword( Settings2 appData )
	{
		PasswordChangeForm setupForm = new PasswordChangeForm();
		setupForm.SetSettings( appData );
		// Cancelling the setup returns without a main form, so Main ends and the program closes.
		if( setupForm.ShowDialog() == System.Windows.Forms.DialogResult.OK )
		{
			// call main form
			MainForm mainForm = new MainForm();
			mainForm.SetSettings( appData );
			Application.Run( mainForm );
		}
	}

	/// <summary>
	/// load the current data file or create a new one
	/// </summary>
	/// <param name="appData"></param>
	static void DialogLoadDataFile( Settings2 appData )
	{
		// ask for master password
		if( File.Exists( appData.GetDataFilePath() ) )
		{
			// with existing data file
			DialogLoadMasterPassword( appData );
		}
		else
		{
			// starting with no data file
			DialogSetupMasterPassword( appData );
		}
	}
	
	/// <summary>
	/// Load main form from validated master password
	/// </summary>
	/// <param name="appData"></param>
	static void DialogLoadMasterPassword( Settings2 appData )
	{
		// load master password dialog process
		PasswordPromptForm masterPasswordPopup = new PasswordPromptForm();
		masterPasswordPopup.SetSettings( appData );
		
		// if form loaded (data encryption works)
		// run main form
		if( masterPasswordPopup.ShowDialog() == System.Windows.Forms.DialogResult.OK )
		{
			MainForm mainForm = new MainForm();
			mainForm.SetSettings( appData );
			Application.Run( mainForm );
		}
		else
		{
			// the user has chosen one of the buttons from the
			// master password process form
			Application.Exit();
		}
	}
}
