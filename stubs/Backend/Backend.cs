// Stand-in for the game's web backend (a game's server, the PHP/MySQL side of the phpMysql
// receiver). A plain in-process server: Backend.Start installs it as WWW.Transport for its base URL,
// and it answers each request in the format StartMenu's handlers parse, from the posted fields and
// what it holds (a user table, a current version, limits, texts and addresses from its settings).
// The paid status is always "0" (not paid).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>The backend's settings; the defaults fit the menu's own defaults.</summary>
public class BackendSettings
{
	public string BaseUrl = "http://127.0.0.1:8080/";
	// The client version that is current; an older client gets StatusOlder (blocks multiplayer).
	public string CurrentVersion = "1.0";
	public string StatusCurrent = "3";
	public string StatusOlder = "5";
	public string CountryCode = "US";
	// Per map 1..4: player limit, bot limit, room (huge) player limit.
	public int[] MaxPlayers = { 16, 16, 16, 16 };
	public int[] MaxBots = { 6, 6, 6, 6 };
	public int[] HugeMaxPlayers = { 100, 15, 1000, 1000 };
	// Share texts, info texts (status 5 and 6) and the store and image addresses.
	public string TextRu = "", TextEn = "";
	public string InfoRu = "", InfoEn = "";
	public string Info6Ru = "", Info6En = "", Url6 = "";
	public string Hkt = "", Img = "";
	public string Url = "http://127.0.0.1:8080/app";
	// Game server addresses (cServer1 / cServer2).
	public string Server1 = "127.0.0.1:5055";
	public string Server2 = "127.0.0.1:5056";
	// Nicknames are kept in this file, one a line, when it is set; otherwise only in memory.
	public string UsersFile = null;
}

public static class Backend
{
	public static BackendSettings Settings { get; private set; }
	static readonly HashSet<string> users = new HashSet<string>();
	static Func<string, Dictionary<string, string>, string> previous;
	static readonly Func<string, Dictionary<string, string>, string> transport = Transport;

	public static IEnumerable<string> Users { get { return users; } }

	/// <summary>Starts the backend (default settings when null) and installs it as WWW.Transport.</summary>
	public static void Start(BackendSettings settings = null)
	{
		Settings = settings ?? new BackendSettings();
		users.Clear();
		if (Settings.UsersFile != null && File.Exists(Settings.UsersFile))
			foreach (string line in File.ReadAllLines(Settings.UsersFile))
				if (line != string.Empty) users.Add(line);
		if (WWW.Transport != transport) previous = WWW.Transport;
		WWW.Transport = transport;
	}

	public static void Stop()
	{
		if (WWW.Transport == transport) WWW.Transport = previous;
		previous = null;
	}

	static string Transport(string url, Dictionary<string, string> fields)
	{
		if (!url.StartsWith(Settings.BaseUrl, StringComparison.OrdinalIgnoreCase))
		{
			if (previous != null) return previous(url, fields);
			throw new InvalidOperationException("no server at " + url);
		}
		return Answer(url.Substring(Settings.BaseUrl.Length), fields ?? new Dictionary<string, string>());
	}

	/// <summary>The reply to a request for page (checkuser.php, adduser.php, versionctrl.php, gamepaid.php, server.php, game.php).</summary>
	public static string Answer(string page, Dictionary<string, string> fields)
	{
		switch (page)
		{
			case "checkuser.php":
				string nick = Field(fields, "gameNickname");
				return "[ucf]" + (users.Contains(nick) ? "0" : "1") + "[/ucf][ccc]" + Settings.CountryCode + "[/ccc]";
			case "adduser.php":
				string newNick = Field(fields, "gameNickname");
				if (newNick != string.Empty && users.Add(newNick) && Settings.UsersFile != null)
					File.AppendAllText(Settings.UsersFile, newNick + "\n");
				return "1";
			case "versionctrl.php":
				return VersionCtrl(Field(fields, "gameVersion"));
			case "gamepaid.php":
				return "0";
			case "server.php":
				return Field(fields, "gameServer") == "2" ? Settings.Server2 : Settings.Server1;
			case "game.php":
				return "1";
		}
		return string.Empty;
	}

	// Character 0 is not "x" (the reply counts), character 1 is the status, then the tagged payload.
	static string VersionCtrl(string clientVersion)
	{
		BackendSettings s = Settings;
		string reply = "1" + (IsOlder(clientVersion, s.CurrentVersion) ? s.StatusOlder : s.StatusCurrent);
		for (int i = 0; i < 4; i++)
		{
			reply += Tag("MP" + (i + 1), s.MaxPlayers[i].ToString());
			reply += Tag("MB" + (i + 1), s.MaxBots[i].ToString());
			reply += Tag("HP" + (i + 1), s.HugeMaxPlayers[i].ToString());
		}
		reply += Tag("TXR", s.TextRu) + Tag("TXE", s.TextEn) + Tag("RD1", s.InfoRu) + Tag("ED1", s.InfoEn);
		reply += Tag("RD6", s.Info6Ru) + Tag("ED6", s.Info6En) + Tag("UR6", s.Url6);
		reply += Tag("HKT", s.Hkt) + Tag("IMG", s.Img) + Tag("URL", s.Url);
		return reply;
	}

	static bool IsOlder(string client, string current)
	{
		Version a, b;
		if (Version.TryParse(client, out a) && Version.TryParse(current, out b)) return a < b;
		return client != current;
	}

	static string Tag(string name, string value)
	{
		return "[" + name + "]" + value + "[/" + name + "]";
	}

	static string Field(Dictionary<string, string> fields, string name)
	{
		string value;
		return fields.TryGetValue(name, out value) && value != null ? value : string.Empty;
	}
}
