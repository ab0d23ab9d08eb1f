// Does Word's and the VSTO runtime's part: opens the document named on the command line (a new, empty one saved
// under that name when there is no such file), loads Synx into Word, shows Word's window until it is closed, then
// shuts Synx down.
using System;
using System.IO;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools;
using SyncedRecording;

static class Program
{
	[STAThread]
	static int Main(string[] args)
	{
		if (args.Length != 1)
		{
			Console.Error.WriteLine("usage: WordWithSynx.exe DOCUMENT");
			return 2;
		}
		var word = new Application();
		var path = Path.GetFullPath(args[0]);
		if (File.Exists(path))
			word.Documents.Open(path, false);
		else
			word.Documents.Add(path).Save();
		// as the VSTO runtime does, an exception from the add-in's handler is reported and Word goes on
		System.Windows.Forms.Application.ThreadException += (sender, e) => Console.Error.WriteLine(e.Exception.Message);
		using (var synx = new AddInLoader(new SynxClass(), word))
			System.Windows.Forms.Application.Run(new WordWindow(word, synx.Ribbons));
		return 0;
	}
}
