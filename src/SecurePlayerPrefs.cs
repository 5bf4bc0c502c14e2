using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// SecurePlayerPrefs
///  
/// Note that all of these functions will trigger a call to Encrypt which could hitch. Call in the Awake function to avoid framerate spikes.
/// </summary>
public static class SecurePlayerPrefs 
{
    public static void SetString(string key, string value, string password) 
    {
        // add encryption
        DESEncryption des = new DESEncryption();
        // Values are stored under the MD5 of the key, so PlayerPrefs never holds the plain key
        // name.
        string keyMD5 = GenerateMD5(key);
        string encrypted = des.Encrypt(value, password);
        // store the encrypted data
        PlayerPrefs.SetString(keyMD5, encrypted);
    }
    
    public static string GetString(string key, string password) 
    {
        string keyMD5 = GenerateMD5(key);
        if (PlayerPrefs.HasKey(keyMD5)) 
        {
            // Add encryption
            DESEncryption des = new DESEncryption();
            string prefDataStr = PlayerPrefs.GetString(keyMD5);
            string decrypted;
            if (des.TryDecrypt(prefDataStr, password, out decrypted))
            {
                return decrypted;
            }
        }
        // A missing key or a failed decryption yields an empty string. The overload with
        // defaultValue tells absence apart.
        return string.Empty;
    }
    
    public static string GetString(string key, string defaultValue, string password)
    {
        if (SecurePlayerPrefs.HasKey(key)) 
        {
            return GetString(key, password);
        }
        return defaultValue;
    }

    /// <summary>
    /// Takes the plain key and hashes it the same way SetString does.
    /// </summary>
    public static bool HasKey(string key)
    {
        string keyMD5 = GenerateMD5(key);
        return PlayerPrefs.HasKey(keyMD5);
    }
	
	private static string GenerateMD5(string text)
	{
	    MD5 md5 = MD5.Create();
		
	    byte[] inputBytes = Encoding.UTF8.GetBytes(text);
	    byte[] hash = md5.ComputeHash(inputBytes);

		StringBuilder sb = new StringBuilder();
	    for (int i = 0; i < hash.Length; i++)
	    {
	        // X2 writes two uppercase hex digits per byte, so the 16-byte hash becomes 32
	        // characters.
	        sb.Append(hash[i].ToString("X2"));
	    }
		
	    return sb.ToString();
	}	
}
