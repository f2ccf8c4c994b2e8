/// <summary>
/// Sets up the base cipher as Triple DES in CBC mode with an eight-byte IV and ISO 10126 padding,
/// then assigns the key after InitializeAlgorithm.
/// </summary>
public sealed class TripleDesCipher : CipherBase
{
    public TripleDesCipher(string key)
        : base(key)
    {
        Algorithm = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
        Algorithm.IV = new byte[8];
        Algorithm.Mode = System.Security.Cryptography.CipherMode.CBC;
        Algorithm.Padding = System.Security.Cryptography.PaddingMode.ISO10126;
        InitializeAlgorithm();
        Key = key;
    }
}
