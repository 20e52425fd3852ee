/*
 * Builds a scriptable dialog card from stored markup and lets scripts read and change its controls
 * by name. The constructor or SetContent hands the stored content to ScreenReader, then walks the
 * resulting controls and attaches handlers found by reflection. Those handlers raise a remote
 * event on MainForm and run the script whose name matches. The GetValue, SetValue and SetEvent
 * overrides search the control tree by name and use reflection to read properties, write
 * properties or call item methods, with "Base" standing for the screen itself. GetReportData turns
 * every readable and writable property of the screen and its children into report rows.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using LORREVEX.Framework.Controls;
using LORREVEX.Framework.Designer;
using LORREVEX.Framework.Logger;
using LORREVEX.Framework.Options;
using LORREVEX.Framework.ReportData;
using LORREVEX.Ipc;
using EventArgs=System.EventArgs;

namespace LORREVEX.Framework.Forms
{
	/// <summary>
	/// This class will hold data for the user defined dialog boxes
	/// </summary>
	public class UserScreen : Card
	{
		/// <summary>
		/// Designer container. Dispose releases it only when it was created.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Used by every control handler and by the key handler to run the script that belongs to
		/// an event.
		/// </summary>
		private readonly ScriptEngine scriptEngine;
		private MainForm mainForm;
		private UserScreenOptions userScreenOptions;
		/// <summary>
		/// Key from the most recent KeyDown on the screen. Reading the "LastKeyDown" attribute
		/// returns it and resets it to None, so a script sees each key press only once.
		/// </summary>
		private Keys lastKeyDown = Keys.None;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// UserScreen
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(758, 439);
			this.DoubleBuffered = true;
			this.Name = "UserScreen";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserScreenKeyDown);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// MainForm receives the remote event name before the matching script runs. The setter is
		/// private, so only the constructor assigns it.
		/// </summary>
		protected MainForm MainForm
		{
			get { return mainForm; }
			private set { mainForm = value; }
		}

		public UserScreenOptions UserScreenOptions
		{
			get { return userScreenOptions; }
			private set { userScreenOptions = value; }
		}

		/// <summary>
		/// Delegates to the virtual GetDefaultContent, so derived screens can supply starter markup
		/// while this class supplies an empty string.
		/// </summary>
		public string DefaultNewContent
		{
			get { return GetDefaultContent(); }
		}

		protected virtual string GetDefaultContent()
		{
			return string.Empty;
		}

		#region public UserScreen() - constructor
		/// <summary>
		/// This will initialize a new instance of the UserScreen class.
		/// </summary>
		public UserScreen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Returns the stored markup, not markup rebuilt from the live controls.
		/// </summary>
		public string GetContent()
		{
			return UserScreenOptions.Content;
		}

		public UserScreen(Logger.Logger logger, Trace trace, string title, UserScreenOptions userScreenParameter, int instance, MainForm mainForm, ScriptEngine scriptEngine)
			:base(logger, trace, title, instance, userScreenParameter)
		{
			// Names the card from its title and one-based instance number, e.g. title "Screen"
			// with instance 0 gives "Screen 1". ReadContent later replaces CardName with Text when
			// there is content.
			userScreenParameter.CardName = title + " " + (instance + 1);
			userScreenParameter.DefaultName = title + " " + (instance + 1);
			this.MainForm = mainForm;
			this.scriptEngine = scriptEngine;
			UserScreenOptions = userScreenParameter;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// A failure while reading content is logged and not rethrown. The screen is still
			// built, but with whatever controls were created before the error.
			try
			{
				// Read the content of the dialog from the UserScreenOptions class
				ReadContent(UserScreenOptions.Content);
			}
			catch (Exception e)
			{
				Logger.Log(GetType().ToString(), LogLevel.Error, e);
				Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, e.StackTrace);
			}
		}

		/// <summary>
		/// After GetAttribute, name is matched against control names and the returned attribute is
		/// used as the property to read. With query set, it only counts matches and leaves value
		/// empty. With an empty attribute, it returns 0 without searching.
		/// </summary>
		public override int GetValue(string name, out string value, bool query, bool stored)
		{
			int count = 0;
			value = "";

			string attribute = GetAttribute(ref name);
			if (attribute != string.Empty)
			{
				if (name == "Base")
				{
					count++;
					if (query == false)
						GetValue(this, attribute, out value);
				}
				else
				{
					// Every control with this name anywhere in the tree adds to count, so a
					// duplicate name gives a count above one, and the last match read wins.
					GetValue(Controls, name, attribute, query, ref value, ref count);
				}
			}
			return count;
		}

		/// <summary>
		/// Writes one row per property for the screen itself under the name "Base", then recurses
		/// through its children under their own names.
		/// </summary>
		public override DataSet GetReportData()
		{
			UserScreenReportData userScreenReportData = new UserScreenReportData();

			// Look through all panels
			GetReportData(this, "Base", userScreenReportData);

			return userScreenReportData;
		}

		/// <summary>
		/// Get report data
		/// </summary>
		/// <param name="controlCollection">User screen control collection</param>
		/// <param name="userScreenReportData">User screen report data</param>
		public void GetReportData(Control.ControlCollection controlCollection, UserScreenReportData userScreenReportData)
		{
			foreach (Control control in controlCollection)
			{
				GetReportData(control, control.Name, userScreenReportData);
			}
		}

		/// <summary>
		/// Only non-indexed properties that can be both read and written are reported. A getter
		/// that throws skips that property, and null values add no row.
		/// </summary>
		private void GetReportData(Control control, string name, UserScreenReportData userScreenReportData)
		{
			PropertyInfo[] propertyInfos = control.GetType().GetProperties();
			foreach (PropertyInfo propertyInfo in propertyInfos)
			{
				// Look only for properties without index parameters, so no indexers
				if (propertyInfo.GetIndexParameters().Length == 0)
				{
					// Should be readable and writable
					if (propertyInfo.CanRead && propertyInfo.CanWrite)
					{
						try
						{
							object value = propertyInfo.GetValue(control, null);
							if (value != null)
							{
								userScreenReportData.Properties.AddPropertiesRow(UserScreenOptions.CardName, name, propertyInfo.Name, value.ToString(), propertyInfo.PropertyType.ToString());
							}
						}
						catch
						{
						}
					}
				}
			}

			// Check if it has childs with properties
			GetReportData(control.Controls, userScreenReportData);
		}

		/// <summary>
		/// Numeric twin of the string GetValue above. It has the same search and count rules, but
		/// it starts value at a fixed number that is kept when no read happens.
		/// </summary>
		public override int GetValue(string name, out double value, bool query, bool stored)
		{
			int count = 0;
			value = -999999999;

			string attribute = GetAttribute(ref name);
			if (attribute != string.Empty)
			{
				if (name == "Base")
				{
					count++;
					if (query == false)
						GetValue(this, attribute, out value);
				}
				else
				{
					GetValue(Controls, name, attribute, query, ref value, ref count);
				}
			}
			return count;
		}

		/// <summary>
		/// Recurses into the children of every control, not just containers, so nested controls are
		/// found at any depth.
		/// </summary>
		private void GetValue(Control.ControlCollection controlCollection, string name, string attribute, bool query, ref string value, ref int count)
		{
			foreach (Control control in controlCollection)
			{
				if (control.Name == name)
				{
					count++;
					if (query == false)
						GetValue(control, attribute, out value);
				}
				GetValue(control.Controls, name, attribute, query, ref value, ref count);
			}
		}

		private void GetValue(Control.ControlCollection controlCollection, string name, string attribute, bool query, ref double value, ref int count)
		{
			foreach (Control control in controlCollection)
			{
				if (control.Name == name)
				{
					count++;
					if (query == false)
						GetValue(control, attribute, out value);
				}
				GetValue(control.Controls, name, attribute, query, ref value, ref count);
			}
		}

		/// <summary>
		/// Resolves one attribute on one control. "LastKeyDown" reads and clears the key field.
		/// Names starting with "ItemChecked" carry an index that goes to GetItemChecked. Anything
		/// else is read as a public property and converted with ToString.
		/// </summary>
		private void GetValue(Control control, string name, out string value)
		{
			if (name == "LastKeyDown")
			{
				value = lastKeyDown.ToString();
				lastKeyDown = Keys.None;
			}
			else
			{
				if (name.StartsWith("ItemChecked"))
				{
					string attr = GetAttribute(ref name);
					Type type = control.GetType();
					MethodInfo mi = type.GetMethod("GetItemChecked");
					if (mi == null)
						throw new Exception("Method not found: GetItemChecked");

					// The index comes from the attribute text left after GetAttribute on the
					// "ItemChecked" name, and Convert.ToInt32 throws if it is not a number.
					value = mi.Invoke(control, new object[] { Convert.ToInt32(attr) }).ToString();
				}
				else
				{
					Type type = control.GetType();
					PropertyInfo pi = type.GetProperty(name);
					if (pi == null)
						throw new Exception("Property not found " + name);

					value = pi.GetValue(control, null).ToString();
				}
			}
		}

		private void GetValue(Control control, string name, out double value)
		{
			if (name == "LastKeyDown")
			{
				value = (int) lastKeyDown;
				lastKeyDown = Keys.None;
			}
			else
			{
				if (name.StartsWith("ItemChecked"))
				{
					string attr = GetAttribute(ref name);
					Type type = control.GetType();
					MethodInfo mi = type.GetMethod("GetItemChecked");
					if (mi == null)
						throw new Exception("Method not found: GetItemChecked");

					value = (bool) mi.Invoke(control, new object[] { Convert.ToInt32(attr) }) ? 1 : 0;
				}
				else
				{
					Type type = control.GetType();
					PropertyInfo pi = type.GetProperty(name);
					if (pi == null)
						throw new Exception("Property not found " + name);

					value = Convert.ToDouble(pi.GetValue(control, null));
				}
			}
		}
	
		/// <summary>
		/// Unlike GetValue, this runs the search even when the attribute is empty. The returned
		/// count tells the caller how many controls matched, and with query set no control is
		/// changed.
		/// </summary>
		public override int SetValue(string name, string value, bool query, bool store)
		{
			int count = 0;

			string attribute = GetAttribute(ref name);
			if (name == "Base")
			{
				count++;
				if (query == false)
					SetValue(this, attribute, value);
			}
			else
			{
				SetValue(Controls, name, attribute, value, query, ref count);
			}
			return count;
		}

		private static void SetValue(Control.ControlCollection controlCollection, string name, string attribute, string value, bool query, ref int count)
		{
			foreach (Control control in controlCollection)
			{
				if (control.Name == name)
				{
					count++;
					if (query == false)
						SetValue(control, attribute, value);
				}
				SetValue(control.Controls, name, attribute, value, query, ref count);
			}
		}

		/// <summary>
		/// Writes one attribute. "ItemChecked" treats any non-zero number as checked. "ClearItems",
		/// "AddItem" and "SetCell" call collection or control methods. Any other name is a property
		/// write with type conversion.
		/// </summary>
		private static void SetValue(Control control, string name, string value)
		{
			if (name.StartsWith("ItemChecked"))
			{
				string attr = GetAttribute(ref name);
				Type type = control.GetType();
				MethodInfo mi = type.GetMethod("SetItemChecked");
				if (mi == null)
					throw new Exception("Method not found: SetItemChecked");

				mi.Invoke(control, new object[] { Convert.ToInt32(attr), Convert.ToDouble(value) != 0 });
			}
			else
			{
				// For the command cases, attr holds the text after the command name, e.g. the cell
				// indices for "SetCell".
				string attr = GetAttribute(ref name);
				switch (name)
				{
					case "ClearItems":
						Type type = control.GetType();
						// Items is picked from the full property list by name for the same reason
						// given in the AddItem case below.
						PropertyInfo pi = Array.Find(type.GetProperties(), p => p.Name == "Items");
						if (pi == null)
							throw new Exception("Property not found: Items");

						MethodInfo mi = pi.PropertyType.GetMethod("Clear");
						if (mi == null)
							throw new Exception("Method not found: Clear");

						mi.Invoke(pi.GetValue(control, null), null);
						break;

					case "AddItem":
						type = control.GetType();
						pi = Array.Find(type.GetProperties(), p => p.Name == "Items");
						if (pi == null)
							throw new Exception("Property not found: Items");

						// Items is found by name in the list, as GetProperty fails where a control
						// hides it (CheckedListBox), and Add(object) is the one of several Adds.
						mi = pi.PropertyType.GetMethod("Add", new[] { typeof(object) });
						if (mi == null)
							throw new Exception("Method not found: Add");

						mi.Invoke(pi.GetValue(control, null), new object[] { value });
						break;

					case "SetCell":
						type = control.GetType();
						mi = type.GetMethod("SetCell");
						if (mi == null)
							throw new Exception("Method not found: SetCell");

						// A second split of attr yields the second index, and Convert.ToInt32 on
						// either part throws if it is not numeric.
						string attr2 = GetAttribute(ref attr);
						mi.Invoke(control, new object[] { Convert.ToInt32(attr), Convert.ToInt32(attr2), value });
						break;

					default:
						// Normal property, try to convert to the right datatype
						type = control.GetType();
						pi = type.GetProperty(name);
						if (pi == null)
							throw new Exception("Property not found: " + name);

						// Booleans accept script-style "0", "1" and "-1" before the type converter
						// is tried, so "-1" sets true.
						if (pi.PropertyType == typeof(bool))
						{
							switch (value)
							{
								case "0":
									pi.SetValue(control, false, null);
									return;
								case "1":
								case "-1":
									pi.SetValue(control, true, null);
									return;
							}
						}
						// The converter is tried first. Its exception is kept so it can be
						// rethrown if none of the fallbacks below apply to the property type.
						TypeConverter converter = TypeDescriptor.GetConverter(pi.PropertyType);
						Exception exception;
						if (converter != null)
						{
							try
							{
								object propertyValue = converter.ConvertFromString(value);
								pi.SetValue(control, propertyValue, null);
								return;
							}
							catch (Exception e)
							{
								exception = e;
							}
						}
						else
						{
							exception = new Exception("Property type not supported");
						}
						if (pi.PropertyType == typeof(bool))
						{
							pi.SetValue(control, Convert.ToDouble(value) != 0, null);
						}
						else if (pi.PropertyType == typeof(Image))
						{
							// The Bitmap constructor treats the text as an image file path and
							// loads it.
							pi.SetValue(control, new Bitmap(value), null);
						}
						else if (pi.PropertyType == typeof(Color))
						{
							// An integer is split with red in the lowest byte, e.g. 255 gives red
							// and 65280 gives green. Any other text is taken as a color name.
							int color;
							if (Int32.TryParse(value, out color))
							{
								pi.SetValue(control,
							            Color.FromArgb(
							            	color & 0x000000ff, 
											(color >> 8) & 0x000000ff, 
											(color >> 16) & 0x000000ff), null);
							}
							else
							{
								pi.SetValue(control, Color.FromName(value), null);
							}
						}
						else
						{
							throw exception;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Counts matches the same way SetValue does. Only the "ClearItems" action does anything,
		/// and other action names still count but change nothing.
		/// </summary>
		public override int SetEvent(string name, bool query, bool store)
		{
			int count = 0;

			string attribute = GetAttribute(ref name);
			if (name == "Base")
			{
				count++;
				if (query == false)
					SetEvent(this, attribute);
			}
			else
			{
				SetEvent(Controls, name, attribute, query, ref count);
			}
			return count;
		}

		private static void SetEvent(Control.ControlCollection controlCollection, string name, string attribute, bool query, ref int count)
		{
			foreach (Control control in controlCollection)
			{
				if (control.Name == name)
				{
					count++;
					if (query == false)
						SetEvent(control, attribute);
				}
				SetEvent(control.Controls, name, attribute, query, ref count);
			}
		}

		private static void SetEvent(Control control, string name)
		{
			switch(name)
			{
				case "ClearItems":
					Type type = control.GetType();
					PropertyInfo pi = Array.Find(type.GetProperties(), p => p.Name == "Items");
					if (pi == null)
						throw new Exception("Property not found: Items");

					MethodInfo mi = pi.PropertyType.GetMethod("Clear");
					if (mi == null)
						throw new Exception("Method not found: Clear");

					mi.Invoke(pi.GetValue(control, null), null);
					break;
			}
		}

		/// <summary>
		/// Every control handler follows one pattern. It builds "CardName.ControlName.Event",
		/// raises it on MainForm, then runs the script named by replacing dots and spaces with
		/// underscores, e.g. "Screen 1.button1.Click" runs "Screen_1_button1_Click".
		/// </summary>
		private void ControlItemCheck(object sender, ItemCheckEventArgs e)
		{
			// The cast assumes the sender is a Control. A non-control sender gives a null and a
			// NullReferenceException on Name.
			string remoteEventName = (userScreenOptions.CardName + "." + (sender as Control).Name + ".ItemCheck");
			MainForm.SetRemoteEvent(remoteEventName);
			scriptEngine.RunScriptByName(remoteEventName.Replace(".", "_").Replace(" ", "_"), false, false, false);
		}

		private void ControlSelectedIndexChanged(object sender, EventArgs e)
		{
			string remoteEventName = (userScreenOptions.CardName + "." + (sender as Control).Name + ".SelectedIndexChanged");
			MainForm.SetRemoteEvent(remoteEventName);
			scriptEngine.RunScriptByName(remoteEventName.Replace(".", "_").Replace(" ", "_"), false, false, false);
		}

		private void ControlClick(object sender, EventArgs e)
		{
			string remoteEventName = (userScreenOptions.CardName + "." + (sender as Control).Name + ".Click");
			MainForm.SetRemoteEvent(remoteEventName);
			scriptEngine.RunScriptByName(remoteEventName.Replace(".", "_").Replace(" ", "_"), false, false, false);
		}

		/// <summary>
		/// Timers go through the same path, so a timer that can be listed among the controls also
		/// needs a Name.
		/// </summary>
		private void ControlTick(object sender, EventArgs e)
		{
			string remoteEventName = (userScreenOptions.CardName + "." + (sender as Control).Name + ".Tick");
			LORREVEXTimer lorrevexTimer = sender as LORREVEXTimer;
			// A LORREVEXTimer raises the remote event only when CreateRemoteEvent is set, but its
			// script runs on every tick regardless. Any other sender always raises it.
			if (lorrevexTimer != null)
			{
				if (lorrevexTimer.CreateRemoteEvent)
				{
					MainForm.SetRemoteEvent(remoteEventName);
				}
			}
			else
			{
				MainForm.SetRemoteEvent(remoteEventName);
			}
			scriptEngine.RunScriptByName(remoteEventName.Replace(".", "_").Replace(" ", "_"), false, false, false);
		}

		private void ControlCheckedChanged(object sender, EventArgs e)
		{
			string remoteEventName = (userScreenOptions.CardName + "." + (sender as Control).Name + ".CheckedChanged");
			MainForm.SetRemoteEvent(remoteEventName);
			scriptEngine.RunScriptByName(remoteEventName.Replace(".", "_").Replace(" ", "_"), false, false, false);
		}

		private void ControlTextChanged(object sender, EventArgs e)
		{
			string remoteEventName = (userScreenOptions.CardName + "." + (sender as Control).Name + ".TextChanged");
			MainForm.SetRemoteEvent(remoteEventName);
			scriptEngine.RunScriptByName(remoteEventName.Replace(".", "_").Replace(" ", "_"), false, false, false);
		}

		private void ControlDoubleClick(object sender, EventArgs e)
		{
			string remoteEventName = (userScreenOptions.CardName + "." + (sender as Control).Name + ".DoubleClick");
			MainForm.SetRemoteEvent(remoteEventName);
			scriptEngine.RunScriptByName(remoteEventName.Replace(".", "_").Replace(" ", "_"), false, false, false);
		}

		private void ControlSizeChanged(object sender, EventArgs e)
		{
			string remoteEventName = (userScreenOptions.CardName + "." + (sender as Control).Name + ".SizeChanged");
			MainForm.SetRemoteEvent(remoteEventName);
			scriptEngine.RunScriptByName(remoteEventName.Replace(".", "_").Replace(" ", "_"), false, false, false);
		}

		private void ControlStateChanged(object sender, EventArgs e)
		{
			string remoteEventName = (userScreenOptions.CardName + "." + (sender as Control).Name + ".StateChanged");
			MainForm.SetRemoteEvent(remoteEventName);
			scriptEngine.RunScriptByName(remoteEventName.Replace(".", "_").Replace(" ", "_"), false, false, false);
		}

		private void ControlValueChanged(object sender, EventArgs e)
		{
			string remoteEventName = (userScreenOptions.CardName + "." + (sender as Control).Name + ".ValueChanged");
			MainForm.SetRemoteEvent(remoteEventName);
			scriptEngine.RunScriptByName(remoteEventName.Replace(".", "_").Replace(" ", "_"), false, false, false);
		}

		private void ControlDateChanged(object sender, DateRangeEventArgs e)
		{
			string remoteEventName = (userScreenOptions.CardName + "." + (sender as Control).Name + ".DateChanged");
			MainForm.SetRemoteEvent(remoteEventName);
			scriptEngine.RunScriptByName(remoteEventName.Replace(".", "_").Replace(" ", "_"), false, false, false);
		}

		private void ControlDateSelected(object sender, DateRangeEventArgs e)
		{
			string remoteEventName = (userScreenOptions.CardName + "." + (sender as Control).Name + ".DateSelected");
			MainForm.SetRemoteEvent(remoteEventName);
			scriptEngine.RunScriptByName(remoteEventName.Replace(".", "_").Replace(" ", "_"), false, false, false);
		}

		/// <summary>
		/// The order matters. The new markup is stored first, the old controls are disposed, and
		/// then the content is read, so handlers are attached only to the new controls.
		/// </summary>
		public virtual void SetContent(string value)
		{
			UserScreenOptions.Content = value;
			RemoveControls();
			ReadContent(value);
		}

		/// <summary>
		/// Rebuilds the screen from the stored markup, discarding any changes scripts made to the
		/// live controls.
		/// </summary>
		public void ResetContent()
		{
			SetContent(UserScreenOptions.Content);
		}

		/// <summary>
		/// An empty string leaves the screen without controls and keeps the existing CardName and
		/// tab text.
		/// </summary>
		private void ReadContent(string value)
		{
			if (value != String.Empty)
			{
				// Read the dialog from the content
				ArrayList arrayList = new ArrayList();
				XmlDocument doc;
				ScreenReader.ReadContent(value, arrayList, out doc, this);

				// Tab, card name and menu item all take Text as it stands after ScreenReader has
				// run, so script event names follow the screen's Text rather than the
				// constructor's title.
				TabText = Text;
				UserScreenOptions.CardName = Text;
				if (MainMenuItem != null)
				{
					MainMenuItem.Text = Text;
				}

				// Initialize the user events
				SetEventHandler(Controls);
			}
		}

		/// <summary>
		/// Attaches handlers to every event whose name is in the switch, matched by name alone. If
		/// a handler signature does not fit the event type, CreateDelegate throws and that event
		/// stays unhooked.
		/// </summary>
		private void SetEventHandler(Control.ControlCollection controlCollection)
		{
			foreach (Control control in controlCollection)
			{
				EventInfo[] infos = control.GetType().GetEvents();
				foreach (EventInfo info in infos)
				{
					try
					{
						Delegate handler;
						switch (info.Name)
						{
							case "CheckedChanged":
								handler = Delegate.CreateDelegate(info.EventHandlerType, this, "ControlCheckedChanged");
								info.AddEventHandler(control, handler);
								break;
							case "Click":
								handler = Delegate.CreateDelegate(info.EventHandlerType, this, "ControlClick");
								info.AddEventHandler(control, handler);
								break;
							case "DoubleClick":
								handler = Delegate.CreateDelegate(info.EventHandlerType, this, "ControlDoubleClick");
								info.AddEventHandler(control, handler);
								break;
							case "SizeChanged":
								handler = Delegate.CreateDelegate(info.EventHandlerType, this, "ControlSizeChanged");
								info.AddEventHandler(control, handler);
								break;
							case "ItemCheck":
								handler = Delegate.CreateDelegate(info.EventHandlerType, this, "ControlItemCheck");
								info.AddEventHandler(control, handler);
								break;
							case "SelectedIndexChanged":
								handler = Delegate.CreateDelegate(info.EventHandlerType, this, "ControlSelectedIndexChanged");
								info.AddEventHandler(control, handler);
								break;
							case "TextChanged":
								handler = Delegate.CreateDelegate(info.EventHandlerType, this, "ControlTextChanged");
								info.AddEventHandler(control, handler);
								break;
							case "StateChanged":
								handler = Delegate.CreateDelegate(info.EventHandlerType, this, "ControlStateChanged");
								info.AddEventHandler(control, handler);
								break;
							case "ValueChanged":
								handler = Delegate.CreateDelegate(info.EventHandlerType, this, "ControlValueChanged");
								info.AddEventHandler(control, handler);
								break;
							case "DateChanged":
								handler = Delegate.CreateDelegate(info.EventHandlerType, this, "ControlDateChanged");
								info.AddEventHandler(control, handler);
								break;
							case "DateSelected":
								handler = Delegate.CreateDelegate(info.EventHandlerType, this, "ControlDateSelected");
								info.AddEventHandler(control, handler);
								break;
							case "Tick":
								handler = Delegate.CreateDelegate(info.EventHandlerType, this, "ControlTick");
								info.AddEventHandler(control, handler);
								break;
						}
					}
					catch (Exception e)
					{
						e.ToString();
					}
				}

				// Only these exact container types are descended into, because the test compares
				// GetType() for equality. Controls inside a derived container type, or inside
				// other containers, get no handlers.
				if (control.GetType() == typeof(Panel) ||
					control.GetType() == typeof(LORREVEXPanel) ||
					control.GetType() == typeof(GroupBox) ||
					control.GetType() == typeof(SplitContainer) ||
					control.GetType() == typeof(SplitterPanel) ||
					control.GetType() == typeof(TableLayoutPanel))
				{
					// Look through all panels
					SetEventHandler(control.Controls);
				}
			}
		}

		/// <summary>
		/// Count is read once because each removal shifts the rest down, so removing index 0 count
		/// times empties the collection. Each removed control is disposed.
		/// </summary>
		private void RemoveControls()
		{
			int count = Controls.Count;
			for (int i = 0; i < count; i++)
			{
				Control control = Controls[0];
				Controls.RemoveAt(0);
				control.Dispose();
			}
		}

		/// <summary>
		/// The key is stored before the script runs, so the "Base.KeyDown" script can read it
		/// through the "LastKeyDown" attribute. Errors from the script or MainForm are logged
		/// instead of being raised into the key event.
		/// </summary>
		private void UserScreenKeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				lastKeyDown = e.KeyCode;

				string remoteEventName = (userScreenOptions.CardName + ".Base.KeyDown");
				MainForm.SetRemoteEvent(remoteEventName);
				scriptEngine.RunScriptByName(remoteEventName.Replace(".", "_").Replace(" ", "_"), false, false, false);
			}
			catch (Exception exc)
			{
				Logger.Log(GetType().ToString(), LogLevel.Error, exc);
				Logger.Log(GetType().ToString(), LogLevel.Debug, exc.StackTrace);
			}
		}
		#endregion
	}
}
