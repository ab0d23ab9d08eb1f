// Stand-in for Microsoft Word, the host program (Microsoft.Office.Interop.Word): the members the add-in uses,
// and what the host side (the example, Word's window, the tests) needs to drive them. A document is its text and
// its custom XML parts, kept in a small XML file. The add-in's timer reads ActiveDocument and Selection from a
// pool thread, so those reads take the application's or the document's lock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
	public delegate void ApplicationEvents4_DocumentChangeEventHandler();
	public delegate void ApplicationEvents4_DocumentOpenEventHandler(Document Doc);
	public delegate void ApplicationEvents4_DocumentBeforeSaveEventHandler(Document Doc, ref bool SaveAsUI, ref bool Cancel);
	public delegate void ApplicationEvents4_DocumentBeforeCloseEventHandler(Document Doc, ref bool Cancel);
	public delegate void ApplicationEvents4_WindowSelectionChangeEventHandler(Selection Sel);

	public class Application
	{
		internal readonly object Lock = new object();
		internal Document Active;

		public Application()
		{
			Documents = new Documents(this);
		}

		public event ApplicationEvents4_DocumentChangeEventHandler DocumentChange;
		public event ApplicationEvents4_DocumentOpenEventHandler DocumentOpen;
		public event ApplicationEvents4_DocumentBeforeSaveEventHandler DocumentBeforeSave;
		public event ApplicationEvents4_DocumentBeforeCloseEventHandler DocumentBeforeClose;
		public event ApplicationEvents4_WindowSelectionChangeEventHandler WindowSelectionChange;

		public Documents Documents { get; private set; }

		public Document ActiveDocument
		{
			get
			{
				lock (Lock)
				{
					if (Active == null)
						throw new COMException("This command is not available because no document is open.", unchecked((int)0x800A1098));
					return Active;
				}
			}
		}

		public Window ActiveWindow { get { return ActiveDocument.ActiveWindow; } }

		public Selection Selection { get { return ActiveWindow.Selection; } }

		internal void OnDocumentChange()
		{
			if (DocumentChange != null)
				DocumentChange();
		}

		internal void OnDocumentOpen(Document doc)
		{
			if (DocumentOpen != null)
				DocumentOpen(doc);
		}

		internal bool OnDocumentBeforeSave(Document doc)
		{
			bool saveAsUI = false, cancel = false;
			if (DocumentBeforeSave != null)
				DocumentBeforeSave(doc, ref saveAsUI, ref cancel);
			return cancel;
		}

		internal bool OnDocumentBeforeClose(Document doc)
		{
			bool cancel = false;
			if (DocumentBeforeClose != null)
				DocumentBeforeClose(doc, ref cancel);
			return cancel;
		}

		internal void OnWindowSelectionChange(Selection sel)
		{
			if (WindowSelectionChange != null)
				WindowSelectionChange(sel);
		}
	}

	public class Documents : IEnumerable<Document>
	{
		readonly Application _app;
		readonly List<Document> _open = new List<Document>(); // in the order they were opened

		internal Documents(Application app)
		{
			_app = app;
		}

		public int Count { get { lock (_app.Lock) return _open.Count; } }

		public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
			ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
			ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
			ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
		{
			return Open((string)FileName, ReadOnly is bool && (bool)ReadOnly);
		}

		// host side: opens the file, which becomes the active document
		public Document Open(string fileName, bool readOnly)
		{
			var root = XElement.Load(fileName, LoadOptions.PreserveWhitespace);
			var doc = new Document(_app, fileName, readOnly, (string)root.Element("text"));
			foreach (var part in root.Elements("part"))
				doc.CustomXMLParts.Add(part.Value, Type.Missing);
			Show(doc);
			_app.OnDocumentOpen(doc);
			_app.OnDocumentChange();
			return doc;
		}

		// host side: a new, empty document, to be saved under fileName; it becomes the active document
		public Document Add(string fileName)
		{
			var doc = new Document(_app, fileName, false, "");
			Show(doc);
			_app.OnDocumentChange();
			return doc;
		}

		// host side: closes the document; the one opened before it becomes the active one
		public void Close(Document doc)
		{
			if (_app.OnDocumentBeforeClose(doc))
				return;
			lock (_app.Lock)
			{
				var index = _open.IndexOf(doc);
				_open.Remove(doc);
				if (_app.Active == doc)
					_app.Active = _open.Count == 0 ? null : _open[Math.Max(index - 1, 0)];
			}
			_app.OnDocumentChange();
		}

		void Show(Document doc)
		{
			lock (_app.Lock)
			{
				_open.Add(doc);
				_app.Active = doc;
			}
		}

		public IEnumerator<Document> GetEnumerator()
		{
			lock (_app.Lock) return _open.ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public interface _Document
	{
		CustomXMLParts CustomXMLParts { get; }
		bool ReadOnly { get; }
		void Activate();
	}

	public class Document : _Document
	{
		internal readonly Application App;
		readonly List<CustomXMLPart> _parts = new List<CustomXMLPart>();

		internal Document(Application app, string fullName, bool readOnly, string text)
		{
			App = app;
			FullName = fullName;
			ReadOnly = readOnly;
			Text = text;
			ActiveWindow = new Window(this);
		}

		public string FullName { get; private set; }
		public bool ReadOnly { get; private set; }
		public Window ActiveWindow { get; private set; }
		public CustomXMLParts CustomXMLParts { get { return new CustomXMLParts(_parts); } }

		// host side: the document's text, as the user types it
		public string Text { get; set; }

		public void Activate()
		{
			lock (App.Lock)
			{
				if (App.Active == this)
					return;
				App.Active = this;
			}
			App.OnDocumentChange();
		}

		// raises DocumentBeforeSave, then writes the text and the parts to FullName (a read-only document is not written)
		public void Save()
		{
			if (App.OnDocumentBeforeSave(this) || ReadOnly)
				return;
			var root = new XElement("document", new XElement("text", Text));
			foreach (CustomXMLPart part in CustomXMLParts)
				root.Add(new XElement("part", part.XML));
			using (var writer = XmlWriter.Create(FullName, new XmlWriterSettings { NewLineHandling = NewLineHandling.Entitize }))
				root.Save(writer);
		}
	}

	public class Window
	{
		internal Window(Document doc)
		{
			Selection = new Selection(doc);
		}

		public Selection Selection { get; private set; }
	}

	public class Selection
	{
		readonly Document _doc;
		int _start, _end;

		internal Selection(Document doc)
		{
			_doc = doc;
		}

		public int Start { get { return _start; } }

		// as in Word, a collapsed selection gives the character after the caret
		public string Text
		{
			get
			{
				var text = _doc.Text;
				var start = Math.Min(_start, text.Length);
				var length = Math.Max(Math.Min(_end, text.Length) - start, Math.Min(1, text.Length - start));
				return text.Substring(start, length);
			}
		}

		// host side: the user moves the caret or selects; raises WindowSelectionChange
		public void SetRange(int Start, int End)
		{
			_start = Start;
			_end = End;
			_doc.App.OnWindowSelectionChange(this);
		}
	}
}
