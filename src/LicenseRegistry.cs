/*
 * Keeps one license string in the current user's registry and checks it against a fixed list of
 * digests. StoreKey, DeleteKey and HasKey write, remove and test the value. ValidateKey reads the
 * value, decodes it from Base64, hashes it with SHA-256 and compares the Base64 of that digest
 * with each list entry. Every method catches all exceptions, so registry or format errors surface
 * only as a false result or as no effect. All members are static, and the class holds no state
 * beyond the digest list.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.Win32;

internal sealed class LicenseRegistry
{
	/// <summary>
	/// Each entry is the Base64 text of a 32-byte SHA-256 digest (44 characters ending in one '=').
	/// Only digests are held, so a key is accepted by hashing it, not by comparing its text.
	/// </summary>
	private static string[] validKeyHashes = new string[]
	{
		"r7dfK+OW8mlZo8XW20qkNB8q2QvLGWqJwDTMK2AaCJ8=",
		"WLJMWryUVRuHZy2mq86/MaEfLkFEQPWfNG8XYqV7BEo=",
		"nmu7IvhBQi8dREw70md/wBtV12VcSkPpOPV6UTWOleM=",
		"4rxNrD3hZZ2IdVmX17o5/m6SpsqlENw7+eqDrVIZQUw=",
		"VuM99xRnxhzAcJZHlnNCZsMvDZOatKPDTJFULERtrFI=",
		"09ZaQZBKfIGZm1ZFkcfJoyLaI2Q0ahWY3/hBhqnuNLY=",
		"8+J/ugBuyeHkvMXUGu9brr706E0W+2SIO9JZv0Nmfsk=",
		"7lUGvJBEimZqC9oQh+J268Es6qjWQBeN76Mbx+VVSxI=",
		"MggcKchpdD8ZtZtx4+9yQxk3XU1/iB9+H/on4FQ8Vrc=",
		"nSRv+f1TOIETg1k3FVNW85BOijN/9zQtPnCsdVa4sOo=",
		"9c+4N9g6B253UNxBMR4he9PmRLMSAodxQRA87xZBqHY=",
		"Tf96e0+6MCCG7Go8kuOio7NyaynjsIsgumZPhfJrQY4=",
		"M218Npfz/eytGe+XulQ/krEGaKJ1NzITkVvoFPZBxnQ=",
		"ml/5n04wHuLje2nQN8nHr7eOcrVevCQzYUU8b7vdP08=",
		"xOCH9ut9JubrOVI3Z8dP2mv8KTbrIPH2n9fyUxZhcqM=",
		"1gJtbaYbQ3oT5UNxT7BNlyuC5oKlPiiqp9wK9bsbgiA=",
		"2KH9afhY+RT83mEUozOF1sWikywJxi7Ww4lLeAHK18k=",
		"DVD7rEaGXVsI8ZCfT7eRqH+dyngw7UfpqI71Ax4ZNFs=",
		"X6qXHjOD/SvmLkJkTxT9NhWE53w9h2N5VOrVd1s6Wek=",
		"eJsAyvMjJHfDTbkzWG6cWVDxrq/U83oNlzjSvV3rqiA=",
		"2TqU4vxPPCgZhSWsJ8grW0E70Phvb6Nhb/OK8IyfuRY=",
		"UrbKrsfRtCyt6uLpL1OgeBdV6jwXAqB7oSQx6X44Oqk=",
		"+DG3MU6R1K+lbY9V9R4kIC9A+HVGWY7m9xeKXwdikG8=",
		"Q0WQS3tdlJJgyPSdMyIsq68PtBScjXDTlJ7Vym7S4w0=",
		"aDJqGkwrQOKY0fljdkYYoGEiECXyEI39koR+h63CivI=",
		"lm6MdM4/HOlwUKJMDNq0Cp3XWQMmLPQ0nIKgpIH3Zkk=",
		"n9ojH1XhEKowmZ7z70I37leXAx1IL776M4AD/UBEE+E=",
		"AIswf4JHwxE6b3A/0pTNwkRFwtDdNPgi4o/6Tggxt/A=",
		"X+7DWNk50z4YFzhtrW2+0h+wR0jI3ALvlh4FOyTk0mE=",
		"7L1dl0yKg2ZFkQRwkuUB85WwYxJfgaykfPgVgep0QUQ=",
		"9lD+p3/rKQ6mSVz+2roiu2EoWRez33Q5yJUrFBc/V34=",
		"r/qSBgXW8O/57LTimOAn2OExMd6p85D5meqCgE3SOes=",
		"LYjhFG+Z98Bqnprq2bAcg6paycF/V0L3lKf5BvFLtaw=",
		"v1JoMQFmZ5jgBYt6EUiNK42u8uCaPgllLxcRlBdqOYc=",
		"2e73K0CFgvw3g7rnIRGlS7S14pTN1zjONS3Y5xnWeW4=",
		"c2WcX9BbfkoE4T0t+xckeQOXcc4xs+8ch3lj7eAi+8I=",
		"8IOlnc/+JgbiLGYaDr4I2lRk3FIGgTJzzKS9Sl3LlSA=",
		"Ig+pvU1RDLtJzApCot2rlPbC4HUcO4E2A56h1yTKGwg=",
		"cIQAWuiCFOqY4W3qbHB7+hvXWLaksVHe+2KKlOiAk9c=",
		"kC0/kajRsX8YCnw3HPEWBY21Z3OiREAF+t5xqwH4pkw=",
		"+qoex6euRivWJn7Swv32iiBKJtRo4P1NFRNgNotdY7w=",
		"/AvBTcNvcMQbdTlAXLthWQIekLnve5sIdCeQh8j8aQw=",
		"9WHTOFSOhLSa73Qfu5ui42AIayanf8P0irS+9nz3uHU=",
		"QR4CNyOTNwyMj5SrM4YyqlM3QV6xMA3/ls0o6OSm/9c=",
		"PAqzXXAnbV430SYFVWatEAMeg0U7ZZv/+41A42+Xz/w=",
		"1TXrE6drutna7sHB10rjHAxXvF1+G4rwwdC/YvQ4oaA=",
		"zXlbrvMuI8hMXTNxAdljYqCK5qz/PdYIE0eqqGxE2Is=",
		"5244aO6nBHe4N252kq2JcNarN+DxXnMqGh+dUO4arrY=",
		"SYXyPISMeArlpCTVq4//A1hjNCiq/vxtwIIQ0gH60k8=",
		"oEYwIcMDVLwZ6N4pII89rYxials+BB6HHJ7k+eAVE5Y=",
		"VGxMsW60yDfVTFm5VTPgd99Ycpnfdu0itXIF9AyT/JI=",
		"gvv37sZG9QMql65+aX4sfakr+TxzNbegMVjmmhpCunM=",
		"udA94xgm2NsfFs0R5S/Mn2oY5NZgSYLq8m94GbRXetY=",
		"qYAQAGZFHrcZyjXSzGqHHKxUZQmmqeCsHdLwU7oeJK0=",
		"qWlPGNAZqY1FAO1bwbcMYoSIE0h8HpHBvXSU+khjQik=",
		"V3iqXXYgUt2+SqixO/KPJppj0imIHQL1eIp29npNtuU=",
		"8c5Lpi3wI0hU7b1m6gtj/ed5Tr3Ho/yR/J/wAEqPImM=",
		"2SYeqDj/+3ht0FB+YOeMmCk/fiG/XEqArFvWUAG4Ps0=",
		"+ru8KiT3yTxeNQfu1xF1mgvFf2oLrp0z2zqMdwmYDPI=",
		"uipsTESJN9MmzpIIUxxpPlWzGMhZEGiIBK9c50+gioM=",
		"fpvZKZT/GrBGNqdBsPJanJxzCVZFPpw4W66BmnO+WDw=",
		"cvV9q6t1GU1fKV29PrQEc2t3KYg0o7UwZrxVF5S/7IA=",
		"fZErw/lB/Y1wI4EIrHEttTU9hwzxmRYROBYuQ8H7OM0=",
		"Sl/sPIxBfDhuyMdJcsbaNehfoTx8rSnaB1yLz9Eg8v0=",
		"c6uHde0Q88+k7wpGlrQaTnxbXxSNnsh4zyF5HzHsA9A=",
		"GvXWne/lT9WmGvDKyhU3b0anVYS/MWBZiFN+lL4IvJ4=",
		"iLQvBvsX7ERgMYTDyCLZfFbG7OQpxemGUbaWLWmEz34=",
		"IDnUKIKdu3RNGTtFEFSSTemm7yj3gRQ4VKZgGMDsW+A=",
		"Vg3Hk04bPoSd7nGWCQOYA5mq/Q3WaJMsJPZx8j0mP4M=",
		"87ncDJyuJVAATw47se7vLQesP/14/ebhccqxOYX5IxE=",
		"x6dABCmZkcFuE+dF9h5ZhOZ3ZNlIPysHcfy6b+niF2k=",
		"9piSRz8b6Mc3wHICD81OLfFMztIDnA+6mknG3e0bl0M=",
		"wj8DIIu8v7QIWu9qJMAeTSHgBvyDXYlQCSu+V/YsKm8=",
		"pMZBxdovPD/NL1emcnn+mJQeQCso/lZXmPyJOw1iHAs=",
		"+LOL2HPb5IdETYHeglJIBGPjbkS/qh4U79atsfmOOUg=",
		"Pgh6Fch/Ui91+8YqZXeM5BEPyVwIj01asbJcPUF34K0=",
		"q/9GZr5vwzXJ3qiKFsP5do1dmGhM71aK4WUTTBwWYVQ=",
		"x8HUGyi2i91Las9pHkj+OFIwtvHMBZ5nwomGBWkqqoo=",
		"RJCOUa2yzZ45A3r5Dvi02WFscWB70nI+XLSOh7QmUjo=",
		"g/5dbSWr3pjDJ0TJ7RQzgVsuYIs2fpZ/bvsp2NNf7lE=",
		"lLTeshNRhVNroIVfDe8telwLtCiIYhNolxH0eLohKIM=",
		"eb9KJx63IMpbtCeseiaTCoD+LDtGBmOG+zTd9IEq2Hw=",
		"9UNg3pv/dnkords+C3+2bBM0rtoCcFL+1E8FaDUP/qo=",
		"XwdbP+XELDlse7HcrI/06VAS13dsox7e96fXC21xU/s=",
		"y8V9DCqht6PK09DAOdPESInr4NRtu4/lhbHYs/efg4Y=",
		"SvcT3DHWG7D1cgOchFQkePyQ3/53HhHNuzazwIw6Y9M=",
		"kaAOTIaCfoPTiZk5ARLveUDOQOUyRRoF9RmF5vdfgHM=",
		"YyB5dCX17M5lcKgGMlNzUNPdu0zgw148wBbYJcxPUEk=",
		"j7pW7l0U5DI2oH4d9kmyAPLQXepUzBmXdkVI3qrx7w0=",
		"/1loOecMU0FSQYJux9KjBAYQw2DgkKyzCkbtXXvb7Js=",
		"Welf4y42eZZQRGKTBADausRhWCPssCoYxfJnHkZ2fhc=",
		"lkXTxcgqXBHWfKmbqj97Gttno+d9NN9FDW/X8PH6brs=",
		"L+mVaE6hfyissK5HZ4YbLO6s/MXJxrmbZWw7a5JN+PE=",
		"UW1IwUxPoZp/0efASrYqbkAiPcVzEotdwLh0YvL62ZM=",
		"4JnNgwsCgiutActtF19o6eVGk24DgdA82N5z5TIiCVU=",
		"OvqYmpZ0CWF9MO5W1imjHPXIUfOK2ufH+mP9XOWn7aU=",
		"tzZ9poDuBT6RD53bIX7arBGzKIsKMFv0klNxKoOF8j8=",
		"MsN9dfbby5L9KFVeplIJIEZyRcxG8ZPgAhsfnYd5630=",
		"6y5WtQvsqeqThfe132CiXcEI1CmYt2cRoiY/yBTmgBU=",
		"Q/gJWqG7NMjcGFCni9/OezzlPoy13TDtnBuFlBYFGW0=",
		"JtO2J3DZ4uI330JN1j3UsRSUU/DzFE9N3kmEhP3Lnl4=",
		"y/QTfuxhdj7tU+wHFDB9jHLjXABB38NVqTZwcLJ9DVs="
	};
	/// <summary>
	/// Every member is static and needs no instance.
	/// </summary>
	public LicenseRegistry()
	{
	}
	/// <summary>
	/// Overwrites any earlier value. CreateSubKey opens the key if it exists and creates it if not,
	/// so the first store needs no setup.
	/// </summary>
	public static void StoreKey(string licenseKey)
	{
		try
		{
			RegistryKey registryKey = Registry.CurrentUser.CreateSubKey("Software\\testSoftware");
			registryKey.SetValue("testLicense", licenseKey);
			registryKey.Close();
		}
		catch
		{
		}
	}
	/// <summary>
	/// The false argument makes a missing value a no-op instead of an error. CreateSubKey here also
	/// creates the key itself if it is absent.
	/// </summary>
	public static void DeleteKey()
	{
		try
		{
			RegistryKey registryKey = Registry.CurrentUser.CreateSubKey("Software\\testSoftware");
			registryKey.DeleteValue("testLicense", false);
			registryKey.Close();
		}
		catch
		{
		}
	}
	/// <summary>
	/// True only when the value exists; its content is not checked, so HasKey can be true while
	/// ValidateKey returns false.
	/// </summary>
	public static bool HasKey()
	{
		try
		{
			RegistryKey registryKey = Registry.CurrentUser.CreateSubKey("Software\\testSoftware");
			if (registryKey.GetValue("testLicense") != null)
			{
				registryKey.Close();
				return true;
			}
			registryKey.Close();
			return false;
		}
		catch
		{
			return false;
		}
	}
	/// <summary>
	/// Returns true only when the stored key hashes to a listed digest. A missing value makes
	/// GetValue return null and ToString throw, which the catch turns into false; text that is not
	/// valid Base64 fails the same way.
	/// </summary>
	public static bool ValidateKey()
	{
		try
		{
			RegistryKey registryKey = Registry.CurrentUser.CreateSubKey("Software\\testSoftware");
			string licenseKey = registryKey.GetValue("testLicense").ToString();
			registryKey.Close();
			// Chars 13 and 10 are CR and LF, and each CRLF pair is removed, so a key pasted over
			// two lines, AAAA then CR LF then BBBB, is decoded as AAAABBBB.
			licenseKey = licenseKey.Replace(Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString(), string.Empty);
			byte[] array;
			using (HashAlgorithm hashAlgorithm = new SHA256Managed())
			{
				// Hashes the decoded bytes, not the text; the digest is Base64-encoded again so it
				// can be compared with the string entries.
				array = hashAlgorithm.ComputeHash(Convert.FromBase64String(licenseKey));
			}
			string[] array2 = LicenseRegistry.validKeyHashes;
			for (int i = 0; i < array2.Length; i++)
			{
				string candidate = array2[i];
				// String.Equals is ordinal and case-sensitive, which Base64 needs because upper
				// and lower case letters encode different bits. The first match returns at once.
				if (candidate.Equals(Convert.ToBase64String(array)))
				{
					return true;
				}
			}
		}
		catch
		{
		}
		return false;
	}
}
