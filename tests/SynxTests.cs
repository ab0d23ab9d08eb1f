/*
 * Drives the add-in end to end through the Synx fixture: the trial and registration, recording
 * with pause and resume, playback by caret position, embedding audio on save and restoring it on
 * open, enabling on open and close, and the search, translate and Wikipedia commands. Recording
 * tests pace caret moves with sleeps, so the seconds bound follow from those delays. Web commands
 * are checked through Synx.Opens, which sees an opened URL as a script run below the working
 * directory.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Xunit;

namespace SyncedRecording.Tests
{
	public class SynxTests
	{
		[Fact]
		public void StartUpRunsInsideTheTrial()
		{
			using (var synx = new Synx())
			{
				Assert.True(synx.Ribbon.RecordButton.Enabled);
				Assert.True(synx.Ribbon.wikiDropDown.Enabled);
				Assert.Equal("30days left", synx.Ribbon.registrationButton.Label);
				// The fixture deleted the registry keys and passed no first-run value, so startup
				// must write one, and it must be today.
				var firstRun = RegistryConsts.GetSynxKeys().GetValue(RegistryConsts.SynxFirstRunKeyName);
				Assert.Equal(DateTime.Today, DateTime.Parse((string)firstRun));
			}
		}

		[Fact]
		public void ExpiredTrialDisablesSynxAndAsksToRegister()
		{
			// A first run 31 days ago lies past the 30 days a fresh trial starts with, so startup
			// disables the commands and opens the registration form.
			using (var synx = new Synx(DateTime.Today.AddDays(-31).ToString()))
			{
				Assert.False(synx.Ribbon.RecordButton.Enabled);
				Assert.False(synx.Ribbon.searchButton.Enabled);
				Assert.Equal("Trial expired", synx.Ribbon.registrationButton.Label);
				var form = Synx.Form<RegistrationForm>();
				Assert.True(form.Visible);
				Assert.StartsWith("Trial period expired!", form.richTextBox.Text);
			}
		}

		[Fact]
		public void RegistrationDuringTheTrialRejectsAWrongCode()
		{
			using (var synx = new Synx())
			{
				Synx.Click(synx.Ribbon.registrationButton);
				var form = Synx.Form<RegistrationForm>();
				Assert.StartsWith("This is a trial version of Synx.", form.richTextBox.Text);
				form.textBox.Text = "ABC-DEF";
				Synx.Press(form, "OK");
				Assert.Equal("The registration key is invalid. Please try again (3)", form.richTextBox.Text);
				// An empty key then closes the form without registering, so the label still shows
				// the trial.
				form.textBox.Text = "";
				Synx.Press(form, "OK");
				Assert.True(form.IsDisposed);
				Assert.Equal("30days left", synx.Ribbon.registrationButton.Label);
			}
		}

		[Fact]
		public void RecordingBindsCaretPositionsToSecondsOfTheRecording()
		{
			using (var synx = new Synx())
			{
				var record = synx.Ribbon.RecordButton;
				synx.Doc.Text = "one two three";
				// Recording starts with the caret already at 3; that position is expected first
				// among the bindings, though it is not selected again.
				synx.Select(3, 3);
				Synx.Click(record);
				Assert.Equal("Pause Recording", record.Label);
				Thread.Sleep(1500);
				synx.Select(7, 7);
				Thread.Sleep(1000);
				Synx.Click(record);
				Assert.Equal("Resume Recording", record.Label);
				// Moved while paused, so 9 must not be bound.
				synx.Select(9, 9);
				Thread.Sleep(2200);
				Synx.Click(record);
				Assert.Equal("Pause Recording", record.Label);
				synx.Select(13, 13);
				Thread.Sleep(1500);
				Synx.Click(synx.Ribbon.StopRecordingButton);
				Assert.Equal("Start Recording", record.Label);

				Assert.Equal(1, synx.Doc.CustomXMLParts.SelectByNamespace("SynxUid").Count);
				var bindings = Synx.Bindings(synx.Doc);
				Assert.Equal(new[] { 3, 7, 13 }, bindings.Select(b => b.Item1));
				Assert.True(bindings[0].Item2 <= bindings[1].Item2 && bindings[1].Item2 <= bindings[2].Item2);
				// Recorded time is about 1.5 s at the move to 7 and about 2.5 s at the pause, and
				// it resumes there, so 13 is bound near 2.5 s; counting the 2.2 s pause would push
				// it toward 4.7 s.
				Assert.True(bindings[2].Item2 <= 4, "the paused time is left out");
				var file = Path.Combine(Synx.AppDir, bindings[0].Item3);
				Assert.True(new FileInfo(file).Length > 0);
				Assert.All(bindings, b => Assert.Equal(bindings[0].Item3, b.Item3));
			}
		}

		[Fact]
		public void PlaybackStartsFromTheNearestBoundPosition()
		{
			using (var synx = new Synx())
			{
				synx.Doc.Text = "a few words, then a few more";
				synx.Record(2, 9, 20);
				var bindings = Synx.Bindings(synx.Doc);
				var file = Path.Combine(Synx.AppDir, bindings[0].Item3);
				var output = new StringWriter();
				var console = Console.Out;
				Console.SetOut(output);
				try
				{
					// With 2, 9 and 20 bound, 14 lies 5 from 9 and 6 from 20, so it should play
					// from the second binding; 19 plays from the third.
					synx.Select(14, 14);
					synx.Select(19, 19);
					Synx.Click(synx.Ribbon.EnablePlayingButton);
					synx.Select(4, 4);
				}
				finally
				{
					Console.SetOut(console);
				}
				// Three lines for four steps: the plays from 14 and 19, then a single stop at the
				// second where the last play began.
				Assert.Equal(new[] { "WMP: playing " + file + " from " + bindings[1].Item2 + "s", "WMP: playing " + file + " from " + bindings[2].Item2 + "s",
					"WMP: stopped " + file + " at " + bindings[2].Item2 + "s" }, output.ToString().Replace('\\', '/').Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
				// after a recording in another document, a click in this one plays this one's recording
				synx.NewDocument("other words");
				synx.Record(3);
				// Activate raises DocumentChange here, since the other document is active after
				// its recording.
				synx.Doc.Activate();
				Console.SetOut(output = new StringWriter());
				try
				{
					synx.Select(14, 14);
				}
				finally
				{
					Console.SetOut(console);
				}
				Assert.Equal("WMP: playing " + file + " from " + bindings[1].Item2 + "s", output.ToString().Replace('\\', '/').Trim());
			}
		}

		[Fact]
		public void SavingEmbedsOrRemovesTheAudio()
		{
			using (var synx = new Synx())
			{
				synx.Doc.Text = "some text";
				synx.Record(4);
				var name = Synx.Bindings(synx.Doc)[0].Item3;
				Synx.Click(synx.Ribbon.SaveRecordingToFileButton);
				// The two save choices are checked as exclusive: choosing one clears the other.
				Assert.False(synx.Ribbon.SaveRecordingToHDButton.Checked);
				synx.Doc.Save();
				var part = synx.Doc.CustomXMLParts.SelectByNamespace("SynxMp3File").Cast<CustomXMLPart>().Single();
				Assert.Equal(name, part.DocumentElement.FirstChild.Text);
				// The embedded part holds the file name first and the file's bytes in Base64 last,
				// and they must match the file in the application folder.
				Assert.Equal(File.ReadAllBytes(Path.Combine(Synx.AppDir, name)), Convert.FromBase64String(part.DocumentElement.LastChild.Text));
				Synx.Click(synx.Ribbon.SaveRecordingToHDButton);
				Assert.False(synx.Ribbon.SaveRecordingToFileButton.Checked);
				synx.Doc.Save();
				Assert.Equal(0, synx.Doc.CustomXMLParts.SelectByNamespace("SynxMp3File").Count);
				// another document embeds only its own recordings: here none
				Synx.Click(synx.Ribbon.SaveRecordingToFileButton);
				var other = synx.NewDocument("not recorded");
				other.Save();
				Assert.Equal(0, other.CustomXMLParts.SelectByNamespace("SynxMp3File").Count);
			}
		}

		[Fact]
		public void OpeningADocumentWritesItsEmbeddedAudioBack()
		{
			using (var synx = new Synx())
			{
				// A second Application has no add-in loaded, so these parts are written without
				// the add-in seeing the document.
				var doc = new Microsoft.Office.Interop.Word.Application().Documents.Add(Path.Combine(Synx.Temp, "embedded.synx"));
				var mp3 = new byte[] { 0xFF, 0xF3, 0xC0, 0xC0, 1, 2, 3 };
				foreach (var name in new[] { "embedded.mp3", "../escaped.mp3" })
					doc.CustomXMLParts.Add("<file xmlns=\"SynxMp3File\"><filename>" + name + "</filename><fileBytes>" + Convert.ToBase64String(mp3) + "</fileBytes></file>", null);
				doc.Save();
				synx.Word.Documents.Open(doc.FullName, false);
				Assert.Equal(mp3, File.ReadAllBytes(Path.Combine(Synx.AppDir, "embedded.mp3")));
				// Combined with the application folder, this name points into its parent, so no
				// file may be created there.
				Assert.False(File.Exists(Path.Combine(Synx.AppDir, "../escaped.mp3")));
			}
		}

		[Fact]
		public void ClosingTheLastDocumentDisablesSynxAndOpeningOneEnablesIt()
		{
			using (var synx = new Synx())
			{
				synx.Doc.Save();
				// With the only document closed there is no active document, and DocumentChange
				// still fires.
				synx.Word.Documents.Close(synx.Doc);
				Assert.False(synx.Ribbon.RecordButton.Enabled);
				Assert.False(synx.Ribbon.translateFromDropDown.Enabled);
				synx.Word.Documents.Open(synx.Doc.FullName, false);
				Assert.True(synx.Ribbon.RecordButton.Enabled);
				Assert.True(synx.Ribbon.translateFromDropDown.Enabled);
			}
		}

		[Fact]
		public void SearchOpensTheChosenEnginesPage()
		{
			using (var synx = new Synx())
			{
				synx.Doc.Text = "synced sound notes";
				// 0 to 12 selects "synced sound"; the space becomes a plus in the query.
				synx.Select(0, 12);
				Synx.Opens("http://www.google.com/search?q=synced+sound", () => Synx.Click(synx.Ribbon.searchButton));
				var dropDown = synx.Ribbon.searchProviderDropDown;
				var image = synx.Ribbon.searchButton.Image;
				dropDown.SelectedItemIndex = 1;
				Synx.Click(dropDown, "OnSelectionChangeCommitted");
				Assert.NotSame(image, synx.Ribbon.searchButton.Image);
				Synx.Opens("http://search.yahoo.com/search?p=synced+sound", () => Synx.Click(synx.Ribbon.searchButton));
				synx.Doc.Text = "C++ & C# notes";
				synx.Select(0, 8);
				// 0 to 8 is "C++ & C#": the plus, ampersand and hash are percent-escaped, and the
				// space becomes a plus.
				Synx.Opens("http://search.yahoo.com/search?p=C%2B%2B+%26+C%23", () => Synx.Click(synx.Ribbon.searchButton));
				// A collapsed selection yields the one character after the caret, here "C".
				synx.Select(0, 0);
				Synx.Click(synx.Ribbon.searchButton); // one character: no page, which under Mono would throw here
			}
		}

		[Fact]
		public void TranslateShowsTheSelectionInTheChosenLanguages()
		{
			using (var synx = new Synx())
			{
				synx.Doc.Text = "Bonjour tout le monde";
				synx.Select(0, 7);
				// Indices 2 and 3 are expected to show as the fr and de tags, with the selected
				// word unchanged.
				synx.Ribbon.translateFromDropDown.SelectedItemIndex = 2;
				synx.Ribbon.translateToDropDown.SelectedItemIndex = 3;
				Synx.Click(synx.Ribbon.translateButton);
				Assert.Equal("[fr>de] Bonjour", Synx.Form<TranslationForm>().richTextBox1.Text);
			}
		}

		[Fact]
		public void WikipediaOpensTheArticleOrElseSearchesForIt()
		{
			// Binding port 0 lets the system pick a free port, which is freed again for the HTTP
			// listener.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			var port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			var listener = new HttpListener();
			listener.Prefixes.Add("http://+:" + port + "/");
			listener.Start();
			Task.Run(() =>
			{
				while (listener.IsListening)
				{
					var context = listener.GetContext();
					// Requests through a proxy carry the full URL, so RawUrl is compared with it;
					// only the article answers 200.
					context.Response.StatusCode = context.Request.RawUrl == "http://en.wikipedia.org/wiki/Sound_recording" ? 200 : 404;
					context.Response.Close();
				}
			});
			var proxy = WebRequest.DefaultWebProxy;
			// Requests that use the default proxy now reach this listener; the old proxy is put
			// back in finally.
			WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
			try
			{
				using (var synx = new Synx())
				{
					synx.Doc.Text = "Sound recording\rSound writing";
					// 0 to 16 covers "Sound recording" and the \r after it; the expected article
					// name has neither the \r nor the space.
					synx.Select(0, 16);
					Synx.Opens("http://en.wikipedia.org/wiki/Sound_recording", () => Synx.Click(synx.Ribbon.wikiButton));
					synx.Select(16, 29);
					// The listener answers 404 for this title, so a search page is expected
					// instead.
					Synx.Opens("http://en.wikipedia.org/wiki/Special:Search/Sound_writing", () => Synx.Click(synx.Ribbon.wikiButton));
				}
			}
			finally
			{
				WebRequest.DefaultWebProxy = proxy;
				listener.Close();
			}
		}

		[Fact]
		public void SiteLinkAndRegistrationMailOpenTheirAddresses()
		{
			using (var synx = new Synx())
			{
				// a URL ending in '/' names no file that Mono could run, so only the attempt is seen
				var attempt = Assert.Throws<TargetInvocationException>(() => Synx.Click(synx.Ribbon.GoToSite));
				Assert.IsType<Win32Exception>(attempt.InnerException);
				Synx.Click(synx.Ribbon.registrationButton);
				var form = Synx.Form<RegistrationForm>();
				attempt = Assert.Throws<TargetInvocationException>(() => Synx.Raise(form.richTextBox, "OnLinkClicked", new LinkClickedEventArgs("http://www.addin-product.example.")));
				Assert.IsType<Win32Exception>(attempt.InnerException);
				// The word after "code" in the form's text is the request code expected as the
				// mail body.
				var code = form.richTextBox.Text.Split(' ').SkipWhile(word => word != "code").ElementAt(1);
				Synx.Opens("mailto:registration@addin-support.example?subject=Synx registration request&body=" + code, () => Synx.Press(form, "Send mail"));
				Assert.True(form.IsDisposed);
			}
		}
	}
}
