// Stand-in for I2 Localization core (LocalizationManager, Localize, LanguageSource): terms come from
// the table Resources/I2Languages (CSV: "Term,<Language>[code],..." then one row per term).
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace I2.Loc
{
	public static class Localize
	{
		public static string MainTranslation;
	}

	public class LanguageSource
	{
		public List<string> languages = new List<string>(), codes = new List<string>();
		public Dictionary<string, List<string>> terms = new Dictionary<string, List<string>>();

		public LanguageSource(string csv)
		{
			var rows = csv.Replace("\r", "").Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
			var header = splitRow(rows[0]);
			for (int i = 1; i < header.Count; i++)
			{
				var p = header[i].Split('[');
				languages.Add(p[0].Trim());
				codes.Add(p.Length > 1 ? p[1].TrimEnd(']').Trim() : p[0].Trim());
			}
			for (int j = 1; j < rows.Length; j++)
			{
				var r = splitRow(rows[j]);
				terms[r[0]] = r.GetRange(1, r.Count - 1);
			}
		}

		static List<string> splitRow(string line)
		{
			var cells = new List<string>();
			var sb = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i < line.Length; i++)
			{
				char c = line[i];
				if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"') { sb.Append('"'); i++; }
				else if (c == '"') quoted = !quoted;
				else if (c == ',' && !quoted) { cells.Add(sb.ToString()); sb.Clear(); }
				else sb.Append(c);
			}
			cells.Add(sb.ToString());
			return cells;
		}
	}

	public static class LocalizationManager
	{
		static LanguageSource mSource;
		static int mLanguage;

		static LanguageSource Source => mSource ??= new LanguageSource((Resources.Load("I2Languages") as TextAsset).text);

		public static string CurrentLanguage
		{
			get => Source.languages[mLanguage];
			set { if (HasLanguage(value)) mLanguage = Source.languages.IndexOf(value); }
		}

		public static string CurrentLanguageCode => Source.codes[mLanguage];

		/// <summary>
		/// allowRegion and initialize are ignored: only an exact name in the table matches, where
		/// I2 with allowRegion also accepts the same language with another region.
		/// </summary>
		public static bool HasLanguage(string language, bool allowRegion = true, bool initialize = true) => Source.languages.Contains(language);

		public static List<string> GetAllLanguages() => new List<string>(Source.languages);

		/// <summary>Code of a language in the table; null for one that is not there.</summary>
		public static string GetLanguageCode(string language)
		{
			int i = Source.languages.IndexOf(language);
			return i < 0 ? null : Source.codes[i];
		}

		/// <summary>Text of the term in the current language; null for an unknown term.</summary>
		public static string GetTermTranslation(string term, bool fixForRTL = false, int maxLineLengthForRTL = 0)
		{
			// The RTL arguments are ignored, so right-to-left text comes back unshaped; I2 fixes
			// it when fixForRTL is set.
			if (term == null || !Source.terms.TryGetValue(term, out var texts)) return null;
			return mLanguage < texts.Count ? texts[mLanguage] : null;
		}
	}
}
