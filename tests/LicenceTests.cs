/*
 * Each test starts from a snapshot of the user's licence registry value and trial file, which
 * xUnit takes afresh because it builds a new instance per test, and Dispose puts that state back
 * afterwards. The tests call LicenseRegistry and Placeholder directly. Program's private
 * LicenseExpired is reached through reflection.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using Microsoft.Win32;
using Xunit;

/// <summary>
/// Runs against the real registry key and trial file, and puts back what was there.
/// </summary>
public class LicenceTests : IDisposable
{
    private const string KeyPath = "Software\\testSoftware";
    private readonly bool hadSubKey;
    private readonly object storedKey;
    private readonly string trialText;
    /// <summary>
    /// A field initializer runs before the constructor body, so this records whether the folder
    /// existed before any test could create it.
    /// </summary>
    private readonly bool hadTrialFolder = Directory.Exists(Path.GetDirectoryName(Placeholder.TrialFile));

    public LicenceTests()
    {
        RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(KeyPath);
        hadSubKey = registryKey != null;
        if (hadSubKey)
        {
            storedKey = registryKey.GetValue("testLicense");
            registryKey.Close();
        }
        trialText = File.Exists(Placeholder.TrialFile) ? File.ReadAllText(Placeholder.TrialFile) : null;
    }

    /// <summary>
    /// Restores one of three registry states: a stored value, a subkey with no value, or no subkey
    /// at all. DeleteSubKeyTree is passed false so it doesn't throw when no subkey was ever
    /// created.
    /// </summary>
    public void Dispose()
    {
        if (storedKey != null)
        {
            LicenseRegistry.StoreKey(storedKey.ToString());
        }
        else if (hadSubKey)
        {
            LicenseRegistry.DeleteKey();
        }
        else
        {
            Registry.CurrentUser.DeleteSubKeyTree(KeyPath, false);
        }

        if (trialText != null)
        {
            File.WriteAllText(Placeholder.TrialFile, trialText);
        }
        else if (hadTrialFolder)
        {
            // The folder was already there, so only the file a test wrote is removed.
            File.Delete(Placeholder.TrialFile);
        }
        else if (Directory.Exists(Path.GetDirectoryName(Placeholder.TrialFile)))
        {
            // LoadXMLDataFile created the folder itself, so the whole folder is removed.
            Directory.Delete(Path.GetDirectoryName(Placeholder.TrialFile), true);
        }
    }

    private static void AssertUnlicensed()
    {
        Assert.False(LicenseRegistry.ValidateKey());
        Assert.False(Placeholder.IsLicensed());
        Assert.False(Placeholder.LicensedBuild());
    }

    [Fact]
    public void OnlyAListedKeyLicensesTheRun()
    {
        LicenseRegistry.DeleteKey();
        Assert.False(LicenseRegistry.HasKey());
        AssertUnlicensed();

        // HasKey only sees that a value is present, while ValidateKey must still reject text that
        // isn't Base64.
        LicenseRegistry.StoreKey("not Base64!");
        Assert.True(LicenseRegistry.HasKey());
        AssertUnlicensed();

        // This is valid Base64 that still decodes to an unlisted key.
        LicenseRegistry.StoreKey(Convert.ToBase64String(Encoding.UTF8.GetBytes("a key that is not listed")));
        Assert.True(LicenseRegistry.HasKey());
        AssertUnlicensed();

        LicenseRegistry.DeleteKey();
        Assert.False(LicenseRegistry.HasKey());
    }

    private static bool LicenseExpired()
    {
        // If the method is renamed, GetMethod returns null and Invoke throws, which fails the
        // test.
        MethodInfo method = typeof(Program).GetMethod("LicenseExpired", BindingFlags.NonPublic | BindingFlags.Static);
        return (bool)method.Invoke(null, null);
    }

    [Fact]
    public void TrialRunsTenDaysFromTheFirstRun()
    {
        // Forces the first-run branch so today becomes the trial start.
        File.Delete(Placeholder.TrialFile);
        Placeholder.LoadXMLDataFile();
        Assert.True(File.Exists(Placeholder.TrialFile));
        // With the start at today, LicenseDate is today + 10, so the difference is 10.
        Assert.Equal(10, Placeholder.LicenseDate() - Placeholder.CurrentDate());
        Assert.False(LicenseExpired());

        string today = DateTime.Today.ToString("yyyy-MM-dd");
        string elevenDaysAgo = DateTime.Today.AddDays(-11).ToString("yyyy-MM-dd");
        // Backdating the start by 11 days gives LicenseDate = today − 11 + 10 = today − 1, so the
        // difference is −1.
        File.WriteAllText(Placeholder.TrialFile, File.ReadAllText(Placeholder.TrialFile).Replace(today, elevenDaysAgo));
        Placeholder.LoadXMLDataFile();
        Assert.True(Placeholder.LicenseDate() - Placeholder.CurrentDate() <= 0);
        Assert.True(LicenseExpired());
    }
}
