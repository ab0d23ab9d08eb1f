namespace SyncedRecording
{
	using System.Collections.Generic;

	public static class SearchEngines
	{
		// search engine label ---> prefix of its search URL, to which the words are appended
		public static readonly Dictionary<string, string> EngineToPrefix = new Dictionary<string, string>
		{
			{ "Google", "http://www.google.com/search?q=" },
			{ "Yahoo!", "http://search.yahoo.com/search?p=" },
			{ "Bing", "http://www.bing.com/search?q=" }
		};
	}
}
