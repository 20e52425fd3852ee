/*
 * Holds one named numeric range: an index, a name, minimum and maximum values, a digital maximum,
 * a unit, a factor and two flags. Every property reads and writes its backing field without any
 * check, so nothing keeps Minimum at or below Maximum or ties DigitalMaximum to the value span.
 */
using System;
using System.ComponentModel;

namespace LORREVEX.Framework.Options
{
	/// <summary>
	/// Serialization captures the nine private fields, so renaming or retyping them changes the
	/// serialized form.
	/// </summary>
	[Serializable]
	public class Range
	{
		private int    myDigitalMaximum;
		private int    myIndex;
		private double myMaximum;
		private double myMinimum;
		private string myName;
		private string myUnit;
		private double myFactor = 1;
		private bool   myEnabled = true;
		private bool   myReference = true;

		/// <summary>
		/// Neither this constructor nor the six-argument one sets Factor, Enabled or Reference, so
		/// they keep their defaults 1, true and true.
		/// </summary>
		public Range()
		{
			Index = 0;
			Name = String.Empty;
			Minimum = 0.0;
			Maximum = 0.0;
			DigitalMaximum = 0;
			Unit = String.Empty;
		}

		/// <summary>
		/// Stores each argument as given, with no validation; a null name or unit is kept as null.
		/// </summary>
		public Range(int index, string name, double minimum, double maximum, int digitalMaximum, string unit)
		{
			Index = index;
			Name = name;
			Minimum = minimum;
			Maximum = maximum;
			DigitalMaximum = digitalMaximum;
			Unit = unit;
		}

		/// <summary>
		/// Only this constructor sets all nine fields from its arguments.
		/// </summary>
		public Range(int index, string name, double minimum, double maximum, int digitalMaximum, string unit, double factor, bool enabled, bool reference)
		{
			Index = index;
			Name = name;
			Minimum = minimum;
			Maximum = maximum;
			DigitalMaximum = digitalMaximum;
			Unit = unit;
			Factor = factor;
			Enabled = enabled;
			Reference = reference;
		}

		public int DigitalMaximum
		{
			get { return myDigitalMaximum; }
			set { myDigitalMaximum = value; }
		}

		public int Index
		{
			get { return myIndex; }
			set { myIndex = value; }
		}

		public double Maximum
		{
			get { return myMaximum; }
			set { myMaximum = value; }
		}

		public double Minimum
		{
			get { return myMinimum; }
			set { myMinimum = value; }
		}

		public string Name
		{
			get { return myName; }
			set { myName = value; }
		}

		public string Unit
		{
			get { return myUnit; }
			set { myUnit = value; }
		}

		/// <summary>
		/// These DefaultValue attributes repeat the field initializers above, so a change to either
		/// should be made to both.
		/// </summary>
		[DefaultValue(1)]
		public double Factor
		{
			get { return myFactor; }
			set { myFactor = value; }
		}
		
		[DefaultValue(true)]
		public bool Enabled
		{
			get { return myEnabled; }
			set { myEnabled = value; }
		}

		[DefaultValue(true)]
		public bool Reference
		{
			get { return myReference; }
			set { myReference = value; }
		}

		/// <summary>
		/// Returns Name, which is String.Empty after the parameterless constructor and null if Name
		/// was set to null.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
		
	}
	
}
