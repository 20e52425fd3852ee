/*
 * Converts between an XML string and a parameter name plus an ordered list of name/value pairs.
 * Building from parts copies the given attributes into a new list, and ToString lays them out as a
 * fixed root holding one child element that carries them as attributes. Parsing reads a single
 * node with resolvers cleared and checks that the root has the expected name. It then takes the
 * first element child, copies its attributes in document order and sets Parameter to that child's
 * name. Any failed check throws a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace LORREVEX.Forms
{
    /// <summary>
    /// A message is an ZENDARO root holding one element named by Parameter, with Attributes as its
    /// attributes. For example, Parameter "X" with a="1" gives &lt;ZENDARO&gt;&lt;X a="1"
    /// /&gt;&lt;/ZENDARO&gt;.
    /// </summary>
    public class ZENDAROMessage
    {
        /// <summary>
        /// Used both to name the root when writing and to reject parsed input whose root has any
        /// other name.
        /// </summary>
        const string RootName = "ZENDARO";

        public ZENDAROMessage(string parameter, IEnumerable<Attribute> attributes)
        {
            this.Parameter = parameter;
            // Copies the elements into a new list, so later changes to the caller's collection do
            // not alter this message.
            this.Attributes = new List<Attribute>(attributes);
        }

        public ZENDAROMessage(string xmlString)
        {
            XmlNode rootNode = CreateXMLNode(xmlString);
            ConvertXMLNodeToZENDAROMessage(rootNode);
        }

        public string Parameter {get; set;}
        public List<Attribute> Attributes {get; set;}

        public override string ToString()
        {
            XmlDocument xmlDocument = CreateXMLDocument();
            return ConvertXMLDocumentToString(xmlDocument);
        }

        private static string ConvertXMLDocumentToString(XmlNode xmlDocument)
        {
            StringWriter xmlString = new StringWriter();
            XmlTextWriter xmlWriter = new XmlTextWriter(xmlString);
            // The document holds no declaration node, so the output starts directly with the root
            // element.
            xmlDocument.WriteContentTo(xmlWriter);
            return xmlString.ToString();
        }

        private XmlDocument CreateXMLDocument()
        {
            XmlDocument xmlDocument = new XmlDocument();

            XmlElement rootNode = xmlDocument.CreateElement(RootName);
            XmlElement childNode = xmlDocument.CreateElement(this.Parameter);

            foreach (Attribute attribute in this.Attributes)
            {
                XmlAttribute xmlAttribute = xmlDocument.CreateAttribute(attribute.Name);
                xmlAttribute.Value = attribute.Value;
                childNode.Attributes.Append(xmlAttribute);
            }

            rootNode.AppendChild(childNode);
            xmlDocument.AppendChild(rootNode);

            return xmlDocument;
        }

        private void ConvertXMLNodeToZENDAROMessage(XmlNode rootNode)
        {
            if (rootNode == null) throw new Exception("Invalid message format (rootNode == null)");
            if (rootNode.Name != RootName) throw new Exception("Invalid message format (rootNode.Name != \"ZENDARO\")");
            if (rootNode.ChildNodes == null) throw new Exception("Invalid message format (rootNode.ChildNodes == null)");

            // The indexer yields null when the root has no children, and the null check below then
            // throws. The loop replaces this starting value with the first element child, skipping
            // leading text or comment nodes.
            XmlNode childNode = rootNode.ChildNodes[0];
            foreach (XmlNode node in rootNode.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    childNode = node;
                    break;
                }
            }

            if (childNode == null) throw new Exception("Invalid message format (childNode == null)");
            if (childNode.Attributes == null) throw new Exception("Invalid message format (childNode.Attributes)");

            // Attributes are added in document order, so turning a message into a string and
            // parsing it back keeps the same order.
            this.Attributes = new List<Attribute>(childNode.Attributes.Count);
            for (int i = 0; i < childNode.Attributes.Count; i++)
            {
                XmlAttribute xmlAttribute = childNode.Attributes[i];
                if (xmlAttribute == null) throw new Exception("Invalid message format (xmlAttribute == null)");
                this.Attributes.Add(new Attribute(xmlAttribute.Name, xmlAttribute.Value));
            }

            this.Parameter = childNode.Name;
        }

        private static XmlNode CreateXMLNode(string xmlString)
        {
            XmlTextReader xmltextReader = new XmlTextReader(new System.IO.StringReader(xmlString));
            // Clearing the resolvers on both reader and document stops external DTDs or entities
            // from being fetched while parsing.
            xmltextReader.XmlResolver = null;
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            // Only one node is read, so the input must begin directly with the ZENDARO element. An
            // empty string yields null and fails the first check.
            return (xmlDocument.ReadNode(xmltextReader));
        }

        /// <summary>
        /// Immutable name/value pair: setters are private, so values are fixed at construction.
        /// </summary>
        public class Attribute
        {
            public Attribute(string name, string value)
            {
                this.Name = name;
                this.Value = value;
            }

            public string Name { get; private set; }
            public string Value { get; private set; }
        }
    }
}
