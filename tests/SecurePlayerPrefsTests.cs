/*
 * Tests SecurePlayerPrefs against a new prefs file for each test. The saved file must not contain
 * the key or value as plain text. With the right password the value reads back, and a missing key
 * gives the default. A wrong password gives an empty string, and TryDecrypt rejects text that is
 * not base64.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SecurePlayerPrefsTests {
	public SecurePlayerPrefsTests() {
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt"));
	}

	[Fact]
	public void StoresStringsEncrypted() {
		SecurePlayerPrefs.SetString("name", "rider one", "secret");
		PlayerPrefs.Save();
		string saved = File.ReadAllText(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE"));
		Assert.DoesNotContain("name", saved);
		Assert.DoesNotContain("rider one", saved);
		Assert.True(SecurePlayerPrefs.HasKey("name"));
		Assert.Equal("rider one", SecurePlayerPrefs.GetString("name", "secret"));
		Assert.False(SecurePlayerPrefs.HasKey("other"));
		// The three-argument form supplies the default for a missing key.
		Assert.Equal("none", SecurePlayerPrefs.GetString("other", "none", "secret"));
	}

	[Fact]
	public void WrongPasswordOrTextGivesNoValue() {
		SecurePlayerPrefs.SetString("name", "rider one", "secret");
		// Both wrong passwords must yield an empty string rather than throw.
		Assert.Equal("", SecurePlayerPrefs.GetString("name", "wrong"));
		Assert.Equal("", SecurePlayerPrefs.GetString("name", "wrong55"));
		Assert.False(new DESEncryption().TryDecrypt("not base64!", "secret", out string value));
		Assert.Equal("", value);
	}
}
