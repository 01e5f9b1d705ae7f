/*
 * Holds the game's English texts in a fixed table of sections, each mapping keys to texts, and
 * returns the text for a section and key.
 */
using System.Collections.Generic;

public static class LocalizedStrings
{
	/// <summary>
	/// A trailing digit, as in bad0 and bad1, gives one case two alternative texts; this class does
	/// not choose between them.
	/// </summary>
	static Dictionary<string, Dictionary<string, string>> english = new Dictionary<string, Dictionary<string, string>>
	{
		{ "GameModes", new Dictionary<string, string> {
			{ "BestText", "best" }, { "Casual", "Casual" }, { "Hard", "Hard" }, { "Insane", "Insane" },
			{ "MLG", "MLG" }, { "Orbit", "Orbit" }, { "Jump", "Jump" }, { "Endless", "Endless" } } },
		{ "Options", new Dictionary<string, string> {
			{ "light", "light" }, { "dark", "dark" }, { "Sound", "sound" }, { "SoundOn", "on" }, { "SoundOff", "off" },
			{ "Login", "Login" }, { "Logout", "Logout" } } },
		{ "WinScreenEndless", new Dictionary<string, string> {
			{ "BeatenHighScore0", "new high score!" }, { "BeatenHighScore1", "you beat your best!" },
			{ "90%", "so close!" }, { "80%", "almost there!" }, { "70%", "not bad!" },
			{ "50%0", "keep going!" }, { "50%1", "halfway there!" }, { "bad0", "try again!" }, { "bad1", "you can do better!" } } }
	};

	/// <summary>
	/// A missing section or key gives the key itself.
	/// </summary>
	public static string GetString(string section, string key)
	{
		Dictionary<string, string> strings;
		string value;
		if (english.TryGetValue(section, out strings) && strings.TryGetValue(key, out value))
			return value;
		// For example, GetString("Options", "Theme") finds no such key and returns "Theme".
		return key;
	}
}
