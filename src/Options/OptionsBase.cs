/*
 * Persists options objects as XML through XmlSerializer, using the concrete type so derived option
 * classes round-trip. The load methods take that type from the caller and cast the result to
 * OptionsBase; the save methods serialize this.GetType() without an XML declaration, with an empty
 * namespace mapping and with newlines written as character entities.
 */
#region using
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
#endregion

namespace LORREVEX.Framework.Options {
	/// <summary>
	/// OptionsBase class
	/// </summary>
	public class OptionsBase {
		/// <summary>
		/// LoadFromFile
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public static OptionsBase LoadFromFile(string fileName, Type type) {
			// A missing file yields fresh defaults, which needs a public parameterless constructor
			// on type.
			if (!File.Exists(fileName)) 
				return (OptionsBase)type.GetConstructor(new Type[] { }).Invoke(new object[] { });
				
			XmlTextReader xreader = new XmlTextReader(fileName);
			// With no resolver, external references in the file are not fetched.
			xreader.XmlResolver = null;
			try {
				XmlSerializer s = new XmlSerializer(type);
				object o = s.Deserialize(xreader);
				return (OptionsBase)o;
			} finally {
				// The reader is closed even when deserialization throws.
				xreader.Close();
			}
		}

		/// <summary>
		/// LoadFromString
		/// </summary>
		/// <param name="content"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public static OptionsBase LoadFromString(string content, Type type) {
			XmlSerializer s = new XmlSerializer(type);

			StringReader r = new StringReader(content);
			object o = s.Deserialize(r);

			return (OptionsBase)o;
		}

		/// <summary>
		/// SaveToFile
		/// </summary>
		/// <param name="fileName"></param>
		public void SaveToFile(string fileName) {
			// StreamWriter replaces any existing file content.
			TextWriter writer = new StreamWriter(fileName);
			try {
				XmlSerializer s = new XmlSerializer(this.GetType());
				// Same writer settings as SaveToString, so file and string output share one
				// format.
				XmlWriter wrt = XmlWriter.Create(writer, new XmlWriterSettings { OmitXmlDeclaration = true, NewLineHandling = NewLineHandling.Entitize });
				s.Serialize(wrt, this, new XmlSerializerNamespaces(new XmlQualifiedName[] { new XmlQualifiedName("", "") }));
			} finally {
				writer.Close();
			}
		}

		/// <summary>
		/// SaveToString
		/// </summary>
		/// <returns></returns>
		public string SaveToString() {
			StringBuilder sb = new StringBuilder();

			XmlSerializer s = new XmlSerializer(this.GetType());
			XmlWriter wrt = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true, NewLineHandling = NewLineHandling.Entitize  });
			s.Serialize(wrt, this, new XmlSerializerNamespaces(new XmlQualifiedName[] { new XmlQualifiedName("", "") }));
			return sb.ToString();
		}
	}
}
