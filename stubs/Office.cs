// Stand-in for Office's shared library (Microsoft.Office.Core): a document's custom XML parts, on System.Xml, and
// the ribbon's control sizes. A collection shows either all the parts of its document or those it selected; the
// parts are reached from the add-in's timer thread too, so the document's list is locked; a part's XML is never
// changed once added.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Microsoft.Office.Core
{
	public enum RibbonControlSize
	{
		RibbonControlSizeRegular,
		RibbonControlSizeLarge
	}

	public class CustomXMLParts : IEnumerable
	{
		readonly List<CustomXMLPart> _store; // the document's parts
		readonly List<CustomXMLPart> _selected;

		internal CustomXMLParts(List<CustomXMLPart> store) : this(store, null)
		{
		}

		CustomXMLParts(List<CustomXMLPart> store, List<CustomXMLPart> selected)
		{
			_store = store;
			_selected = selected;
		}

		public int Count { get { return Items().Count; } }

		public CustomXMLPart this[int index] { get { return Items()[index - 1]; } }

		public CustomXMLPart Add(string XML, object SchemaCollection)
		{
			var xml = new XmlDocument();
			xml.LoadXml(XML);
			var part = new CustomXMLPart(_store, xml);
			lock (_store) _store.Add(part);
			return part;
		}

		public CustomXMLParts SelectByNamespace(string NamespaceURI)
		{
			return new CustomXMLParts(_store, Items().Where(part => part.NamespaceURI == NamespaceURI).ToList());
		}

		public IEnumerator GetEnumerator()
		{
			return Items().GetEnumerator();
		}

		List<CustomXMLPart> Items()
		{
			lock (_store) return _selected ?? _store.ToList();
		}
	}

	public class CustomXMLPart
	{
		readonly List<CustomXMLPart> _store;
		readonly XmlDocument _xml;

		internal CustomXMLPart(List<CustomXMLPart> store, XmlDocument xml)
		{
			_store = store;
			_xml = xml;
		}

		public string XML { get { return _xml.OuterXml; } }
		public string NamespaceURI { get { return _xml.DocumentElement.NamespaceURI; } }
		public CustomXMLNode DocumentElement { get { return new CustomXMLNode(_xml.DocumentElement); } }

		// removes the part from its document
		public void Delete()
		{
			lock (_store) _store.Remove(this);
		}
	}

	public class CustomXMLNode
	{
		readonly XmlNode _node;

		internal CustomXMLNode(XmlNode node)
		{
			_node = node;
		}

		public string Text { get { return _node.InnerText; } }
		public CustomXMLNode FirstChild { get { return new CustomXMLNode(_node.FirstChild); } }
		public CustomXMLNode LastChild { get { return new CustomXMLNode(_node.LastChild); } }
	}
}
