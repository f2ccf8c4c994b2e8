using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Windows.Forms;

/// <summary>
/// salt and password object
/// </summary>
public sealed class SaltedSecret
{
	// salt and password
	byte[] m_salt,
		   m_encrypt;

	/// <summary>
	/// constructor to setup salt and hashed password
	/// from setup data
	/// </summary>
	/// <param name="salt"></param>
	/// <param name="encrypt"></param>
	public SaltedSecret( byte[] salt, byte[] encrypt )
	{
		// sort out data
		m_salt = (byte[]) salt.Clone();
		// Copies are taken so that later changes to the caller's arrays cannot alter the stored
		// salt and hash. The getters return copies for the same reason.
		m_encrypt = (byte[]) encrypt.Clone();
	}

	/// <summary>
	/// constructor to setup salt and hashed password
	/// from imported data
	/// </summary>
	/// <param name="salt"></param>
	/// <param name="encrypt"></param>
	public SaltedSecret( string salt, string encrypt )
	{
		// sort out data
		m_salt = Convert.FromBase64String( salt );
		// Invalid Base64 throws a FormatException.
		m_encrypt = Convert.FromBase64String( encrypt );
	}

    /// <summary>
    /// Constructor for generating new salt and hashed password from the master password
    /// </summary>
    /// <param name="password"></param>
    public SaltedSecret( char[] password )
    {
        // 6 bytes encode to exactly 8 Base64 characters.
        m_salt = GenerateSalt( 6 ); // multiple of 3 to stop == appearing when converted to Base64
        m_encrypt = EncryptPassword( password );
    }

	/// <summary>
	/// return salt encode to Base64
	/// </summary>
	/// <returns></returns>
	public string GetSaltText()
	{
		// return salt
		return Convert.ToBase64String( m_salt );
	}

	/// <summary>
	/// return salt as byte array
	/// </summary>
	/// <returns></returns>
	public byte[] GetSalt()
	{
		// return salt
		return (byte[])m_salt.Clone();
	}

	/// <summary>
	/// return hashed password encode to Base64
	/// </summary>
	/// <returns></returns>
	public string GetHashText()
	{
		// return encrypt
		return Convert.ToBase64String( m_encrypt );
	}

	/// <summary>
	/// return hashed password as byte array
	/// </summary>
	/// <returns></returns>
	public byte[] GetHash()
	{
		// return encrypt
		return (byte[])m_encrypt.Clone();
	}

	/// <summary>
	/// Takes a char[] and compares to hashed password
	/// </summary>
	/// <param name="chars"></param>
	/// <returns></returns>
	public bool Verify( char[] chars )
	{
		// create hash of master password for checking
		byte[] crypt = EncryptPassword( chars );

		// check each byte if they are identical
		if( crypt.Length == m_encrypt.Length )
		{
			// Arrays of different lengths fail before any bytes are compared.
			for( int i = 0; i < crypt.Length; i++ )
			{
				if( crypt[i] != m_encrypt[i] )
				{
					return false;
				}
			}
			return true;
		}
		else
			return false;
	}

    /// <summary>
    /// Create a dummy password that can be changed in code
    /// </summary>
    /// <returns></returns>
    public static char[] GenerateToken()
    {
        // 9 bytes encode to exactly 12 Base64 characters, which fills this array with no padding.
        char[] imposter = new char[ 12 ];

        // get required bytes
        byte[] chars = GenerateSalt( 9 ); // multiple of 3 to stop == appearing

        // convert bytes to chars
        Convert.ToBase64CharArray( chars, 0, chars.Length, imposter, 0 );

        // clear chars in memory
        Array.Clear( chars, 0, chars.Length );

        // take back the guilty imposter
        return imposter;
    }

	/// <summary>
	/// generates a key of that length
	/// </summary>
	/// <param name="keyLength"></param>
	/// <returns></returns>
	static byte[] GenerateSalt( Int32 keyLength )
	{
		// random number generator produces the bytes
		byte[] seedBytes = new byte[ keyLength ];
		RandomNumberGenerator.Create().GetBytes( seedBytes );

		return seedBytes;
	}

	/// <summary>
	/// returns a hashed key
	/// </summary>
	/// <param name="password"></param>
	/// <returns></returns>
	byte[] EncryptPassword( char[] password )
	{
		// This is replaced by the ComputeHash result, which for SHA-256 is always 32 bytes.
		byte[] hashedChars = new byte[ 32 ];
		Encoding enc = Encoding.UTF8;

		//byte representation of the string. Add salt to the password.
		byte[] saltedChars = new byte[ m_salt.Length + enc.GetMaxByteCount(
			password.Length ) ];

		// The buffer is sized for the worst case, so only the salt plus the len encoded bytes are
		// hashed. For example, a 6-byte salt and a 4-character password give (4+1)*3 + 6 = 21
		// bytes allocated, but an ASCII password hashes only 10. The finally block clears the
		// buffer even if encoding or hashing throws.
		try
		{
			Array.Copy( m_salt, 0, saltedChars, 0, m_salt.Length );
			int len = enc.GetBytes( password, 0, password.Length,
				saltedChars, m_salt.Length );

			// hash the salt and password
			using( HashAlgorithm digester = new SHA256Managed() )
			{
				// returns 256 bits
				hashedChars = digester.ComputeHash( saltedChars, 0,
					m_salt.Length + len );
			}
		}
		finally
		{
			// clear the word in memory
			Array.Clear( saltedChars, 0, saltedChars.Length );
		}
		return hashedChars;
	}

	/// <summary>
	/// gets the salt from a data file
	/// </summary>
	/// <param name="dataFile"></param>
	/// <returns></returns>
	public static string ReadFirstXmlValue( string dataFile )
	{
		string setupValue;

		try
		{
			using( XmlReader xmlReader = XmlReader.Create( dataFile ) )
			{
				// The root must be XMLPasswordSetup, with MasterPasswordSalt as its first child.
				// Any read failure shows a message and returns an empty string.
				xmlReader.ReadStartElement( "XMLPasswordSetup" );
				setupValue = xmlReader.ReadElementString(
					"MasterPasswordSalt" );
				xmlReader.Close();

				return setupValue;
			}
		}

		catch( Exception e )
		{
			// show the read error
			MessageBox.Show( StringResolver.ResolveString( 1318548300 ) + e.Message );

			return string.Empty;
		}
	}

	/// <summary>
	/// gets the hashed password from a data file
	/// </summary>
	/// <param name="dataFile"></param>
	/// <returns></returns>
	public static string ReadSecondXmlValue( string dataFile )
	{
		string setupValue;

		try
		{
			using( XmlReader xmlReader = XmlReader.Create( dataFile ) )
			{
				xmlReader.ReadStartElement( "XMLPasswordSetup" );
				// The salt element is read and discarded to move forward, so the hash element must
				// follow it directly.
				xmlReader.ReadElementString( "MasterPasswordSalt" );
				setupValue = xmlReader.ReadElementString(
					"MasterPasswordEncryptB64" );
				xmlReader.Close();

				return setupValue;
			}
		}

		catch( Exception e )
		{
			// show the read error
			MessageBox.Show( StringResolver.ResolveString( 1318548300 ) + e.Message );

			return string.Empty;
		}
	}
}
