/*
 * Checks that the add-in leaves custom XML parts alone in a document opened read-only, and when
 * the caret moves only in another document.
 */
using System.Threading;
using Xunit;

namespace SyncedRecording.Tests
{
	public class DocumentPartsTests
	{
		[Fact]
		public void ADocumentOpenedReadOnlyGetsNoPartsWritten()
		{
			using (var synx = new Synx())
			{
				synx.Doc.Text = "read only";
				synx.Doc.Save();
				var doc = synx.Word.Documents.Open(synx.Doc.FullName, true);
				synx.Record(2, 5);
				Synx.Click(synx.Ribbon.SaveRecordingToFileButton);
				doc.Save();
				// Save skips writing a read-only document, so this checks the parts held in
				// memory.
				Assert.Equal(0, doc.CustomXMLParts.Count);
			}
		}

		[Fact]
		public void ARecordingMadeWhileAnotherDocumentIsActiveBindsNothing()
		{
			using (var synx = new Synx())
			{
				synx.Doc.Text = "recorded";
				Synx.Click(synx.Ribbon.RecordButton);
				// The new document becomes active, so the selections below land in it.
				var other = synx.NewDocument("written meanwhile");
				synx.Select(3, 3);
				Thread.Sleep(1500);
				synx.Select(9, 9);
				Thread.Sleep(1000);
				Synx.Click(synx.Ribbon.StopRecordingButton);
				Assert.Empty(Synx.Bindings(synx.Doc));
				Assert.Equal(0, other.CustomXMLParts.SelectByNamespace("SynxDictionary").Count);
			}
		}
	}
}
