#region using
using System;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
#endregion

namespace LORREVEX.Framework.Designer {
	/// <summary>
	/// ToolboxItem class
	/// </summary>
	public class ToolboxItem {
		/// <summary>
		/// name
		/// </summary>
		string name;
		/// <summary>
		/// type
		/// </summary>
		Type type;

		/// <summary>
		/// Name
		/// </summary>
		public string Name {
			// Plain holder for a name and a type. Neither setter validates or rejects null.
			get => name;
			set => name = value;
		}

		/// <summary>
		/// Type
		/// </summary>
		public Type Type {
			get => type;
			set => type = value;
		}
	}
}
