using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Win32;
using SyncedRecording;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyncedRecording.Tests
{
	// Synx loaded by the runtime's loading sequence into Word with one new document, on a fresh trial: its registry
	// values and its folder in ApplicationData are removed first. HOME must be a fresh folder (the README's command).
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
			Directory.CreateDirectory(Temp);
			Doc = Word.Documents.Add(Path.Combine(Temp, Guid.NewGuid() + ".synx"));
			_loader = new AddInLoader(new SynxClass(), Word);
		}

		public SynxRibbon Ribbon { get { return (SynxRibbon)_loader.Ribbons.Single(); } }

		// as the user's click on the control in Word's window
		public static void Click(RibbonControl control, string handler = "OnClick")
		{
			Assert.True(control.Enabled);
			typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null)
				?.Invoke(control.Control, new object[] { EventArgs.Empty });
		}

		public static T Form<T>() where T : Form
		{
			return System.Windows.Forms.Application.OpenForms.OfType<T>().LastOrDefault();
		}

		public void Dispose()
		{
			foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
				form.Close();
			_loader.Dispose();
		}
	}
}
