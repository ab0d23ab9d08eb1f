// Stand-in for the online translation service and its client library (Google.API, Google.API.Translate), which
// these machines can't reach: the "translation" is the text marked with its language pair.
using System.Collections.Generic;

namespace Google.API
{
	public abstract class GoogleClient
	{
		protected GoogleClient(string referrer)
		{
			Referrer = referrer;
		}

		public string Referrer { get; private set; }
	}
}

namespace Google.API.Translate
{
	public class Language
	{
		public static readonly Language Unknown = new Language("", "Unknown");
		public static readonly Language English = new Language("en", "English");
		public static readonly Language Hebrew = new Language("iw", "Hebrew");
		public static readonly Language French = new Language("fr", "French");
		public static readonly Language German = new Language("de", "German");
		public static readonly Language Spanish = new Language("es", "Spanish");
		public static readonly Language Russian = new Language("ru", "Russian");
		public static readonly Language Arabic = new Language("ar", "Arabic");

		public static readonly IEnumerable<Language> TranslatableCollection = new[] { English, Hebrew, French, German, Spanish, Russian, Arabic };

		readonly string _code;
		readonly string _name;

		Language(string code, string name)
		{
			_code = code;
			_name = name;
		}

		public override string ToString()
		{
			return _name;
		}

		public static explicit operator string(Language language)
		{
			return language._code;
		}
	}

	public class TranslateClient : GoogleClient
	{
		public TranslateClient(string referrer) : base(referrer)
		{
		}

		// an empty source language means "detect it"
		public string Translate(string text, string from, string to)
		{
			return string.Format("[{0}>{1}] {2}", from.Length == 0 ? "auto" : from, to, text);
		}
	}
}
