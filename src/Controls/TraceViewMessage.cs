/*
 * A trace message held as a list of text parts plus a colour. Create turns any object into this
 * shape by splitting its text into number, time and text parts. ToString joins the parts back
 * together and brackets the last one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using LORREVEX.Framework.Options;

namespace LORREVEX.Framework.Controls
{
	public class TraceViewMessage : OptionsBase
	{
		#region Constructors
		public TraceViewMessage()
		{
			this.Color = Color.Black;
			this.Message = new string[] { string.Empty };
		}

		public TraceViewMessage(IList<string> message)
		{
			this.Color = Color.Black;
			this.Message = message;
		}

		public TraceViewMessage(IList<string> message, Color color)
		{
			this.Color = color;
			this.Message = message;
		}
		#endregion

		#region Own propertys
		private object tag;
		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}
		private IList<string> messageParts;
		public IList<string> Message
		{
			get { return messageParts; }
			set { messageParts = value; }
		}
		#endregion

		private Color color;
		/// <summary>
		/// Color and Argb keep each other in sync. Because XML serialization skips Color, Argb
		/// carries the colour instead.
		/// </summary>
		[XmlIgnore]
		public Color Color
		{
			get { return color; }
			set
			{
				color = value;
				argb = color.ToArgb();
			}
		}

		private int argb;
		/// <summary>
		/// Opaque black as ARGB, matching the Color.Black the constructors set. The long cast is
		/// needed because the value is above int's range.
		/// </summary>
		[DefaultValue((long)0xFF000000)]
		public int Argb
		{
			get
			{
				return argb;
			}

			set
			{
				argb = value;
				Color = Color.FromArgb(argb);
			}
		}

		public override string ToString()
		{
			StringBuilder str = new StringBuilder();
			int i = 0;
			// The first loop appends every part except the last, each followed by a space,
			// skipping empty parts. The second loop continues from the same i and handles only the
			// last part, wrapping it in brackets. For example, {"7","12:00:01","Start"} gives "7
			// 12:00:01 [Start]".
			for (; i < this.Message.Count - 1; i++)
			{
				string msg = Message[i];
				if (msg == "") continue;
				str.Append(msg);
				str.Append(" ");
			}
			for (; i < this.Message.Count; i++)
			{
				string msg = Message[i];
				if (msg == "") continue;
				str.Append("[");
				str.Append(msg);
				str.Append("]");
			}
			return str.ToString();
		}

		public static TraceViewMessage Create(object message)
		{
			// An object of exactly this type is returned as the same instance. A subclass fails
			// this exact-type check and goes through ToString. A null message throws here.
			if (message.GetType() == typeof(TraceViewMessage))
				return (TraceViewMessage)message;
			string tmpMessage;
			Color color;
			if (message.GetType() == typeof(TraceBoxMessage))
			{
				tmpMessage = ((TraceBoxMessage)message).Text;
				color = ((TraceBoxMessage)message).Color;
			}
			else
			{
				tmpMessage = message.ToString();
				color = SystemColors.WindowText;
			}
			string number = string.Empty;
			string date = string.Empty;
			string text = string.Empty;

			// Splits at the first two spaces: "7 12:00:01 Start up" gives {"7","12:00:01","Start
			// up"}. With fewer than two spaces there is nothing to split off: all of it is the text.
			int idx = tmpMessage.IndexOf(' ');
			if (idx < 0 || tmpMessage.IndexOf(' ', idx + 1) < 0)
				text = tmpMessage;
			else
			{
				number = tmpMessage.Substring(0, idx);
				if (tmpMessage.Length > idx + 1)
				{
					int idx2 = tmpMessage.IndexOf(' ', idx + 1);
					if (idx2 > idx)
					{
						date = tmpMessage.Substring(idx + 1, idx2 - idx - 1);
						// With input such as "7 12:00 ", the second space ends the string, so text
						// stays empty.
						if (tmpMessage.Length > idx2 + 1)
						{
							text = tmpMessage.Substring(idx2+1);
						}
					}
				}
			}
			// The result always has three parts, so ToString shows the text part in brackets.
			return new TraceViewMessage(new List<string> { number, date, text }, color);
		}
	}
}
