// Stand-in for Unity's PlayerPrefs: real persistence in the file EngineHost.PrefsPath ("key<TAB>type<TAB>value" lines), loaded lazily, written by Save.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> data;

		static Dictionary<string, object> Data
		{
			get
			{
				if (data != null) return data;
				data = new Dictionary<string, object>();
				if (!File.Exists(EngineHost.PrefsPath)) return data;
				foreach (string line in File.ReadAllLines(EngineHost.PrefsPath))
				{
					string[] p = line.Split('\t');
					if (p.Length != 3) continue;
					string value = Unescape(p[2]);
					if (p[1] == "int") data[Unescape(p[0])] = int.Parse(value, CultureInfo.InvariantCulture);
					else if (p[1] == "float") data[Unescape(p[0])] = float.Parse(value, CultureInfo.InvariantCulture);
					else data[Unescape(p[0])] = value;
				}
				return data;
			}
		}

		internal static void Drop() { data = null; }

		/// <summary>
		/// Only this call writes the file, unlike Unity, which also writes preferences when the
		/// application quits, so values set without a later Save are lost.
		/// </summary>
		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in Data)
			{
				string type = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
				sb.Append(Escape(kv.Key)).Append('\t').Append(type).Append('\t');
				sb.Append(Escape(System.Convert.ToString(kv.Value, CultureInfo.InvariantCulture))).Append('\n');
			}
			File.WriteAllText(EngineHost.PrefsPath, sb.ToString());
		}

		public static int GetInt(string key, int defaultValue = 0) { return Data.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return Data.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Data.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { Data[key] = value; }
		public static void SetFloat(string key, float value) { Data[key] = value; }
		public static void SetString(string key, string value) { Data[key] = value ?? ""; }
		public static void DeleteKey(string key) { Data.Remove(key); }

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					c = s[++i];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
