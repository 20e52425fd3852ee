using System;
using System.Data;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using LORREVEX.Framework.Options;
using LORREVEX.Framework.Forms;

namespace LORREVEX.Framework.Interface
{
	/// <summary>
	/// COM visible access to the main form.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class Interface
	{
		#region Properties

		/// <summary>
		/// Stays null after the parameterless constructor. Every member dereferences it, so
		/// SetMainForm or Initialize must run before any other call.
		/// </summary>
		private MainForm mainForm;
		private ScriptInterface scriptInterface;
		#endregion

		#region Constructor
		
		/// <summary>
		/// Creates a new instance of the Interface class.
		/// </summary>
		public Interface()
		{
			//Nothing to do here!
		}
		
		/// <summary>
		/// Creates a new instance of the Interface class.
		/// </summary>
		/// <param name="mainForm">Instance of MainForm. This interface is going to use.</param>
		public Interface(MainForm mainForm)
		{
			// Initialize also creates the ScriptInterface, which SetMainForm does not do.
			Initialize(mainForm);
		}

		#endregion

		/// <summary>
		/// Gets the mainForm wrapped by this class.
		/// </summary>
		protected MainForm MainForm
		{
			get { return this.mainForm; }
			private set { this.mainForm = value; }
		}

		/// <summary>
		/// Gets the script interface.
		/// </summary>
		/// <value>The script.</value>
		public ScriptInterface Script
		{
			get { return this.scriptInterface; }
			private set { this.scriptInterface = value; }
		}

		#region Public methods

		/// <summary>
		/// Sets the main form used by this interface.
		/// </summary>
		/// <param name="mainForm"></param>
		public void SetMainForm(MainForm mainForm)
		{
			// Script is left unchanged here, so after the parameterless constructor it remains
			// null.
			MainForm = mainForm;
		}

		/// <summary>
		/// Gets the value of the specified parameter.
		/// </summary>
		/// <param name="name">Name of the parameter to read.</param>
		/// <returns>The value of the requested parameter.</returns>
		public double GetValue(String name)
		{
			// Reads go through the main form's invoke helpers instead of touching the form from
			// the calling thread.
			return MainForm.SafeDoubleInvoke((DoubleDelegate ) delegate {return MainForm.GetValue(name); });
		}

		/// <summary>
		/// Gets the string value of the specified parameter.
		/// </summary>
		/// <param name="name">Parameter to read.</param>
		/// <param name="value">The parameter's value.</param>
		public void GetValue(String name, out String value)
		{
			value = MainForm.SafeStringInvoke((StringDelegate ) delegate {return MainForm.GetString(name); });
		}

		/// <summary>
		/// Gets the double value of the specified parameter.
		/// </summary>
		/// <param name="name">Parameter to read.</param>
		/// <param name="value">The parameter's value.</param>
		public void GetValue(String name, out double value)
		{
			value = MainForm.SafeDoubleInvoke((DoubleDelegate ) delegate {return MainForm.GetValue(name); });
		}

		public String GetString(String name)
		{
			return MainForm.SafeStringInvoke((StringDelegate ) delegate {return MainForm.GetString(name); });
		}
		/// <summary>
		/// Sets the value of the specified parameter.
		/// </summary>
		/// <param name="name">Name of the parameter to set.</param>
		/// <param name="value">Value which is send to the test setup.</param>
		public void SetValue(String name, String value)
		{
			MainForm.SafeVoidInvoke((VoidDelegate ) delegate {MainForm.SetValue(name, value); });
		}

		/// <summary>
		/// Sets the string value of the specified parameter.
		/// </summary>
		/// <param name="name">Parameter name which should be set.</param>
		/// <param name="value">The new value.</param>
		public void SetString(String name, String value)
		{
			// Forwards exactly like SetValue(String, String).
			MainForm.SafeVoidInvoke((VoidDelegate ) delegate {MainForm.SetValue(name, value); });
		}
		
		/// <summary>
		/// Sets the value of the specified parameter.
		/// </summary>
		/// <param name="name">Name of the parameter to set.</param>
		/// <param name="value">Value which is send to the test setup.</param>
		public void SetValue(String name, Double value)
		{
			// ToString uses the current culture, so 1.5 is sent as "1,5" under a culture with a
			// comma decimal separator.
			MainForm.SafeVoidInvoke((VoidDelegate ) delegate {MainForm.SetValue(name, value.ToString()); });
		}

		/// <summary>
		/// Adds user data to the data, which can be displayed by the visualization.
		/// </summary>
		/// <param name="name">The name, which will be displayed.</param>
		/// <param name="dataSet">The data.</param>
		public void RegisterUserData(String name, DataSet dataSet)
		{
			MainForm.SafeVoidInvoke((VoidDelegate ) delegate {MainForm.RegisterUserData(name, dataSet); });
		}

		/// <summary>
		/// Adds user data to the data, which can be displayed by the visualization.
		/// </summary>
		/// <param name="name">The name, which will be displayed.</param>
		/// <param name="enumerable">The data.</param>
		public void RegisterUserData(String name, IEnumerable enumerable)
		{
			MainForm.SafeVoidInvoke((VoidDelegate ) delegate {MainForm.RegisterUserData(name, enumerable); });
		}

		/// <summary>
		/// Creates an event with the specified name.
		/// </summary>
		/// <param name="name">The event name.</param>
		public void SetEvent(String name)
		{
			MainForm.SafeVoidInvoke((VoidDelegate ) delegate {MainForm.SetEvent(name); });
		}

		public void SetStream(String name, double[] value)
		{
			MainForm.SafeVoidInvoke((VoidDelegate ) delegate {MainForm.SetStream(name, value); });
		}

		public void SetStringStream(String name, String[] value)
		{
			// Shares MainForm.SetStream with SetStream, and the array type selects the overload.
			MainForm.SafeVoidInvoke((VoidDelegate ) delegate {MainForm.SetStream(name, value); });
		}
		
		public double[] GetStream(String name)
		{
			return MainForm.SafeDoubleArrayInvoke((DoubleArrayDelegate ) delegate {return MainForm.GetStream(name); });
		}

		public String[] GetStringStream(String name)
		{
			return MainForm.SafeStringArrayInvoke((StringArrayDelegate ) delegate {return MainForm.GetStringStream(name); });
		}

		public void Close()
		{
			// Skips the invoke once the form reports itself closed. It passes InvokeLevel.None
			// explicitly instead of the bool flag used by the window calls.
			if( !MainForm.IsClosed )
			{
				MainForm.SafeVoidInvoke((VoidDelegate) delegate { MainForm.ForceClose(); }, InvokeLevel.None );
			}
		}

		public void Minimize()
		{
			MainForm.SafeVoidInvoke((VoidDelegate) delegate { MainForm.WindowState = FormWindowState.Minimized; }, true );
		}

		public void Maximize()
		{
			// Leaves embedded mode first before changing the window state, using a zero parent and
			// show false as ShowToolmonitorNonEmbedded does. Minimize and HideMainMenu skip this
			// step.
			MainForm.SafeVoidInvoke((VoidDelegate) delegate { MainForm.ShowToolmonitorEmbedded( IntPtr.Zero, 0, 0, 0, 0, false ); MainForm.WindowState = FormWindowState.Maximized; }, true );
		}

		public void ShowNormal()
		{
			MainForm.SafeVoidInvoke((VoidDelegate) delegate { MainForm.ShowToolmonitorEmbedded( IntPtr.Zero, 0, 0, 0, 0, false ); MainForm.WindowState = FormWindowState.Normal; }, true );
		}

		public void Show()
		{
			MainForm.SafeVoidInvoke((VoidDelegate) delegate { MainForm.ShowToolmonitorEmbedded( IntPtr.Zero, 0, 0, 0, 0, false ); MainForm.Show(); }, true );
		}

		public void ShowMainMenu()
		{
			MainForm.SafeVoidInvoke((VoidDelegate) delegate { MainForm.ShowToolmonitorEmbedded( IntPtr.Zero, 0, 0, 0, 0, false ); MainForm.ShowMainMenu(); }, true );
		}

		public void HideMainMenu()
		{
			MainForm.SafeVoidInvoke((VoidDelegate) delegate { MainForm.HideMainMenu(); }, true );
		}

		public void ShowWindow(string title, int mode, bool activate )
		{
			MainForm.SafeVoidInvoke((VoidDelegate) delegate { MainForm.ShowWindow(title, mode, activate); }, true );
		}

		public void UpdateWindow(string title)
		{
			MainForm.SafeVoidInvoke((VoidDelegate) delegate { MainForm.UpdateWindow(title); }, true );
		}

		public void SetWindowTitle(String title, String value)
		{
			MainForm.SafeVoidInvoke((VoidDelegate) delegate { MainForm.SetWindowTitle(title, value); }, true );
		}

		public void HideWindow(string title)
		{
			MainForm.SafeVoidInvoke((VoidDelegate) delegate { MainForm.HideWindow(title); }, true );
		}

		public void Hide()
		{
			// Hides the main form and then its floating windows within one marshalled delegate.
			MainForm.SafeVoidInvoke((VoidDelegate) delegate { MainForm.Hide();
																										MainForm.HideAllFlotingWindows( ); }, true );
		}

		public uint GetWindowHandle()
		{
			// Handle is read on the calling thread without marshalling, and reading it creates the
			// window handle if none exists yet.
			return (uint)MainForm.Handle;
		}

		public void Activate()
		{
			MainForm.SafeVoidInvoke((VoidDelegate) delegate { MainForm.Activate(); }, true );
		}

		public void SetUserLevel( UserLevel value )
		{
			MainForm.SafeVoidInvoke((VoidDelegate) delegate { MainForm.SetUserLevel(value); }, true );
		}

		public void SetTestMode( TestMode value )
		{
			// The flag is read before marshalling. When it is off, the call does nothing and
			// reports nothing.
			if( MainForm.SetTestModeEnabled )
			{
				MainForm.SafeVoidInvoke((VoidDelegate) delegate { MainForm.SetTestMode(value); }, true);
			}
		}

		public void SavePreset(String value)
		{
			// AdjustLastLoadedOptions runs right after the save, inside the same marshalled call.
			MainForm.SafeVoidInvoke((VoidDelegate) delegate { MainForm.SavePreset(value, true); 
				MainForm.AdjustLastLoadedOptions(); } );
		}

		public void LoadPreset(String value, bool windowPositionsOnly)
		{
			// True restores only the dock layout from the file, and false loads the full preset.
			if( windowPositionsOnly )
			{
				MainForm.SafeVoidInvoke((VoidDelegate) delegate { MainForm.LoadDockContentFromFile(value); } );	
			}
			else
			{
				MainForm.SafeVoidInvoke((VoidDelegate) delegate { MainForm.LoadPresetFromFile(value, true); } );	
			}
		}

		public String GetLastError()
		{
			// Uses Control.Invoke directly, not a Safe*Invoke helper. It blocks until the UI
			// thread has run the delegate and throws if the form has no handle yet.
			return (String)MainForm.Invoke( (StringDelegate) delegate { return MainForm.GetLastError(); } );
		}

		/// <summary>
		/// Returns the version of toolmonitor as string
		/// </summary>
		public String GetVersionString()
		{
			return (String)MainForm.Invoke( (StringDelegate) delegate { return MainForm.GetVersionString(); } );
		}

		/// <summary>
		/// Returns the version of toolmonitor as number
		/// </summary>
		public int GetVersion()
		{
			return (int)MainForm.Invoke( (IntDelegate) delegate { return MainForm.GetVersion(); } );
		}

		/// <summary>
		/// Sets the ownerinvoke to specified mode.
		/// This would allow to ensure that the specified thread is used to update toolmonitor
		/// </summary>
		/// <param name="mode">Mode to set</param>
		public void SetInvokeMode( InvokeLevel mode )
		{
			// Assigned through Control.Invoke, not a Safe*Invoke helper, so it always runs on the
			// UI thread.
			MainForm.Invoke((VoidDelegate ) delegate { MainForm.SafeInvoke = mode; });
		}

		public void ShowToolmonitorEmbedded(int parent, int left, int top, int width, int height, bool show )
		{
			// The parent window handle arrives as an int and is widened to IntPtr. The other calls
			// pass zero here to leave embedded mode.
			MainForm.SafeVoidInvoke((VoidDelegate ) delegate { MainForm.ShowToolmonitorEmbedded( (IntPtr)parent, left, top, width, height, show ); }, true);
		}

		public void ShowToolmonitorNonEmbedded()
		{
			MainForm.SafeVoidInvoke((VoidDelegate ) delegate { MainForm.ShowToolmonitorEmbedded( IntPtr.Zero, 0, 0, 0, 0, false ); }, true);
		}

		public void ResizeEmbeddedForms(int width, int height)
		{
			MainForm.SafeVoidInvoke((VoidDelegate ) delegate { MainForm.ResizeEmbeddedForms( width, height ); }, true);
		}

		public void SetTitle(String value)
		{
			MainForm.SafeVoidInvoke((VoidDelegate ) delegate { MainForm.Text = value; }, true);
		}

		/// <summary>
		/// Sets the main form and creates the script interface for it.
		/// </summary>
		protected void Initialize(MainForm mainForm)
		{
			MainForm = mainForm;
			this.Script = new ScriptInterface(MainForm);
		}

		/// <summary>
		/// Clears the last error.
		/// </summary>
		public void ClearLastError()
		{
			// Uses the same direct Control.Invoke as GetLastError.
			MainForm.Invoke((VoidDelegate ) delegate { MainForm.ClearLastError(); });
		}

		/// <summary>
		/// Sets the priority of toolmonitor.
		/// </summary>
		/// <param name="value">A priority class enumeration specifying the PriorityClass of the associated process.</param>
		public void SetPriority( System.Diagnostics.ProcessPriorityClass value )
		{
			MainForm.SafeVoidInvoke((VoidDelegate ) delegate { MainForm.SetPriorityViaInterface( value ); }, true);
		}

		/// <summary>
		/// Gets the next queue entry.
		/// </summary>
		/// <returns>A String containing the next event.</returns>
		public String GetNextEvent()
		{
			// HasEvents and GetNextEvent are marshalled separately, so a queue check and the fetch
			// that follows are two UI-thread calls.
			return MainForm.SafeStringInvoke( (StringDelegate) delegate { return MainForm.GetNextEvent(); } );
		}

		/// <summary>
		/// Checks if the queue contains events.
		/// </summary>
		/// <returns><b>true</b> if queue is are not empty, otherwise <b>false.</b></returns>
		public bool HasEvents()
		{
			return MainForm.SafeBoolInvoke( (BoolDelegate) delegate { return MainForm.HasEvents(); } );
		}

		/// <summary>
		/// Deletes all events.
		/// </summary>
		public void ClearEvents()
		{
			MainForm.SafeVoidInvoke( (VoidDelegate) delegate { MainForm.ClearEvents(); } );
		}

		public void SetRemoteEvent(String value)
		{
			MainForm.SafeVoidInvoke((VoidDelegate ) delegate { MainForm.SetRemoteEvent(value); });
		}

		public bool VisualizationActive()
		{
			return MainForm.SafeBoolInvoke( (BoolDelegate) delegate { return MainForm.VisualizationActive(); } );
		}

		#endregion
	}
}
