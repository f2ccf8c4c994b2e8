using System;
using System.IO;
using System.Xml;

/// <summary>
/// Licence and trial state. A run is licensed when LicenseRegistry holds a key that ValidateKey
/// accepts. Otherwise a trial of TrialDays runs from the first run, whose date LoadXMLDataFile
/// keeps in a small XML file. Dates are day numbers, so their difference counts days.
/// </summary>
internal static class Placeholder
{
	private const int TrialDays = 10;
	internal static readonly string TrialFile = Path.Combine(Path.Combine(
		Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "testSoftware"), "trial.xml");
	// Day 0 until the file is read, so an unread or unreadable file leaves the trial over.
	private static int trialStart;

	/// <summary>
	/// Writes today as the trial's start on the first run, then reads the start back.
	/// </summary>
	public static void LoadXMLDataFile()
	{
		if (File.Exists(TrialFile) == false)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(TrialFile));
			XmlWriter writer = XmlWriter.Create(TrialFile);
			writer.WriteElementString("TrialStart", XmlConvert.ToString(DateTime.Today, "yyyy-MM-dd"));
			writer.Close();
		}
		try
		{
			XmlReader reader = XmlReader.Create(TrialFile);
			trialStart = DayNumber(XmlConvert.ToDateTime(reader.ReadElementString("TrialStart"), "yyyy-MM-dd"));
			reader.Close();
		}
		catch
		{
			trialStart = 0;
		}
	}

	public static bool IsLicensed()
	{
		return LicenseRegistry.HasKey() && LicenseRegistry.ValidateKey();
	}

	public static bool LicensedBuild()
	{
		return IsLicensed();
	}

	public static int LicenseDate()
	{
		return trialStart + TrialDays;
	}

	public static int CurrentDate()
	{
		return DayNumber(DateTime.Today);
	}

	private static int DayNumber(DateTime date)
	{
		return (int)(date.Ticks / TimeSpan.TicksPerDay);
	}
}
