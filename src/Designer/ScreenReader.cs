using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Xml;

namespace LORREVEX.Framework.Designer
{
	/// <summary>
	/// Reads the screen XML that BasicHostLoader writes: an Object element (type, name) per control
	/// holding its Property elements (a list property holds Item elements), its child Objects,
	/// and Inner elements for the children of a part that is not designed itself, such as a
	/// SplitContainer's panels (index = the part's place among the control's children).
	/// </summary>
	public static class ScreenReader
	{
		/// <summary>
		/// Builds the controls of the XML on root; the XML root's properties go to root itself.
		/// What cannot be read (an unknown type or property) is skipped and its message added to
		/// errors.
		/// </summary>
		public static void ReadContent(string xml, ArrayList errors, out XmlDocument doc, Control root)
		{
			doc = new XmlDocument();
			doc.LoadXml(xml);
			ReadObject(doc.DocumentElement, root, null, errors);
		}

		/// <summary>
		/// Sets the element's properties on control and adds its children, created with host when
		/// one is given (design time), else directly, with Control.Name set from the XML.
		/// </summary>
		internal static void ReadObject(XmlElement element, Control control, IDesignerHost host, ArrayList errors)
		{
			foreach (XmlElement child in element.ChildNodes)
			{
				try
				{
					switch (child.Name)
					{
						case "Property":
							ReadProperty(child, control);
							break;
						case "Inner":
							ReadObject(child, control.Controls[Int32.Parse(child.GetAttribute("index"))], host, errors);
							break;
						case "Object":
							Type type = FindType(child.GetAttribute("type"));
							if (type == null)
								throw new Exception("Type not found: " + child.GetAttribute("type"));

							string name = child.GetAttribute("name");
							Control childControl;
							if (host != null)
							{
								childControl = (Control)host.CreateComponent(type, name);
							}
							else
							{
								childControl = (Control)Activator.CreateInstance(type);
								childControl.Name = name;
							}
							ReadObject(child, childControl, host, errors);
							control.Controls.Add(childControl);
							break;
					}
				}
				catch (Exception e)
				{
					errors.Add(element.GetAttribute("name") + ": " + e.Message);
				}
			}
		}

		private static void ReadProperty(XmlElement element, Control control)
		{
			string name = element.GetAttribute("name");
			PropertyDescriptor property = TypeDescriptor.GetProperties(control)[name];
			if (property == null)
				throw new Exception("Property not found: " + name);

			if (element.SelectSingleNode("Item") != null)
			{
				IList list = (IList)property.GetValue(control);
				foreach (XmlElement item in element.SelectNodes("Item"))
					list.Add(item.InnerText);
			}
			else
			{
				property.SetValue(control, property.Converter.ConvertFromInvariantString(element.InnerText));
			}
		}

		/// <summary>
		/// The type of the full name from the assemblies loaded, or null.
		/// </summary>
		internal static Type FindType(string fullName)
		{
			foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(fullName);
				if (type != null)
					return type;
			}
			return null;
		}
	}
}
