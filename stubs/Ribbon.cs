// Stand-in for the VSTO 3 ribbon (Microsoft.Office.Tools.Ribbon). Each ribbon control is backed by a WinForms
// control (Control) that shows its label, image, enabled, visible and checked state, and whose click or selection
// change raises the ribbon control's Click or SelectionChanged, as a user's does in Office. Word's window lays the
// tabs out and shows them; the runtime (AddInLoader.ShowRibbons) then raises Load.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;

namespace Microsoft.Office.Tools.Ribbon
{
	public class RibbonControlEventArgs : EventArgs
	{
	}

	public class RibbonUIEventArgs : EventArgs
	{
	}

	public enum RibbonControlIdType
	{
		Custom,
		Office
	}

	public class RibbonControlId
	{
		public RibbonControlIdType ControlIdType { get; set; }
	}

	// hands each added item on to its owner
	public class RibbonCollection<T> : Collection<T>
	{
		readonly Action<T> _added;

		internal RibbonCollection(Action<T> added)
		{
			_added = added;
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			_added(item);
		}
	}

	public class OfficeRibbon : Component
	{
		public OfficeRibbon()
		{
			Tabs = new RibbonCollection<RibbonTab>(tab => { });
		}

		public event EventHandler<RibbonUIEventArgs> Load;

		public string Name { get; set; }
		public string RibbonType { get; set; }
		public RibbonCollection<RibbonTab> Tabs { get; private set; }

		// the ribbon's layout is Word's window's
		public void SuspendLayout()
		{
		}

		public void ResumeLayout(bool performLayout)
		{
		}

		internal void OnLoad()
		{
			if (Load != null)
				Load(this, new RibbonUIEventArgs());
		}
	}

	public class RibbonReadOnlyCollection : ReadOnlyCollection<OfficeRibbon>
	{
		// the ribbons of the add-in that the runtime has loaded
		protected RibbonReadOnlyCollection() : base(AddInLoader.LoadedRibbons)
		{
		}

		public T GetRibbon<T>() where T : OfficeRibbon
		{
			return this.OfType<T>().FirstOrDefault();
		}
	}

	public abstract class RibbonControl : Component
	{
		bool _visible = true;

		internal RibbonControl(Control control)
		{
			Control = control;
		}

		// host side: the WinForms control that shows it
		public Control Control { get; private set; }

		public string Name { get; set; }
		public string SuperTip { get; set; }
		public virtual string Label { get { return Control.Text; } set { Control.Text = value; } }
		public bool Enabled { get { return Control.Enabled; } set { Control.Enabled = value; } }
		public bool Visible { get { return _visible; } set { Control.Visible = _visible = value; } }

		public void SuspendLayout()
		{
			Control.SuspendLayout();
		}

		public void ResumeLayout(bool performLayout)
		{
			Control.ResumeLayout(performLayout);
		}

		public void PerformLayout()
		{
			Control.PerformLayout();
		}

		// lays out the controls of a tab or a group
		protected static FlowLayoutPanel Panel(Control owner, FlowDirection direction)
		{
			var panel = new FlowLayoutPanel { FlowDirection = direction, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Location = new Point(3, 16) };
			owner.Controls.Add(panel);
			return panel;
		}
	}

	public class RibbonTab : RibbonControl
	{
		public RibbonTab() : base(new TabPage())
		{
			var panel = Panel(Control, FlowDirection.LeftToRight);
			ControlId = new RibbonControlId();
			Groups = new RibbonCollection<RibbonGroup>(group => panel.Controls.Add(group.Control));
		}

		public RibbonControlId ControlId { get; private set; }
		public RibbonCollection<RibbonGroup> Groups { get; private set; }
	}

	public class RibbonGroup : RibbonControl
	{
		public RibbonGroup() : base(new GroupBox { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink })
		{
			var panel = Panel(Control, FlowDirection.TopDown);
			Items = new RibbonCollection<RibbonControl>(item => panel.Controls.Add(item.Control));
		}

		public RibbonCollection<RibbonControl> Items { get; private set; }
	}

	public class RibbonButton : RibbonControl
	{
		Image _image;
		bool _showImage;

		public RibbonButton() : base(new Button { AutoSize = true })
		{
			Control.Click += (sender, e) => { if (Click != null) Click(this, new RibbonControlEventArgs()); };
		}

		public event EventHandler<RibbonControlEventArgs> Click;

		public RibbonControlSize ControlSize
		{
			get { return ((Button)Control).TextImageRelation == TextImageRelation.ImageAboveText ? RibbonControlSize.RibbonControlSizeLarge : RibbonControlSize.RibbonControlSizeRegular; }
			set { ((Button)Control).TextImageRelation = value == RibbonControlSize.RibbonControlSizeLarge ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText; }
		}

		public Image Image { get { return _image; } set { _image = value; Show(); } }
		public bool ShowImage { get { return _showImage; } set { _showImage = value; Show(); } }

		void Show()
		{
			((Button)Control).Image = _showImage ? _image : null;
		}
	}

	public class RibbonCheckBox : RibbonControl
	{
		public RibbonCheckBox() : base(new CheckBox { AutoSize = true })
		{
			Control.Click += (sender, e) => { if (Click != null) Click(this, new RibbonControlEventArgs()); };
		}

		public event EventHandler<RibbonControlEventArgs> Click;

		public bool Checked { get { return ((CheckBox)Control).Checked; } set { ((CheckBox)Control).Checked = value; } }
	}

	public class RibbonLabel : RibbonControl
	{
		public RibbonLabel() : base(new Label { AutoSize = true })
		{
		}
	}

	public class RibbonDropDownItem
	{
		public string Label { get; set; }
	}

	public class RibbonDropDown : RibbonControl
	{
		public RibbonDropDown() : base(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList })
		{
			var comboBox = (ComboBox)Control;
			// as in Office, the first item is selected until another is
			Items = new RibbonCollection<RibbonDropDownItem>(item => { comboBox.Items.Add(item.Label); if (comboBox.SelectedIndex < 0) comboBox.SelectedIndex = 0; });
			// raised for the user's choice only, as in Office
			comboBox.SelectionChangeCommitted += (sender, e) => { if (SelectionChanged != null) SelectionChanged(this, new RibbonControlEventArgs()); };
		}

		public event EventHandler<RibbonControlEventArgs> SelectionChanged;

		public override string Label { get; set; }
		public bool ShowLabel { get; set; }
		public RibbonCollection<RibbonDropDownItem> Items { get; private set; }
		public int SelectedItemIndex { get { return ((ComboBox)Control).SelectedIndex; } set { ((ComboBox)Control).SelectedIndex = value; } }
		public RibbonDropDownItem SelectedItem { get { return SelectedItemIndex < 0 ? null : Items[SelectedItemIndex]; } }
	}
}
