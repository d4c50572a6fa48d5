// Working replacement for PreviewLabs.PlayerPrefs: saved values kept in memory and written all
// together by Flush to PlayerPrefs.json in Application.persistentDataPath. The file is read on
// first use (and again when the data folder changes), so unflushed writes are lost when the
// program ends, as with the original.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (loadedFrom != FilePath)
				{
					values = Saved();
					loadedFrom = FilePath;
				}
				return values;
			}
		}

		/// <summary>The values as the game sees them now, flushed or not.</summary>
		public static Dictionary<string, JsonElement> InMemory ()
		{
			return new Dictionary<string, JsonElement>(Values);
		}

		/// <summary>What the data folder holds now, whatever is still unflushed in memory.</summary>
		public static Dictionary<string, JsonElement> Saved ()
		{
			if (!File.Exists(FilePath))
				return new Dictionary<string, JsonElement>();
			return JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath));
		}

		public static bool HasKey (string key)
		{
			return Values.ContainsKey(key);
		}

		public static int GetInt (string key)
		{
			JsonElement value;
			return Values.TryGetValue(key, out value) && value.ValueKind == JsonValueKind.Number ? value.GetInt32() : 0;
		}

		public static string GetString (string key)
		{
			JsonElement value;
			return Values.TryGetValue(key, out value) && value.ValueKind == JsonValueKind.String ? value.GetString() : "";
		}

		public static void SetInt (string key, int value)
		{
			Values[key] = JsonSerializer.SerializeToElement(value);
		}

		public static void SetString (string key, string value)
		{
			Values[key] = JsonSerializer.SerializeToElement(value);
		}

		public static void Flush ()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}
	}
}
