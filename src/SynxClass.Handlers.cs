/*
 * Runs the add-in inside Word. At startup it builds a one-second timer, an MP3 capture and a
 * player, and once the ribbon is reachable it checks registration or remaining trial days before
 * enabling the ribbon handlers. While recording, each timer tick maps the caret position in the
 * recording document to the elapsed seconds of the current MP3, kept in the shared _events
 * dictionary. That dictionary, a per-document uid and, optionally, the MP3 bytes are stored as
 * custom XML parts in the document. Moving the selection later plays the player from the nearest
 * recorded offset, and selected text can also be sent to search, translation or Wikipedia.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Timers;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Win32;
using Google.API.Translate;
using Office = Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;

namespace SyncedRecording
{
    public sealed partial class SynxClass
    {
        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
			// The timer ticks every 1000 ms, so recorded offsets have one-second resolution; the
			// capture records 22 kHz 16-bit mono and encodes it to 128 kbit/s MP3.
			_timer = new System.Timers.Timer { Interval = 1000 };

			_timer.Elapsed += TimerElapsedEvent;

			_capture = new Istrib.Sound.Mp3SoundCapture
                                       	{
                                       		CaptureDevice = Istrib.Sound.SoundCaptureDevice.Default,
	                                        OutputType = Istrib.Sound.Mp3SoundCapture.Outputs.Mp3,
                                       		WaveFormat = Istrib.Sound.Formats.PcmSoundFormat.Pcm22kHz16bitMono,
                                       		Mp3BitRate = Istrib.Sound.Formats.Mp3BitRate.BitRate128, // 128 kb per second
                                       		NormalizeVolume = true,
                                       		WaitOnStop = true
                                       	};

	        _player = new MP3Player();

	        // Every recording is written to and looked up in _appDir as _appDir plus a bare file
	        // name, so the folder must exist before the first capture or extraction.
	        _appDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + AppName;
	        if (Directory.Exists(_appDir) == false)
	        {
		        Directory.CreateDirectory(_appDir);
	        }

			// RibbonLoaded unsubscribes itself, so whether it is reached through this event or the
			// direct call below, it runs once per subscription.
			SynxRibbon.RibbonLoadedEvent += RibbonLoaded;
			if(TryGetRibbonHandle())
				RibbonLoaded(); // this can happen if the addIn is activated after windows has started, in which case the ribbon's constructor would have gotten run before this event is subscribed

        }

        /// <summary>
        /// Handlers are detached before the timer and player are stopped, so no event arrives
        /// during teardown. Any NullReferenceException, such as one from a field that startup never
        /// assigned, is swallowed.
        /// </summary>
        private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        {
			try
			{
				UnsubscribeToDocumentEvents();
				UnsubscribeToRibbonEvents();
				_timer.Stop();
				_player.Stop();
				_player.Destroy();
			}
			catch(NullReferenceException)
			{
			}
        }

		#region VSTO generated code

		/// <summary>
		/// Wires the VSTO Startup and Shutdown events; nothing else in the add-in runs until
		/// Startup fires.
		/// </summary>
		private void InternalStartup()
		{
			this.Startup += new System.EventHandler(ThisAddIn_Startup);
			this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
		}

		#endregion

		#region Ribbon Events
	    /// <summary>
	    /// Decides whether the add-in is usable. An unregistered copy gets TrialPeriodDays minus
	    /// the whole days since the stored first-run date. For example, with 30 trial days and a
	    /// first run 12 days and some hours ago, .Days is 12 and the label shows 18. At zero or
	    /// below, the controls stay disabled and EnableSynx runs only after a successful
	    /// registration.
	    /// </summary>
	    private void RibbonLoaded()
	    {
			SynxRibbon.RibbonLoadedEvent -= RibbonLoaded;
	    	TryGetRibbonHandle();
			if (RegistrationClass.IsApplicationRegistered() == false)
			{
				// GetInstallationDate returns the current time when no first-run value is stored,
				// which yields the full trial period.
				var installationDate = GetInstallationDate();
				var daysLeft = TrialPeriodDays - (DateTime.Now - installationDate).Days;
				if (daysLeft <= 0)
				{
					_synxRibbon.DisableControls();
					_synxRibbon.registrationButton.Label = "Trial expired";
					RegistrationClass.RegistrationSuccessfulEvent += UserRegisteredAfterExpiery;
					RegistrationClass.PromptUserToRegister2();
				}
				else
				{
					_synxRibbon.registrationButton.Label = daysLeft + "days left";
					EnableSynx(); // in this case, the logo must be visible because we are asking the user to register
				}
			}
			else
			{
				_synxRibbon.registrationButton.Visible = false; // should be enabled for the demo version only
				EnableSynx();
			}
		}

	    /// <summary>
	    /// Runs the first-run check, enables the controls, attaches the ribbon and document
	    /// handlers, then loads the active document's recordings into _events. Each call attaches
	    /// the handlers again, because delegate += does not check for duplicates.
	    /// </summary>
	    private void EnableSynx()
	    {
			CheckIfFirstRun();
		    _synxRibbon.EnableControls();

			SubscribeToRibbonEvents();
			SubscribeToDocumentEvents();

			_events = ReadDictionaryFromActiveDocumentMetadata();
	    }

		/// <summary>
		/// The presence of the firstRunCheck registry value acts as the flag. The first call stores
		/// today's date there, which GetInstallationDate later reads as the trial start, and opens
		/// the bundled guide if it exists. Later calls return immediately.
		/// </summary>
		private void CheckIfFirstRun()
	    {
			const String firstRunCheckName = "firstRunCheck";

			// open settings registry key
			var rkSchema = RegistryConsts.GetSynxKeys();

			// get registry value names
			var valueNames = new List<String>(rkSchema.GetValueNames());

			if (valueNames.Contains(firstRunCheckName))
				return;

			rkSchema.SetValue(firstRunCheckName, DateTime.Today.ToString());
			rkSchema.Close();

			// Type.Missing passed by ref tells the COM Open call to use its default for every
			// optional argument.
			Object missing = Type.Missing;
			var tempDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			String path = tempDir + @"\ElneNex\Synx\Synx guide.docx";

			if (File.Exists(path) == false)
				return;
			Object strPath = path;
			Word.Document doc;
			try
			{
				doc = Application.Documents.Open(        // Opens the file path
					ref strPath,    //filename
					ref missing,    //Confirmconversions
					ref missing,    //ReadOnly
					ref missing,    //AddToRecentFiles
					ref missing,    //PasswordDocument
					ref missing,    //PasswordTemplate
					ref missing,    //Revert
					ref missing,    //WritePasswordDocument
					ref missing,    //WritePasswordTemplate
					ref missing,    //Format
					ref missing,    //Encoding
					ref missing,    //Visible
					ref missing,    //OpenAndRepair
					ref missing,    //DocumentDirection
					ref missing,    //NoEncodingDialog
					ref missing     //XMLTransform
					);

				doc.Activate();
			}
			catch (Exception)
			{
				// user may have changed the saved location of the file
				// we'll try no more
				return;
			}
	    }

		/// <summary>
		/// Attaches each of the eight ribbon button events to its handler;
		/// UnsubscribeToRibbonEvents removes the same eight pairs, and the two methods must be kept
		/// in step.
		/// </summary>
		private void SubscribeToRibbonEvents()
		{
			SynxRibbon.RecordButtonClickedEvent += RecordButtonClicked;
			SynxRibbon.StopRecordingButtonClickedEvent += StopRecording;
			SynxRibbon.EnablePlayingButtonClickedEvent += EnableDisablePlaying;
			SynxRibbon.SearchButtonClickedEvent += Search;
			SynxRibbon.TranslateButtonClickedEvent += Translate;
			SynxRibbon.WikiButtonClickedEvent += Wiki;
			SynxRibbon.DonateButtonClickedEvent += Donate;
			SynxRibbon.RegistrationButtonClickedEvent += UserWantsToRegister;
		}

		private void UnsubscribeToRibbonEvents()
		{
			SynxRibbon.RecordButtonClickedEvent -= RecordButtonClicked;
			SynxRibbon.StopRecordingButtonClickedEvent -= StopRecording;
			SynxRibbon.EnablePlayingButtonClickedEvent -= EnableDisablePlaying;
			SynxRibbon.SearchButtonClickedEvent -= Search;
			SynxRibbon.TranslateButtonClickedEvent -= Translate;
			SynxRibbon.WikiButtonClickedEvent -= Wiki;
			SynxRibbon.DonateButtonClickedEvent -= Donate;
			SynxRibbon.RegistrationButtonClickedEvent -= UserWantsToRegister;
		}

		/// <summary>
		/// Caches the add-in's ribbon in _synxRibbon by comparing type names across
		/// Globals.Ribbons. It returns false while that ribbon does not exist yet, which is why
		/// callers check the result before touching _synxRibbon.
		/// </summary>
		private bool TryGetRibbonHandle()
		{
			if (_synxRibbon != null)
				return true;
			foreach (var ribbon in Globals.Ribbons)
			{
				if (ribbon.ToString() == typeof(SynxRibbon).ToString())
				{
					_synxRibbon = (SynxRibbon)ribbon;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// During the trial the controls are already enabled, so a successful registration only
		/// needs to hide the button.
		/// </summary>
		private void UserWantsToRegister()
		{
			RegistrationClass.RegistrationSuccessfulEvent += UserRegisteredDuringTrialPeriod;
			RegistrationClass.PromptUserToRegisterNicely();
		}

		private void UserRegisteredDuringTrialPeriod()
		{
			_synxRibbon.registrationButton.Visible = false;
		}

		/// <summary>
		/// Used after the trial expired: the controls were never enabled, so a successful
		/// registration has to run the full EnableSynx path.
		/// </summary>
		private void UserRegisteredAfterExpiery()
		{
			_synxRibbon.registrationButton.Visible = false;

			EnableSynx();
		}

		/// <summary>
		/// The single record button cycles three states: Stopped to Recording with a new file,
		/// Recording to Paused, and Paused back to Recording. Returning to Stopped is done by the
		/// separate StopRecording handler.
		/// </summary>
		private void RecordButtonClicked()
		{
			switch (_state)
			{
				case RecordingState.Recording:
					PauseRecording();
					_state = RecordingState.Paused;
					break;

				case RecordingState.Stopped:
					StartRecording();
					_state = RecordingState.Recording;
					break;

				case RecordingState.Paused:
					ResumeRecording();
					_state = RecordingState.Recording;
					break;
			}
		}

		/// <summary>
		/// Order matters here. _events, both uids and _recordingDocument are set before the timer
		/// starts, so the first tick compares against the right document and appends to its
		/// dictionary. The file name is regenerated until no file with that name exists in _appDir.
		/// A missing microphone only shows a message, and recording still starts.
		/// </summary>
		private void StartRecording()
		{
			// first, set volume to max if possible
			var mixers = new WaveLib.AudioMixer.Mixers();
			var micLine = mixers.Recording.Lines.GetMixerFirstLineByComponentType(
				WaveLib.AudioMixer.MIXERLINE_COMPONENTTYPE.SRC_MICROPHONE);
			if (micLine != null)
			{
				if (micLine.ContainsVolume)
				{
					micLine.Volume = micLine.VolumeMax;
				}
			}
			else
			{
				MessageBox.Show("Please attach a microphone to enable recording");
			}

			_events = ReadDictionaryFromActiveDocumentMetadata();
			_recordingDocumentUid = GetActiveDocumentUid();
			_playingDocumentUid = _recordingDocumentUid; // _events is now this document's
			_recordingDocument = Application.ActiveDocument;
			// start timer
			_timer.Start();

			// start recording
			_mp3Filename = GenerateFileName();
			while (File.Exists(string.Format(@"{0}\{1}", _appDir, _mp3Filename)))
				_mp3Filename = GenerateFileName();
			_capture.Start(string.Format(@"{0}\{1}", _appDir, _mp3Filename));

			// init tracking and num of events fired
			_recordingStartTime = DateTime.Now;
			_pausePeriod = 0;
		}

		/// <summary>
		/// Stopping the timer means no positions are mapped while paused, and _pauseStartTime lets
		/// ResumeRecording add the pause length.
		/// </summary>
		private void PauseRecording()
		{
			_capture.Pause();
			_timer.Stop();
			_pauseStartTime = DateTime.Now;
		}

		private void ResumeRecording()
		{
			_capture.Resume();
			_timer.Start();
			// For example, paused at 10:00:05 and resumed at 10:00:12.7 gives a TotalSeconds of
			// 7.7, which truncates to 7 and is added to _pausePeriod.
			_pausePeriod += (UInt32)(DateTime.Now - _pauseStartTime).TotalSeconds;
		}

		/// <summary>
		/// The dictionary is saved to the document that was active when recording started, not the
		/// currently active one. The new file is then opened in the player so playback needs no
		/// file switch.
		/// </summary>
		private void StopRecording()
		{
			_timer.Stop();
			_capture.Stop();
			SaveDictionaryToDocumentMetadata(_recordingDocument);
			_state = RecordingState.Stopped;
			_player.OpenFile(string.Format(@"{0}\{1}", _appDir, _mp3Filename));
		}

		/// <summary>
		/// Playback is stopped on every toggle, whether playing is being turned on or off.
		/// </summary>
		private void EnableDisablePlaying()
		{
			_player.Stop();
			_playingEnabled = !_playingEnabled;
		}
		#endregion

		#region saving\loading

		/// <summary>
		/// Each SynxMp3File part holds a file name in its first child and the base64 bytes in its
		/// last child. Names that are not a single bare file name are skipped so every write stays
		/// inside _appDir, and an existing file with the same name is kept rather than overwritten.
		/// </summary>
		private void SaveMp3ToDisk() // this function is called right after a document is opened
		{
			try
			{
				var mp3Files = Application.ActiveDocument.CustomXMLParts.SelectByNamespace("SynxMp3File");
				if (mp3Files.Count == 0)
					return;
				foreach (Office.CustomXMLPart part in mp3Files)
				{
					var storedName = part.DocumentElement.FirstChild.Text;
					if (IsPlainFileName(storedName) == false)
						continue;
					var outFileName = _appDir + @"\" + storedName;
					if (File.Exists(outFileName))
						continue;
					// convert base64 to bytes
					var mp3Bytes = Convert.FromBase64String(part.DocumentElement.LastChild.Text);

					// write file to disk
					var mp3File = File.Open(outFileName, FileMode.Create);
					mp3File.Write(mp3Bytes, 0, mp3Bytes.Length);
					mp3File.Close();
				}
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				// do nothing
			}
		}

		/// <summary>
		/// Accepts a single path component only. It rejects null or empty names, "." and "..", any
		/// invalid file-name character, and anything Path.GetFileName would shorten, so "a\b.mp3"
		/// returns false.
		/// </summary>
		private static bool IsPlainFileName(String name)
		{
			if (String.IsNullOrEmpty(name) || name == "." || name == "..")
				return false;
			if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				return false;
			return Path.GetFileName(name) == name;
		}

		/// <summary>
		/// Embeds each distinct MP3 named by the dictionary stored in the document (not _events),
		/// skipping names that already have a part, so repeated saves add only new recordings. A
		/// file that cannot be read is skipped.
		/// </summary>
		private void SaveMp3ToDocumentMetadata() // this function is called when a document is saved
		{
			try
			{
				if (Application.ActiveDocument.ReadOnly)
					return;


				// get list of filenames
				var filenames = new List<String>();
				foreach (var entry in ReadDictionaryFromActiveDocumentMetadata().Values)
				{
					if (filenames.Contains(entry.Mp3Filename) == false)
						filenames.Add(entry.Mp3Filename);
				}

				// get list of already saved filenames
				var xParts = Application.ActiveDocument.CustomXMLParts.SelectByNamespace("SynxMp3File");
				var savedFilenames = new List<String>();
				foreach (Office.CustomXMLPart part in xParts)
				{
					savedFilenames.Add(part.DocumentElement.FirstChild.Text);
				}

				// only write files that were not already saved
				foreach (var filename in filenames)
				{
					if (savedFilenames.Contains(Path.GetFileName(filename)))
						continue;
					try
					{
						// read bytes from file
						var fileStream = File.OpenRead(string.Format(@"{0}\{1}", _appDir, filename));
						var fileData = new byte[fileStream.Length];
						fileStream.Read(fileData, 0, (int)fileStream.Length);
						fileStream.Close();

						// encode bytes as base64
						var base64Rep = Convert.ToBase64String(fileData);

						// save file and base64 encoded bytes as customXMLPart
						var addedPart = @"<?xml version=""1.0"" encoding=""utf-8"" ?>" +
										@"<file xmlns=""SynxMp3File""><filename>" +
										Path.GetFileName(filename) + @"</filename><fileBytes>" +
										base64Rep + @"</fileBytes></file>";
						Application.ActiveDocument.CustomXMLParts.Add(addedPart, missing);
					}
					catch (IOException)
					{
						// do nothing
					}
				}
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				// do nothing
			}
		}

		/// <summary>
		/// Called on save when the save-recording option is unchecked. It deletes every embedded
		/// MP3 part but keeps the dictionary and uid parts, so positions still map to files in
		/// _appDir.
		/// </summary>
		private void RemoveMp3FromDocumentMetadata()
		{
			try
			{
				if (Application.ActiveDocument.ReadOnly)
					return;

				var xParts = Application.ActiveDocument.CustomXMLParts.SelectByNamespace("SynxMp3File");
				foreach (Office.CustomXMLPart part in xParts)
				{
					part.Delete();
				}
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				// do nothing
			}
		}

		/// <summary>
		/// The uid ties a document to the loaded _events. An existing SynxUid part is parsed, using
		/// index 1 because Office collections are 1-based. Otherwise a random uid is generated and
		/// stored. More than one part throws, and a COM error yields 0.
		/// </summary>
		private int GetActiveDocumentUid()
		{
			try
			{
				var xParts = Application.ActiveDocument.CustomXMLParts.SelectByNamespace("SynxUid");

				if (xParts.Count == 0)
				{
					// generate new uid
					var uid = new Random().Next();
					InsertUidToActiveDocument(uid);
					return uid;
				}
				if (xParts.Count > 1)
					throw new ArgumentException("too many customXMLParts");
				return Int32.Parse(xParts[1].DocumentElement.Text);
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				// do nothing
				return 0;
			}
		}

		/// <summary>
		/// Adds the uid part only when none exists, so a stored uid is never replaced.
		/// </summary>
		private void InsertUidToActiveDocument(int uid)
		{
			try
			{
				if (Application.ActiveDocument.ReadOnly)
					return;

				var xParts = Application.ActiveDocument.CustomXMLParts.SelectByNamespace("SynxUid");
				if (xParts.Count != 0)
					return;
				var uidXml = "<?xml version=\"1.0\" encoding=\"utf-8\" ?><String xmlns=\"SynxUid\"><filename>" + uid + "</filename></String>";
				Application.ActiveDocument.CustomXMLParts.Add(uidXml, missing);
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				// do nothing
			}
		}


		/// <summary>
		/// Loads the position-to-recording map from the single SynxDictionary part. No part gives
		/// an empty dictionary, more than one part throws, and a COM error returns null. Saving
		/// turned the xmlns:string declaration into a default namespace; this Replace turns it back
		/// into a prefixed declaration, leaving the elements unqualified as they were when
		/// serialized. For a duplicate location, the last entry wins.
		/// </summary>
		private Dictionary<Int32, FilenameAndOffset> ReadDictionaryFromActiveDocumentMetadata()
		{
			try
			{
				var xParts = Application.ActiveDocument.CustomXMLParts.
					SelectByNamespace("SynxDictionary");

				if (xParts.Count == 0)
					return new Dictionary<int, FilenameAndOffset>();

				if (xParts.Count > 1)
					throw new ArgumentException("too many customXMLParts");

				// turn saved dictionary into xml
				var str = xParts[1].XML.Replace("xmlns", "xmlns:string");

				// parse the xml
				TextReader reader = new StringReader(str);
				var deserializer = new System.Xml.Serialization.XmlSerializer(typeof(List<Entry>));
				var entries = (List<Entry>)deserializer.Deserialize(System.Xml.XmlReader.Create(reader));

				// build the dictionary
				var dictionary = new Dictionary<Int32, FilenameAndOffset>(entries.Count);
				foreach (var entry in entries)
					dictionary[entry.LocationInDocument] = entry.FnO;

				return dictionary;
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				// do nothing
				return null;
			}
		}

		/// <summary>
		/// Replaces the document's dictionary part with the current _events. The old part is
		/// deleted first so that the reader never finds two parts and throws.
		/// </summary>
		private void SaveDictionaryToDocumentMetadata(Word._Document doc)
		{
			const String ns = @"SynxDictionary";
			const String nsPrefix = @"string";
			// Removing ":string" turns xmlns:string="SynxDictionary" into xmlns="SynxDictionary",
			// which makes that the part's namespace for SelectByNamespace.
			var oldPrefix = ":" + nsPrefix;
			try
			{
				if (doc.ReadOnly)
					return;

				DeleteDictionaryFromDocumentMetadata(doc);

				// turn dictionary into xml
				TextWriter writer = new StringWriter();
				var entries = new List<Entry>(_events.Count);
				foreach (var key in _events.Keys)
				{
					entries.Add(new Entry(key, _events[key]));
				}

				var serializer = new System.Xml.Serialization.XmlSerializer(typeof(List<Entry>));
				var nameSpaces = new System.Xml.Serialization.XmlSerializerNamespaces();
				nameSpaces.Add(nsPrefix, ns);
				serializer.Serialize(writer, entries, nameSpaces);

				// remove superfluous namespace prefix in the xml
				var str = writer.ToString().Replace(oldPrefix, "");

				// save the dictionary as customXMLPart
				doc.CustomXMLParts.Add(str, missing);
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				// do nothing
			}
		}

		/// <summary>
		/// Deletes every SynxDictionary part of the given document, which removes all position
		/// bindings; read-only documents are left untouched.
		/// </summary>
		private static void DeleteDictionaryFromDocumentMetadata(Word._Document doc)
		{
			const String ns = @"SynxDictionary";
			try
			{
				if (doc.ReadOnly)
					return;
				var xParts = doc.CustomXMLParts.SelectByNamespace(ns);
				foreach (Office.CustomXMLPart part in xParts)
				{
					part.Delete();
				}
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				// do nothing
			}
		}

		#endregion

		#region playing

		/// <summary>
		/// Stops playback whenever any document is about to close; cancel is left unchanged.
		/// </summary>
		private void Application_DocumentClose(Word.Document doc, ref bool cancel)
		{
			_player.Stop();
		}

		/// <summary>
		/// Plays only when playing is enabled and no recording or pause is in progress. The
		/// dictionary is reloaded when the active document's uid differs from the last loaded one.
		/// The nearest recorded position by absolute distance wins: keys 10, 40 and 90 with a
		/// selection start of 60 give distances 50, 20 and 30, so 40 is played. Ties go to the
		/// first key in dictionary order, because OrderBy is stable.
		/// </summary>
		private void Application_DocumentSelectionChanged(Word.Selection sel)
		{
			if (_playingEnabled == false)
				return;
			if (_state != RecordingState.Stopped)
				return;

			if (_playingDocumentUid != GetActiveDocumentUid())
			{
				_playingDocumentUid = GetActiveDocumentUid();
				_events = ReadDictionaryFromActiveDocumentMetadata();
			}

			if (_events.Count == 0)
				return;

			// select closest event according to the selection start
			Int32 index = sel.Start;
			var nearestEvent = _events.Keys.OrderBy(location => Math.Abs(location - index)).First();

			// switch to correct file if needed
			if (_mp3Filename != _events[nearestEvent].Mp3Filename)
			{
				_mp3Filename = _events[nearestEvent].Mp3Filename;
				if (File.Exists(string.Format(@"{0}\{1}", _appDir, _mp3Filename)) == false)
				{
					PromptUserWithMissingFile();
				}
				_player.OpenFile(string.Format(@"{0}\{1}", _appDir, _mp3Filename));
			}

			// play mp3
			_player.PlayFromOffset(_events[nearestEvent].OffsetInMp3File);
		}

		/// <summary>
		/// Choosing Yes deletes the dictionary part of the active document through
		/// DeleteDictionaryFromDocumentMetadata.
		/// </summary>
		private void PromptUserWithMissingFile()
		{
			var result = MessageBox.Show("The sound file for the document was not found (this usualy happens when the document is opened on a computer other than the one it was created on),"
				+ "\n" + "Remove bindings from file?", "Error - Sound file not found", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
			if (result == DialogResult.Yes)
			{
				DeleteDictionaryFromDocumentMetadata(Application.ActiveDocument);
			}
		}

		#endregion

		#region event handling
		/// <summary>
		/// Extracts embedded MP3s through ActiveDocument, and re-enables the controls when this is
		/// the only open document, reversing DisableControls from Application_DocumentChange.
		/// </summary>
		private void Application_DocumentOpen(Microsoft.Office.Interop.Word.Document doc)
		{
			SaveMp3ToDisk();

			if (Application.Documents.Count == 1)
				if (TryGetRibbonHandle())
					_synxRibbon.EnableControls();
		}

		/// <summary>
		/// Runs before each save. The ribbon's SaveRecordingToFileButton decides whether recordings
		/// are embedded or all embedded MP3s are removed. Without the ribbon it throws.
		/// </summary>
		private void Application_DocumentSave(Microsoft.Office.Interop.Word.Document doc, ref bool saveasui, ref bool cancel)
       {
			if (TryGetRibbonHandle() == false)
				throw new ApplicationException("Could not access SynxRibbon");
	       if (_synxRibbon.SaveRecordingToFileButton.Checked)
				SaveMp3ToDocumentMetadata();
	       else
		       RemoveMp3FromDocumentMetadata();
       }

		/// <summary>
		/// Runs every second while recording and maps the caret start to the current offset. For
		/// example, a start at 10:00:00, 7 paused seconds and a tick at 10:00:30.4 give
		/// (UInt32)30.4 - 7 = 23. Ticks while another document is active are ignored. Add throws
		/// ArgumentException for a position already mapped, so the first offset at each position is
		/// kept.
		/// </summary>
		private void TimerElapsedEvent(Object source, ElapsedEventArgs e)
		{
			if (_recordingDocumentUid != GetActiveDocumentUid())
			{
				// the user has switched to a different document; no events are recorded for it
				return;
			}
			var sel = Application.Selection;
			if (sel == null)
				return;
			try
			{
				_events.Add(sel.Start, new FilenameAndOffset(_mp3Filename, (UInt32)(DateTime.Now - _recordingStartTime).TotalSeconds - _pausePeriod));
			}
			catch (ArgumentException)
			{
				// do nothing
			}
		}

		/// <summary>
		/// Returns a random non-negative integer plus ".mp3"; StartRecording retries until the name
		/// is unused.
		/// </summary>
		private static String GenerateFileName()
		{
			return new Random().Next() + ".mp3";
		}

		/// <summary>
		/// Parses the date string that CheckIfFirstRun stored; a missing value counts as now.
		/// </summary>
		private static DateTime GetInstallationDate()
		{
			var rkSchema = RegistryConsts.GetSynxKeys();
			var firstRunDate = rkSchema.GetValue("firstRunCheck");
			rkSchema.Close();

			if (firstRunDate == null)
				return DateTime.Now;

			return DateTime.Parse(firstRunDate.ToString());
		}
		#endregion

		#region web tools

		/// <summary>
		/// Builds the query from the prefix of the engine chosen in the ribbon. Each
		/// space-separated word is escaped and the words are joined with '+', so "red fox" gives
		/// prefix + "red+fox". Selections of one character or less are ignored.
		/// </summary>
		private void Search()
		{
			var text = Application.ActiveWindow.Selection.Text;
			if (text.Length <= 1)
				return;

			var engine = _synxRibbon.searchProviderDropDown.SelectedItem.Label;
			var prefix = SearchEngines.EngineToPrefix[engine];
			var url = new StringBuilder(prefix);
			foreach (var word in text.Split(' '))
			{
				url.Append(Uri.EscapeDataString(word));
				url.Append("+");
			}
			// Drops the trailing '+' left by the loop.
			url.Remove(url.Length - 1, 1);

			Process.Start(url.ToString());
		}

		/// <summary>
		/// _from and _to are looked up again only when a dropdown label differs from the cached
		/// language; the translation is shown in a TranslationForm.
		/// </summary>
		private void Translate()
		{
			var text = Application.ActiveWindow.Selection.Text;
			if (text.Length <= 1)
				return;

			var client = new TranslateClient("www.recorder.example");
			if (_from.ToString() != _synxRibbon.translateFromDropDown.SelectedItem.Label ||
				_to.ToString() != _synxRibbon.translateToDropDown.SelectedItem.Label)
			{
				foreach (Language language in Language.TranslatableCollection)
				{
					if (language.ToString() == _synxRibbon.translateFromDropDown.SelectedItem.Label)
						_from = language;
					if (language.ToString() == _synxRibbon.translateToDropDown.SelectedItem.Label)
						_to = language;
				}
			}

			var translated = client.Translate(text, (string)_from, (string)_to);
			var form = new TranslationForm { richTextBox1 = { Text = translated } };
			form.Show();
			form.Disappear();
		}

		/// <summary>
		/// Turns the selection into an article title by removing carriage returns and joining the
		/// words with '_', so "red fox" becomes "red_fox". A HEAD request checks whether that
		/// article exists.
		/// </summary>
		private void Wiki()
		{
			var text = Application.ActiveWindow.Selection.Text;
			if (text.Length <= 1)
				return;
			text = text.Replace("\r", "");

			var languageName = _synxRibbon.wikiDropDown.SelectedItem.Label;
			var languagePrefix = WikiLanguages.LanguagesToPrefix[languageName];
			var searchUrl = string.Format("http://{0}.wikipedia.org/wiki/Special:Search/", languagePrefix);
			var articleUrl = string.Format("http://{0}.wikipedia.org/wiki/", languagePrefix);

			var article = new StringBuilder();
			foreach (var word in text.Split(' '))
			{
				article.Append(word);
				article.Append("_");
			}
			article.Remove(article.Length - 1, 1);

			var articleName = article.ToString();
			var url = articleUrl + articleName;

			// check whether the article exists, otherwise fall back to searching
			var request = (HttpWebRequest)WebRequest.Create(url);
			request.Method = "HEAD";
			request.UserAgent = "WordInetToolbar add-in";
			request.Credentials = CredentialCache.DefaultCredentials;
			try
			{
				request.GetResponse().Close();
			}
			catch (WebException ex)
			{
				// A 404 switches to the language's Special:Search URL with the same title text;
				// any other web error is rethrown.
				var errorResponse = (HttpWebResponse)ex.Response;
				if (errorResponse.StatusCode == HttpStatusCode.NotFound)
					url = searchUrl + articleName;
				else
					throw;
			}
			Process.Start(url);
		}

		/// <summary>
		/// Posts a form-encoded button command to the payment page through a WebBrowser control.
		/// </summary>
		private static void Donate()
		{
			var postData = Encoding.UTF8.GetBytes("cmd=_s-xclick&hosted_button_id=YOUR_PAYPAL_BUTTON_ID");
			var headers = "Content-Type: application/x-www-form-urlencoded" + Environment.NewLine;
			var browser = new WebBrowser();
			browser.Navigate("https://www.paypal.com/cgi-bin/webscr", "_SELF", postData, headers);
		}

		#endregion
    }
}
