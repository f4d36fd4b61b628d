// A small working replacement of the outside file-backed preferences class that the scripts use:
// one plain text file (a "key<TAB>kind<TAB>value" line per key), loaded at first use and written by
// Flush. It lives outside the repo, in the user's local application-data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		public static readonly string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "tank-shooter-scripts", "playerprefs.txt");

		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] parts = line.Split('\t');
						if (parts.Length != 3) continue;
						values[parts[0]] = parts[1] == "bool" ? (object)bool.Parse(parts[2]) : float.Parse(parts[2], CultureInfo.InvariantCulture);
					}
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static float GetFloat(string key)
		{
			return Values.TryGetValue(key, out object value) && value is float f ? f : 0f;
		}

		public static void SetFloat(string key, float value) { Values[key] = value; }

		public static void SetBool(string key, bool value) { Values[key] = value; }

		public static void DeleteKey(string key) { Values.Remove(key); }

		public static void Flush()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values)
				lines.Add(pair.Key + "\t" + (pair.Value is bool ? "bool\t" + pair.Value : "float\t" + ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture)));
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllLines(FilePath, lines);
		}
	}
}
