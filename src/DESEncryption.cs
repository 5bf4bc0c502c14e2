/*
 * Turns a string into Base64 DES cipher text and back, and both directions build the cipher object
 * through Create, so a password always gives the same key and IV. TryDecrypt reports failure as
 * false with an empty result instead of throwing, whether the Base64 is malformed, the padding
 * check fails or the bytes are not valid UTF-8.
 */
using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// DES with a key and IV taken from the MD5 of the password; the cipher text is kept as Base64.
/// </summary>
public class DESEncryption
{
	/// <summary>
	/// The second argument makes decoding throw on invalid bytes, so text decrypted with a wrong
	/// password that still passes the padding check ends in false rather than in garbled
	/// characters.
	/// </summary>
	private static readonly UTF8Encoding strict = new UTF8Encoding(false, true);
	
	public string Encrypt(string value, string password)
	{
		using (DES des = Create(password))
		{
			byte[] data = Encoding.UTF8.GetBytes(value);
			return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
		}
	}
	
	public bool TryDecrypt(string text, string password, out string decrypted)
	{
		decrypted = string.Empty;
		try
		{
			using (DES des = Create(password))
			{
				byte[] data = Convert.FromBase64String(text);
				decrypted = strict.GetString(des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
				return true;
			}
		}
		catch (FormatException)
		{
			return false;
		}
		catch (CryptographicException)
		{
			return false;
		}
		catch (DecoderFallbackException)
		{
			return false;
		}
	}
	
	private static DES Create(string password)
	{
		byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(password));
		DES des = DES.Create();
		// The 16-byte MD5 digest is split in two: bytes 0 to 7 become the key and bytes 8 to 15
		// the IV.
		des.Key = hash[0..8];
		des.IV = hash[8..16];
		return des;
	}
}
