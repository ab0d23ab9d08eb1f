// Stand-in for Word's window: the ribbon at the top (the tabs of the loaded add-in's ribbons, built from the WinForms
// controls behind the ribbon objects), the active document's text below, and a File menu to open, save and close
// documents. Typing edits the active document; a caret move is Word's selection and raises WindowSelectionChange.
// Once the window is shown, the runtime loads the ribbons. Closing the window closes the documents.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Interop.Word
{
	public class WordWindow : Form
	{
		readonly Application _app;
		readonly IEnumerable<OfficeRibbon> _ribbons;
		readonly RichTextBox _text = new RichTextBox { Dock = DockStyle.Fill, Font = new System.Drawing.Font("Verdana", 10F) };
		bool _showing;

		public WordWindow(Application app, IEnumerable<OfficeRibbon> ribbons)
		{
			_app = app;
			_ribbons = ribbons;
			Text = "Word";
			ClientSize = new System.Drawing.Size(1250, 650);
			var tabs = new TabControl { Dock = DockStyle.Top, Height = 210 };
			foreach (var tab in ribbons.SelectMany(ribbon => ribbon.Tabs))
				tabs.TabPages.Add((TabPage)tab.Control);
			var file = new ToolStripMenuItem("&File");
			file.DropDownItems.Add("&Open...", null, (sender, e) => OpenFile());
			file.DropDownItems.Add("&Save", null, (sender, e) => { if (_app.Active != null) _app.Active.Save(); });
			file.DropDownItems.Add("&Close", null, (sender, e) => { if (_app.Active != null) _app.Documents.Close(_app.Active); });
			var menu = new MenuStrip();
			menu.Items.Add(file);
			Controls.Add(_text);
			Controls.Add(tabs);
			Controls.Add(menu);
			MainMenuStrip = menu;
			_text.TextChanged += (sender, e) => { if (!_showing && _app.Active != null) _app.Active.Text = _text.Text; };
			_text.SelectionChanged += (sender, e) => { if (!_showing && _app.Active != null) _app.Selection.SetRange(_text.SelectionStart, _text.SelectionStart + _text.SelectionLength); };
			_app.DocumentChange += ShowActiveDocument;
			ShowActiveDocument();
		}

		void OpenFile()
		{
			using (var dialog = new OpenFileDialog())
				if (dialog.ShowDialog(this) == DialogResult.OK)
					_app.Documents.Open(dialog.FileName, false);
		}

		void ShowActiveDocument()
		{
			var doc = _app.Active;
			_showing = true;
			_text.Text = doc == null ? "" : doc.Text;
			_text.ReadOnly = doc == null || doc.ReadOnly;
			Text = doc == null ? "Word" : doc.FullName + " - Word";
			if (doc != null)
				_text.Select(Math.Min(doc.ActiveWindow.Selection.Start, _text.TextLength), 0);
			_showing = false;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			AddInLoader.ShowRibbons(_ribbons);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			foreach (var doc in _app.Documents.Reverse())
				_app.Documents.Close(doc);
			_app.DocumentChange -= ShowActiveDocument;
			base.OnFormClosing(e);
		}
	}
}
