using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Encrypts and decrypts the data file's stream with Algorithm, under a key derived from the
/// master password's text held in Key.
/// </summary>
public abstract class CipherBase : IDataProtector
{
    protected System.Security.Cryptography.SymmetricAlgorithm Algorithm;
    protected string Key = StringResolver.ResolveString(1318549106);

    public CipherBase(string key)
    {
        Key = key;
    }

    public string ReadText()
    {
        return Key;
    }

    public void WriteText(string text)
    {
        Key = text;
    }

    protected void InitializeAlgorithm()
    {
        Algorithm.KeySize = Algorithm.LegalKeySizes[0].MaxSize;
    }

    public Stream Encrypt(Stream input)
    {
        return Transform(input, Algorithm.CreateEncryptor(DeriveKey(), Algorithm.IV));
    }

    public Stream Decrypt(Stream input)
    {
        return Transform(input, Algorithm.CreateDecryptor(DeriveKey(), Algorithm.IV));
    }

    /// <summary>
    /// The same text always gives the same key: the first KeySize bits of its SHA-256 hash.
    /// </summary>
    private byte[] DeriveKey()
    {
        byte[] key = new byte[Algorithm.KeySize / 8];
        using (HashAlgorithm digester = new SHA256Managed())
        {
            Array.Copy(digester.ComputeHash(Encoding.UTF8.GetBytes(Key)), key, key.Length);
        }
        return key;
    }

    private static Stream Transform(Stream input, ICryptoTransform transform)
    {
        MemoryStream output = new MemoryStream();
        using (CryptoStream crypto = new CryptoStream(output, transform, CryptoStreamMode.Write))
        {
            input.CopyTo(crypto);
            crypto.FlushFinalBlock();
            return new MemoryStream(output.ToArray());
        }
    }
}
