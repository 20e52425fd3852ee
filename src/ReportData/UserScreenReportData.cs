using System.Data;

namespace LORREVEX.Framework.ReportData
{
	/// <summary>
	/// Report data of a user screen: one row per property of each of its controls.
	/// </summary>
	public class UserScreenReportData : DataSet
	{
		private readonly PropertiesDataTable properties = new PropertiesDataTable();

		public UserScreenReportData()
		{
			DataSetName = "UserScreenReportData";
			Tables.Add(properties);
		}

		public PropertiesDataTable Properties
		{
			get { return properties; }
		}

		/// <summary>
		/// Table of the properties: card, control, property, value and type name, all text.
		/// </summary>
		public class PropertiesDataTable : DataTable
		{
			public PropertiesDataTable()
				: base("Properties")
			{
				Columns.Add("Card");
				Columns.Add("Control");
				Columns.Add("Property");
				Columns.Add("Value");
				Columns.Add("Type");
			}

			public DataRow AddPropertiesRow(string card, string control, string property, string value, string type)
			{
				return Rows.Add(card, control, property, value, type);
			}
		}
	}
}
