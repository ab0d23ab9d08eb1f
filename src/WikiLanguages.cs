/*
 * A fixed table of seven language names and their two-letter codes; lookups match names
 * case-sensitively, with the default string comparer.
 */
namespace SyncedRecording
{
	using System.Collections.Generic;

	public static class WikiLanguages
	{
		// language name ---> prefix of its Wikipedia site
		public static readonly Dictionary<string, string> LanguagesToPrefix = new Dictionary<string, string>
		{
			{ "English", "en" },
			{ "Hebrew", "he" },
			{ "French", "fr" },
			{ "German", "de" },
			{ "Spanish", "es" },
			{ "Russian", "ru" },
			{ "Arabic", "ar" }
		};
	}
}
