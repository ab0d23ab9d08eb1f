using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Win32;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyncedRecording.Tests
{
	// Synx loaded by the runtime's loading sequence into Word with one new document, its ribbon shown, on a fresh
	// trial: its registry values and its folder in ApplicationData are removed first. HOME must be a fresh folder (the
	// README's command).
	public sealed class Synx : IDisposable
	{
		public static readonly string AppDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Synx");
		public static readonly string Temp = Path.Combine(Path.GetTempPath(), "synx-tests");
		public readonly Word.Application Word = new Word.Application();
		public readonly Word.Document Doc;
		readonly AddInLoader _loader;

		public Synx(string firstRunCheck = null)
		{
			Assert.StartsWith(Path.GetTempPath(), Environment.GetEnvironmentVariable("HOME"));
			Registry.CurrentUser.DeleteSubKeyTree(RegistryConsts.SynxKeysLocation, false);
			if (firstRunCheck != null)
				RegistryConsts.GetSynxKeys().SetValue(RegistryConsts.SynxFirstRunKeyName, firstRunCheck);
			if (Directory.Exists(AppDir))
				Directory.Delete(AppDir, true);
			Doc = NewDocument();
			_loader = new AddInLoader(new SynxClass(), Word);
			AddInLoader.ShowRibbons(_loader.Ribbons); // as Word's window does once it is shown
		}

		public SynxRibbon Ribbon { get { return (SynxRibbon)_loader.Ribbons.Single(); } }

		public Word.Document NewDocument(string text = "")
		{
			Directory.CreateDirectory(Temp);
			var doc = Word.Documents.Add(Path.Combine(Temp, Guid.NewGuid() + ".synx"));
			doc.Text = text;
			return doc;
		}

		public void Select(int start, int end)
		{
			Word.ActiveDocument.ActiveWindow.Selection.SetRange(start, end);
		}

		// records while the caret stands at each position in turn, one timer tick each
		public void Record(params int[] carets)
		{
			Click(Ribbon.RecordButton);
			Thread.Sleep(500);
			foreach (var caret in carets)
			{
				Select(caret, caret);
				Thread.Sleep(1000);
			}
			Click(Ribbon.StopRecordingButton);
		}

		// the document's bindings: caret position, second of the recording, MP3 file
		public static List<Tuple<int, int, string>> Bindings(Word.Document doc)
		{
			var part = doc.CustomXMLParts.SelectByNamespace("SynxDictionary").Cast<Microsoft.Office.Core.CustomXMLPart>().Single();
			return XElement.Parse(part.XML).Elements().Select(entry => Tuple.Create(
				(int)entry.Elements().First(), (int)entry.Elements().Last().Elements().First(), (string)entry.Elements().Last().Elements().Last())).ToList();
		}

		// as the user's click on the control in Word's window
		public static void Click(RibbonControl control, string handler = "OnClick")
		{
			Assert.True(control.Enabled);
			Raise(control.Control, handler, EventArgs.Empty);
		}

		public static void Raise(Control control, string handler, EventArgs e)
		{
			control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
				.Invoke(control, new object[] { e });
		}

		public static void Press(Form form, string button)
		{
			form.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
		}

		public static T Form<T>() where T : Form
		{
			return System.Windows.Forms.Application.OpenForms.OfType<T>().LastOrDefault();
		}

		// Mono opens a URL by running the file of that name below the working directory (../shared/NOTES.md)
		public static void Opens(string url, Action action)
		{
			var cwd = Environment.CurrentDirectory;
			var dir = Path.Combine(Temp, Guid.NewGuid().ToString());
			var file = Path.Combine(dir, url.Replace("//", "/"));
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllText(file, "#!/bin/sh\ntouch \"$0.ran\"\n");
			Process.Start(new ProcessStartInfo("chmod", "+x \"" + file + "\"") { UseShellExecute = false }).WaitForExit();
			Environment.CurrentDirectory = dir;
			try
			{
				action();
			}
			finally
			{
				Environment.CurrentDirectory = cwd;
			}
			for (var i = 0; i < 50 && !File.Exists(file + ".ran"); i++)
				Thread.Sleep(100);
			Assert.True(File.Exists(file + ".ran"), url);
		}

		public void Dispose()
		{
			foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
				form.Close();
			_loader.Dispose();
		}
	}
}
