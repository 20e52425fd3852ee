using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LORREVEX.Framework.Interface;
using LORREVEX.Framework.Options;
using WeifenLuo.WinFormsUI.Docking;

namespace LORREVEX.Framework.Forms
{
	/// <summary>
	/// What the remote interface and the scripts call: marshalling to the window's thread,
	/// values by card name, the remote-event queue, windows by title and the program's state.
	/// </summary>
	public partial class MainForm
	{
		private const double NoValue = -999999999.0;
		private readonly Queue<string> remoteEvents = new Queue<string>();
		private readonly List<KeyValuePair<string, object>> userData = new List<KeyValuePair<string, object>>();
		private string lastError = string.Empty;
		private IntPtr embeddingParent = IntPtr.Zero;

		#region Marshalling
		/// <summary>
		/// How calls from other threads reach the window: High and Medium wait for the window's
		/// thread to run them, Low posts them and goes on, None runs them on the caller's thread.
		/// </summary>
		public InvokeLevel SafeInvoke { get; set; }

		public void SafeVoidInvoke(VoidDelegate voidDelegate)
		{
			SafeVoidInvoke(voidDelegate, SafeInvoke);
		}

		/// <summary>
		/// With wait set the call always waits for the window's thread, whatever SafeInvoke says.
		/// </summary>
		public void SafeVoidInvoke(VoidDelegate voidDelegate, bool wait)
		{
			SafeVoidInvoke(voidDelegate, wait ? InvokeLevel.High : SafeInvoke);
		}

		public void SafeVoidInvoke(VoidDelegate voidDelegate, InvokeLevel invokeLevel)
		{
			if (IsClosed)
				return;
			if (!InvokeRequired || invokeLevel == InvokeLevel.None)
				Run(voidDelegate);
			else if (invokeLevel == InvokeLevel.Low)
				BeginInvoke((VoidDelegate)delegate { Run(voidDelegate); });
			else
				Invoke((VoidDelegate)delegate { Run(voidDelegate); });
		}

		public string SafeStringInvoke(StringDelegate stringDelegate)
		{
			return SafeInvokeResult(() => stringDelegate(), string.Empty);
		}

		public string[] SafeStringArrayInvoke(StringArrayDelegate stringArrayDelegate)
		{
			return SafeInvokeResult(() => stringArrayDelegate(), new string[0]);
		}

		public double SafeDoubleInvoke(DoubleDelegate doubleDelegate)
		{
			return SafeInvokeResult(() => doubleDelegate(), NoValue);
		}

		public double[] SafeDoubleArrayInvoke(DoubleArrayDelegate doubleArrayDelegate)
		{
			return SafeInvokeResult(() => doubleArrayDelegate(), new double[0]);
		}

		public bool SafeBoolInvoke(BoolDelegate boolDelegate)
		{
			return SafeInvokeResult(() => boolDelegate(), false);
		}

		/// <summary>
		/// Runs a call that gives a value on the window's thread; once the window is closed, or
		/// when the call fails, the default comes back.
		/// </summary>
		private T SafeInvokeResult<T>(Func<T> call, T defaultValue)
		{
			T result = defaultValue;
			SafeVoidInvoke(delegate { result = call(); }, SafeInvoke == InvokeLevel.None ? InvokeLevel.None : InvokeLevel.High);
			return result;
		}

		/// <summary>
		/// A failing call is logged and kept as the last error instead of reaching the caller.
		/// </summary>
		private void Run(VoidDelegate voidDelegate)
		{
			try
			{
				voidDelegate();
			}
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				lastError = inner.Message;
				Logger.Log(GetType().ToString(), LogLevel.Error, inner);
			}
		}
		#endregion

		#region Values
		/// <summary>
		/// Finds the card that answers to "card.rest" (asking each with query first) and calls it
		/// with the rest of the name; when none does, the last error tells so.
		/// </summary>
		private bool Dispatch(string name, Func<Card, string, bool, int> call)
		{
			foreach (Card card in Cards.ToArray())
			{
				string cardName = card.CardParameter.CardName;
				if (cardName != string.Empty && name.StartsWith(cardName + "."))
				{
					string rest = name.Substring(cardName.Length + 1);
					if (call(card, rest, true) > 0)
					{
						call(card, rest, false);
						return true;
					}
				}
			}
			lastError = "Unknown name: " + name;
			Logger.Log(GetType().ToString(), LogLevel.Warning, lastError);
			return false;
		}

		public double GetValue(string name)
		{
			double result = NoValue;
			Dispatch(name, (card, rest, query) => { double value; int done = card.GetValue(rest, out value, query, false); result = value; return done; });
			return result;
		}

		public string GetString(string name)
		{
			string result = string.Empty;
			Dispatch(name, (card, rest, query) => { string value; int done = card.GetValue(rest, out value, query, false); result = value; return done; });
			return result;
		}

		public void SetValue(string name, string value)
		{
			Dispatch(name, (card, rest, query) => card.SetValue(rest, value, query, false));
		}

		public void SetEvent(string name)
		{
			Dispatch(name, (card, rest, query) => card.SetEvent(rest, query, false));
		}

		public void SetStream(string name, double[] value)
		{
			Dispatch(name, (card, rest, query) => card.SetStream(rest, value, query, false));
		}

		public void SetStream(string name, string[] value)
		{
			Dispatch(name, (card, rest, query) => card.SetStream(rest, value, query, false));
		}

		public double[] GetStream(string name)
		{
			double[] result = new double[0];
			Dispatch(name, (card, rest, query) => { double[] value; int done = card.GetStream(rest, out value, query, false); result = value; return done; });
			return result;
		}

		public string[] GetStringStream(string name)
		{
			string[] result = new string[0];
			Dispatch(name, (card, rest, query) => { string[] value; int done = card.GetStream(rest, out value, query, false); result = value; return done; });
			return result;
		}
		#endregion

		#region User data
		/// <summary>
		/// Data a script hands to the report; registering a name again replaces it.
		/// </summary>
		public void RegisterUserData(string name, DataSet dataSet)
		{
			userData.RemoveAll(d => d.Key == name);
			userData.Add(new KeyValuePair<string, object>(name, dataSet));
		}

		public void RegisterUserData(string name, IEnumerable enumerable)
		{
			userData.RemoveAll(d => d.Key == name);
			userData.Add(new KeyValuePair<string, object>(name, enumerable));
		}

		/// <summary>
		/// The registered user data as one data set: the tables of a data set as they are, a list
		/// as a table of its name with one column per public property of its items (or one Value
		/// column for plain values).
		/// </summary>
		public DataSet GetReportData()
		{
			DataSet result = new DataSet("UserData");
			foreach (KeyValuePair<string, object> data in userData)
			{
				DataSet dataSet = data.Value as DataSet;
				if (dataSet != null)
				{
					foreach (DataTable table in dataSet.Tables)
						result.Tables.Add(table.Copy());
					continue;
				}
				DataTable listTable = result.Tables.Add(data.Key);
				foreach (object item in (IEnumerable)data.Value)
				{
					Type type = item.GetType();
					PropertyInfo[] properties = type.IsPrimitive || item is string ? new PropertyInfo[0] : type.GetProperties();
					if (listTable.Columns.Count == 0)
					{
						if (properties.Length == 0)
							listTable.Columns.Add("Value");
						foreach (PropertyInfo property in properties)
							listTable.Columns.Add(property.Name);
					}
					listTable.Rows.Add(properties.Length == 0 ? new[] { item } : properties.Select(p => p.GetValue(item, null)).ToArray());
				}
			}
			return result;
		}

		/// <summary>
		/// True while the main window is on the screen.
		/// </summary>
		public bool VisualizationActive()
		{
			return Visible && WindowState != FormWindowState.Minimized;
		}
		#endregion

		#region Remote events
		public void SetRemoteEvent(string value)
		{
			remoteEvents.Enqueue(value);
		}

		/// <summary>
		/// The oldest queued event, or "" when there is none.
		/// </summary>
		public string GetNextEvent()
		{
			return remoteEvents.Count > 0 ? remoteEvents.Dequeue() : string.Empty;
		}

		public bool HasEvents()
		{
			return remoteEvents.Count > 0;
		}

		public void ClearEvents()
		{
			remoteEvents.Clear();
		}
		#endregion

		#region Windows by title
		/// <summary>
		/// Shows the window with this title; mode is a DockState (0 keeps where it was).
		/// </summary>
		public void ShowWindow(string title, int mode, bool activate)
		{
			DockForm dockForm = FindDockForm(title);
			if (mode == (int)DockState.Unknown)
				dockForm.Show(dockPanel);
			else
				dockForm.Show(dockPanel, (DockState)mode);
			if (activate)
				dockForm.Activate();
		}

		public void HideWindow(string title)
		{
			FindDockForm(title).Hide();
		}

		public void UpdateWindow(string title)
		{
			FindDockForm(title).Refresh();
		}

		public void SetWindowTitle(string title, string value)
		{
			DockForm dockForm = FindDockForm(title);
			dockForm.Text = value;
			dockForm.TabText = value;
		}

		public void HideAllFlotingWindows()
		{
			foreach (DockForm dockForm in dockForms)
			{
				if (dockForm.IsFloat)
					dockForm.Hide();
			}
		}

		public void ShowMainMenu()
		{
			mainMenuStrip.Visible = true;
			OptionsData.MainFormLayout.ShowMainMenu = true;
		}

		public void HideMainMenu()
		{
			mainMenuStrip.Visible = false;
			OptionsData.MainFormLayout.ShowMainMenu = false;
		}

		[DllImport("user32.dll")]
		private static extern IntPtr SetParent(IntPtr child, IntPtr newParent);

		[DllImport("user32.dll")]
		private static extern bool MoveWindow(IntPtr window, int x, int y, int width, int height, bool repaint);

		/// <summary>
		/// Puts the main window into a window of another program (parent), at the given place;
		/// a zero parent takes it out again. Win32 only.
		/// </summary>
		public void ShowToolmonitorEmbedded(IntPtr parent, int left, int top, int width, int height, bool show)
		{
			if (parent == IntPtr.Zero)
			{
				if (embeddingParent != IntPtr.Zero)
				{
					SetParent(Handle, IntPtr.Zero);
					FormBorderStyle = FormBorderStyle.Sizable;
					embeddingParent = IntPtr.Zero;
				}
				return;
			}
			embeddingParent = parent;
			FormBorderStyle = FormBorderStyle.None;
			SetParent(Handle, parent);
			MoveWindow(Handle, left, top, width, height, true);
			if (show)
				Show();
		}

		public void ResizeEmbeddedForms(int width, int height)
		{
			if (embeddingParent != IntPtr.Zero)
				MoveWindow(Handle, 0, 0, width, height, true);
		}
		#endregion

		#region State
		/// <summary>
		/// When false, SetTestMode through the interface does nothing.
		/// </summary>
		public bool SetTestModeEnabled { get; private set; }

		public void SetUserLevel(UserLevel value)
		{
			foreach (DockForm dockForm in dockForms)
				dockForm.UserLevel = value;
		}

		public void SetTestMode(TestMode value)
		{
			foreach (DockForm dockForm in dockForms)
				dockForm.TestMode = value;
		}

		public void SetPriorityViaInterface(ProcessPriorityClass value)
		{
			Process.GetCurrentProcess().PriorityClass = value;
		}
		#endregion

		#region Errors and version
		public string GetLastError()
		{
			return lastError;
		}

		public void ClearLastError()
		{
			lastError = string.Empty;
		}

		public string GetVersionString()
		{
			return Program.MainFormType.Assembly.GetName().Version.ToString();
		}

		/// <summary>
		/// The version as a number: major * 10000 + minor * 100 + build.
		/// </summary>
		public int GetVersion()
		{
			Version version = Program.MainFormType.Assembly.GetName().Version;
			return version.Major * 10000 + version.Minor * 100 + version.Build;
		}
		#endregion
	}
}
