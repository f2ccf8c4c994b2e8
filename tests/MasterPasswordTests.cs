/*
 * Checks that a salted master-password hash verifies only the exact password, case included. It
 * writes the salt and hash as text into an XML setup file, reads them back through ReadSalt and
 * ReadHash, and checks that the rebuilt secret still verifies the same way. A second test cuts the
 * hash to 16 bytes and expects the right password to be refused.
 */
using System.IO;
using System.Xml;
using Xunit;

public class MasterPasswordTests
{
    [Fact]
    public void SaltAndHashWrittenToTheDataFileVerifyTheSamePasswordOnly()
    {
        SaltedSecret made = new SaltedSecret("master".ToCharArray());
        Assert.True(made.Verify("master".ToCharArray()));
        Assert.False(made.Verify("Master".ToCharArray()));

        string file = Path.GetTempFileName();
        try
        {
            XmlWriter xw = XmlWriter.Create(file);
            xw.WriteStartDocument();
            xw.WriteStartElement("XMLPasswordSetup");
            xw.WriteElementString("MasterPasswordSalt", made.GetSaltText());
            xw.WriteElementString("MasterPasswordEncryptB64", made.GetHashText());
            xw.WriteElementString("Data", "AAAA");
            // Closing flushes the writer, so the file is complete before ReadSalt and ReadHash
            // open it.
            xw.Close();

            SaltedSecret read = new SaltedSecret(SaltedSecret.ReadSalt(file), SaltedSecret.ReadHash(file));
            Assert.True(read.Verify("master".ToCharArray()));
            Assert.False(read.Verify("other".ToCharArray()));
        }
        finally
        {
            // In finally, the temp file is removed even when an assert fails.
            File.Delete(file);
        }
    }

    [Fact]
    public void HashOfAnotherLengthIsRefused()
    {
        SaltedSecret made = new SaltedSecret("master".ToCharArray());
        byte[] shortHash = new byte[16];
        // Keeps only the first 16 bytes of the real hash, so the salt is right and only the length
        // differs.
        System.Array.Copy(made.GetHash(), shortHash, 16);

        Assert.False(new SaltedSecret(made.GetSalt(), shortHash).Verify("master".ToCharArray()));
    }
}
