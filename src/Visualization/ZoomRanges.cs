/*
 * Holds a named, unit-labelled value range that defaults to -1 to 1, plus amplitude bounds,
 * amplitude scale bounds and a log-amplitude flag, all as plain get/set properties with no checks.
 */
namespace LORREVEX.Framework.Visualization
{
	/// <summary>
	/// Runtime serializers store the private fields under their own names, so renaming a field
	/// changes the serialized form.
	/// </summary>
	[System.Serializable]
	public class ZoomRanges
	{
		private double amplitudeMaximum;
		private double amplitudeMinimum;
		private double amplitudeScaleMaximum;
		private double amplitudesScaleMinimum;
		private bool logAmplitude;
		/// <summary>
		/// Only the value range has nonzero defaults; every amplitude field starts at 0.
		/// </summary>
		private double maximum = 1;
		private double minimum = -1;
		private string name = string.Empty;
		private string unit = string.Empty;
		public string Name
		{
			get{
				return this.name;
			}
			set{
				this.name = value;
			}
		}
		/// <summary>
		/// Setters store values unchecked, so nothing keeps Minimum below Maximum.
		/// </summary>
		public double Minimum
		{
			get{
				return this.minimum;
			}
			set{
				this.minimum = value;
			}
		}
		public double Maximum
		{
			get{
				return this.maximum;
			}
			set{
				this.maximum = value;
			}
		}
		public string Unit
		{
			get{
				return this.unit;
			}
			set{
				this.unit = value;
			}
		}
		public bool LogAmplitude
		{
			get{
				return this.logAmplitude;
			}
			set{
				this.logAmplitude = value;
			}
		}
		/// <summary>
		/// These scale bounds are stored apart from AmplitudeMinimum and AmplitudeMaximum, and
		/// nothing here links the two pairs.
		/// </summary>
		public double AmplitudeScaleMinimum
		{
			get{
				return this.amplitudesScaleMinimum;
			}
			set{
				this.amplitudesScaleMinimum = value;
			}
		}
		public double AmplitudeScaleMaximum
		{
			get{
				return this.amplitudeScaleMaximum;
			}
			set{
				this.amplitudeScaleMaximum = value;
			}
		}
		public double AmplitudeMinimum
		{
			get{
				return this.amplitudeMinimum;
			}
			set{
				this.amplitudeMinimum = value;
			}
		}
		public double AmplitudeMaximum
		{
			get{
				return this.amplitudeMaximum;
			}
			set{
				this.amplitudeMaximum = value;
			}
		}
	}
}
