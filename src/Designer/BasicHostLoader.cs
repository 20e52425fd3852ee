using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace LORREVEX.Framework.Designer
{
	/// <summary>
	/// Loads a designed form from the screen XML (see ScreenReader) or starts a blank Form, and
	/// writes it back as that XML. The output depends only on the design: properties are sorted
	/// by name and children keep their order, so an unchanged design gives the same text.
	/// </summary>
	public class BasicHostLoader : BasicDesignerLoader
	{
		private readonly string content;
		private string fileName;

		/// <summary>
		/// A blank Form.
		/// </summary>
		public BasicHostLoader()
		{
		}

		/// <summary>
		/// content is a file path when contentIsFileName is true, otherwise the XML itself.
		/// </summary>
		public BasicHostLoader(string content, bool contentIsFileName)
		{
			if (contentIsFileName)
			{
				fileName = content;
				this.content = File.ReadAllText(content);
			}
			else
			{
				this.content = content;
			}
		}

		protected override void PerformLoad(IDesignerSerializationManager serializationManager)
		{
			if (content == null)
			{
				LoaderHost.CreateComponent(typeof(Form));
				return;
			}

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(content);
			Type type = ScreenReader.FindType(doc.DocumentElement.GetAttribute("type"));
			Control root = (Control)LoaderHost.CreateComponent(type, doc.DocumentElement.GetAttribute("name"));
			ArrayList errors = new ArrayList();
			ScreenReader.ReadObject(doc.DocumentElement, root, LoaderHost, errors);
			foreach (object error in errors)
				System.Diagnostics.Trace.WriteLine(error);
		}

		/// <summary>
		/// Nothing is kept between saves: SaveToString reads the design itself.
		/// </summary>
		protected override void PerformFlush(IDesignerSerializationManager serializationManager)
		{
		}

		public string SaveToString()
		{
			StringWriter text = new StringWriter();
			XmlWriterSettings settings = new XmlWriterSettings {Indent = true, OmitXmlDeclaration = true};
			using (XmlWriter writer = XmlWriter.Create(text, settings))
			{
				WriteObject(writer, (Control)LoaderHost.RootComponent);
			}
			return text.ToString();
		}

		/// <summary>
		/// Writes the XML to the file it came from or was last saved to; asks for an *.xml file when
		/// there is none or forceFilePrompt is set. Cancelling the dialog saves nothing.
		/// </summary>
		public void Save(bool forceFilePrompt)
		{
			if (fileName == null || forceFilePrompt)
			{
				SaveFileDialog dialog = new SaveFileDialog {DefaultExt = "xml", Filter = "Xml Files|*.xml", FileName = fileName};
				if (dialog.ShowDialog() != DialogResult.OK)
					return;
				fileName = dialog.FileName;
			}
			File.WriteAllText(fileName, SaveToString());
		}

		private void WriteObject(XmlWriter writer, Control control)
		{
			writer.WriteStartElement("Object");
			writer.WriteAttributeString("type", control.GetType().FullName);
			writer.WriteAttributeString("name", control.Site.Name);
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(control).Sort())
			{
				WriteProperty(writer, control, property);
			}
			WriteChildren(writer, control);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Designed children are written as Objects; a part that holds designed controls, like a
		/// SplitContainer's panel, as Inner with its place.
		/// </summary>
		private void WriteChildren(XmlWriter writer, Control control)
		{
			for (int i = 0; i < control.Controls.Count; i++)
			{
				Control child = control.Controls[i];
				if (IsDesigned(child))
				{
					WriteObject(writer, child);
				}
				else if (HoldsDesigned(child))
				{
					writer.WriteStartElement("Inner");
					writer.WriteAttributeString("index", i.ToString());
					WriteChildren(writer, child);
					writer.WriteEndElement();
				}
			}
		}

		private bool IsDesigned(Control control)
		{
			return control.Site != null && control.Site.Container == LoaderHost.Container;
		}

		private bool HoldsDesigned(Control control)
		{
			foreach (Control child in control.Controls)
			{
				if (IsDesigned(child) || HoldsDesigned(child))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Writes what the designer would keep: visible, changed from its default and convertible
		/// to and from text; a list of texts (e.g. a list box's Items) as Item elements. The name
		/// is the site's and goes in the Object's attribute.
		/// </summary>
		private static void WriteProperty(XmlWriter writer, Control control, PropertyDescriptor property)
		{
			if (property.Name == "Name" || property.Name == "Controls" || property.DesignTimeOnly ||
			    property.SerializationVisibility == DesignerSerializationVisibility.Hidden)
				return;

			if (property.SerializationVisibility == DesignerSerializationVisibility.Content)
			{
				IList list = property.GetValue(control) as IList;
				if (list == null || list.Count == 0)
					return;
				foreach (object item in list)
				{
					if (!(item is string))
						return;
				}
				writer.WriteStartElement("Property");
				writer.WriteAttributeString("name", property.Name);
				foreach (string item in list)
					writer.WriteElementString("Item", item);
				writer.WriteEndElement();
			}
			else if (!property.IsReadOnly && property.ShouldSerializeValue(control) &&
			         property.Converter.CanConvertFrom(typeof(string)) && property.Converter.CanConvertTo(typeof(string)))
			{
				writer.WriteStartElement("Property");
				writer.WriteAttributeString("name", property.Name);
				writer.WriteString(property.Converter.ConvertToInvariantString(property.GetValue(control)));
				writer.WriteEndElement();
			}
		}
	}
}
