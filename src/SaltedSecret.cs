/*
 * Holds a random salt and the SHA-256 hash of the salt followed by the UTF-8 password, and checks
 * candidate passwords against that pair. A new secret is made from a char array, or an existing
 * one is rebuilt from byte arrays or from the Base64 text that ReadSalt and ReadHash pull from a
 * setup file. Verify rehashes with the stored salt, so the salt must be the one used when the hash
 * was made. The getters hand out copies, so callers cannot change the stored arrays.
 */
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
		   m_hash;

	/// <summary>
	/// constructor to setup salt and hashed password
	/// from setup data
	/// </summary>
	/// <param name="salt"></param>
	/// <param name="hash"></param>
	public SaltedSecret( byte[] salt, byte[] hash )
	{
		// sort out data
		m_salt = (byte[]) salt.Clone();
		// Both arrays are cloned, so later changes by the caller do not alter the stored salt or
		// hash.
		m_hash = (byte[]) hash.Clone();
	}

	/// <summary>
	/// constructor to setup salt and hashed password
	/// from imported data
	/// </summary>
	/// <param name="salt"></param>
	/// <param name="hash"></param>
	public SaltedSecret( string salt, string hash )
	{
		// sort out data
		m_salt = Convert.FromBase64String( salt );
		// Invalid Base64 text makes Convert.FromBase64String throw a FormatException, which this
		// constructor does not catch.
		m_hash = Convert.FromBase64String( hash );
	}

    /// <summary>
    /// Constructor for generating new salt and hashed password from the master password
    /// </summary>
    /// <param name="password"></param>
    public SaltedSecret( char[] password )
    {
        m_salt = GenerateSalt( 6 ); // multiple of 3 to stop == appearing when converted to Base64
        // The salt must be set before hashing, because HashPassword writes m_salt in front of the
        // password bytes.
        m_hash = HashPassword( password );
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
		// return hash
		return Convert.ToBase64String( m_hash );
	}

	/// <summary>
	/// return hashed password as byte array
	/// </summary>
	/// <returns></returns>
	public byte[] GetHash()
	{
		// return hash
		return (byte[])m_hash.Clone();
	}

	/// <summary>
	/// Takes a char[] and compares to hashed password
	/// </summary>
	/// <param name="chars"></param>
	/// <returns></returns>
	public bool Verify( char[] chars )
	{
		// create hash of master password for checking
		byte[] hash = HashPassword( chars );

		// check each byte if they are identical
		if( hash.Length == m_hash.Length )
		{
			// Compares the bytes in order and returns false at the first difference. A stored hash
			// of a different length never matches.
			for( int i = 0; i < hash.Length; i++ )
			{
				if( hash[i] != m_hash[i] )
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
        // Nine random bytes encode to exactly twelve Base64 characters, so this array is filled
        // with no padding.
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
	byte[] HashPassword( char[] password )
	{
		byte[] hashedChars = new byte[ 32 ];
		Encoding enc = Encoding.UTF8;

		//byte representation of the string. Add salt to the password.
		byte[] saltedChars = new byte[ m_salt.Length + enc.GetMaxByteCount(
			password.Length ) ];

		// The finally block clears the salted buffer even if encoding or hashing throws, so the
		// password bytes do not stay in it.
		try
		{
			Array.Copy( m_salt, 0, saltedChars, 0, m_salt.Length );
			// len is the actual number of bytes written, which can be less than the buffer size.
			// For example, a 6-byte salt and 4 ASCII characters give a 21-byte buffer (6 +
			// GetMaxByteCount(4) = 6 + 15), but only 10 bytes are hashed.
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
		// SHA-256 always yields 32 bytes, which is the length Verify compares against for hashes
		// made this way.
		return hashedChars;
	}

	/// <summary>
	/// gets the salt from a data file
	/// </summary>
	/// <param name="dataFile"></param>
	/// <returns></returns>
	public static string ReadSalt( string dataFile )
	{
		string setupValue;

		try
		{
			using( XmlReader xmlReader = XmlReader.Create( dataFile ) )
			{
				// The file must start with an XMLPasswordSetup element whose first child is
				// MasterPasswordSalt. Any other layout throws and ends in the catch.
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

			// On failure the reader's message is shown, and an empty string is returned instead of
			// an exception.
			return string.Empty;
		}
	}

	/// <summary>
	/// gets the hashed password from a data file
	/// </summary>
	/// <param name="dataFile"></param>
	/// <returns></returns>
	public static string ReadHash( string dataFile )
	{
		string setupValue;

		try
		{
			using( XmlReader xmlReader = XmlReader.Create( dataFile ) )
			{
				xmlReader.ReadStartElement( "XMLPasswordSetup" );
				// The reader only moves forward, so the salt element is read and discarded to
				// reach the hash element that follows it.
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
