/*
 * Gives user scripts a base that runs against a host Interface. Subclasses override Main, StartUp,
 * ActiveDebug and Initialize, and call the forwarding methods here to read and write named values,
 * strings, streams and events, and to drive windows. Every forwarding call goes through the
 * interface_ field, so the Interface property must be set before any of them runs. Static helpers
 * convert between byte messages, spaced hex text, characters and little-endian integers, and check
 * message lengths. Background work is started with BeginAsync and tracked by name in
 * asyncHelperList. It is later waited on, ended or aborted by that name, and AbortScript aborts
 * all of it at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using LORREVEX.Framework.Forms;
using LORREVEX.Framework.Options;

namespace LORREVEX.Framework.Interface
{
	/// <summary>
	/// Exposed to COM without an automatically generated class interface.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class Script 
	{
	    /// <summary>
	    /// True only while AbortScript is running. A script loop polling it sees the request during
	    /// the wait-and-abort pass and sees false again afterwards.
	    /// </summary>
	    protected bool Abort { get; private set; }

        /// <summary>
        /// Waits up to 100 ms on each tracked helper before aborting it, skipping null entries,
        /// then forgets all of them. Abort is reset at the end, so the same Script can start new
        /// async work afterwards.
        /// </summary>
        public void AbortScript()
        {
            Abort = true;

            if (asyncHelperList != null)
            {
                foreach (var asyncHelper in asyncHelperList)
                {
                    if (asyncHelper != null)
                    {
                        asyncHelper.Wait(100);
                        asyncHelper.Abort();
                    }
                }
                asyncHelperList.Clear();
            }

            Abort = false;
        }

        /// <summary>
        /// Empty override points for subclasses, as are Main, ActiveDebug, StartUp and Initialize
        /// below.
        /// </summary>
        public virtual void Dispose() { }



        /// <summary>
        /// Holds the tracked helpers, looked up by their Name. BeginAsync adds to it, EndAsync and
        /// AbortAsync remove from it, and CheckBeginAsync drops a finished helper when its name is
        /// reused.
        /// </summary>
        readonly List<AsyncHelper> asyncHelperList;
        public Script()
		{
			asyncHelperList = new List<AsyncHelper>();
		}

		Interface interface_;
		public Interface Interface
		{
			get { return interface_; }
			set { interface_ = value; }
		}

		/// <summary>
		/// Parses text like "[hdr] 0A ff 3" into bytes. Bracketed segments are removed first, then
		/// the rest is split on spaces and each token is read as hex, giving {0x0A, 0xFF, 0x03}. A
		/// token that is not hex, or is larger than FF, makes Convert.ToByte throw.
		/// </summary>
		public static byte[] HexStringToMessage(string message)
		{
			bool found;

            // Each pass removes everything from the first '[' to the first ']'. The loop stops
            // when either bracket is missing or the first ']' comes before the first '[', so any
            // such leftover text reaches the hex parser.
            do
            {
			    found = false;
			    int start = message.IndexOf("[");
			    if (start >= 0)
			    {
				    int stop = message.IndexOf("]");
				    if (stop >= 0)
				    {
					    if (stop > start)
					    {
						    message = message.Remove(start, stop - start + 1);
						    found = true; // Continue search for another '[' ']' pair
					    }
				    }
			    }
            } while (found);

		    string[] strMessage = message.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			int length = strMessage.Length;
			byte[] byteMessage = new byte[length];
			for (int i = 0; i < length; i++)
			{
				byteMessage[i] = Convert.ToByte(strMessage[i], 16);
			}
			return byteMessage;
		}

		/// <summary>
		/// Builds text like "0A FF ": two uppercase digits and a trailing space per byte. An empty
		/// sequence yields "[Empty message]", which HexStringToMessage strips back to an empty
		/// array.
		/// </summary>
		public static string MessageToHexString(IEnumerable<byte> userMessage)
		{
			string value = string.Empty;
			foreach (byte b in userMessage)
			{
				value += b.ToString("X2");
				value += ' ';
			}
			if (Equals(value, string.Empty))
				value = "[Empty message]";
			return value;
		}

		/// <summary>
		/// Maps each byte to the char with the same code (0–255). It takes at most length bytes
		/// from start and stops at the array end; when start is at or past the end, the result is
		/// empty.
		/// </summary>
		public static string MessageToString(byte[] message, int start, int length) 
		{
			int l = Math.Min(message.Length - start, length);

			string returnValue = string.Empty;
			if(l > 0)
			{
				for (int i = 0; i < l; i++)
				{
					returnValue += Convert.ToChar(message[i + start]);
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Copies the same clamped range as MessageToString. For example, a 10-byte array with
		/// start 7 and length 5 gives l = 3 and copies bytes 7..9. When nothing is in range it
		/// returns a new empty array, not null.
		/// </summary>
		public static byte[] ExtractMessage(byte[] message, int start, int length)
		{
			int l = Math.Min(message.Length - start, length);

			byte[] returnValue = new byte[0];
			if (l > 0)
			{
				returnValue = new byte[l];
				for (int i = 0; i < l; i++)
				{
					returnValue[i] = message[i + start];
				}
			}
			return returnValue;
		}

		public static byte[] ExtractMessage(byte[] message, int start)
		{
			// short.MaxValue acts as "to the end" for up to 32767 bytes after start.
			return ExtractMessage(message, start, short.MaxValue);
		}

		/// <summary>
		/// Skips the first five bytes and returns the rest, up to short.MaxValue bytes.
		/// </summary>
		public static byte[] ExtractMessage(byte[] message)
		{
			return ExtractMessage(message, 5, short.MaxValue);
		}

		/// <summary>
		/// Little-endian: the byte at index is the low byte and index + 1 the high byte, so bytes
		/// 34 12 give 0x1234. The cast to short makes a high byte of 0x80 or more negative; for
		/// example, FF FF gives -1.
		/// </summary>
		public static short MessageToShort(byte[] message, int index)
		{
			byte high = message[index + 1];
			byte low = message[index];
			return (short)(high * 0x100 + low);
		}

		/// <summary>
		/// Same little-endian order as MessageToShort but unsigned, so FF FF gives 65535.
		/// </summary>
		public static ushort MessageToUshort(byte[] message, int index)
		{
			byte high = message[index + 1];
			byte low = message[index];
			return (ushort)(high * 0x100 + low);
		}

		/// <summary>
		/// Little-endian 32-bit read: bytes 01 02 03 04 starting at index give 0x04030201.
		/// </summary>
		public static int MessageToInt(byte[] message, int index)
		{
			byte highHigh = message[index + 3];
			byte high = message[index + 2];
			byte low = message[index + 1];
			byte lowLow = message[index];
			return highHigh * 0x1000000 + high * 0x10000 + low * 0x100 + lowLow;
		}

		/// <summary>
		/// Reads the same four bytes as MessageToInt and returns them as unsigned.
		/// </summary>
		public static uint MessageToUint(byte[] message, int index)
		{
			byte highHigh = message[index + 3];
			byte high = message[index + 2];
			byte low = message[index + 1];
			byte lowLow = message[index];
			return (uint)(highHigh * 0x1000000 + high * 0x10000 + low * 0x100 + lowLow);
		}

		/// <summary>
		/// When the count is not exactly length, throws a plain Exception whose text holds the
		/// expected and actual counts and the message in hex.
		/// </summary>
		public static void CheckMessageLength(ICollection<byte> message, int length)
		{
			if (message.Count != length)
			{
				string s = String.Format("Wrong message length expected: {0}, reseived: {1}, message: {2}", length, message.Count, MessageToHexString(message));
				throw new Exception(s);
			}
		}

		/// <summary>
		/// Inclusive range check in which maxLength 0 means exactly minLength. For example, (4, 0)
		/// accepts only 4 bytes, while (4, 8) accepts 4 to 8.
		/// </summary>
		public static void CheckMessageLength(ICollection<byte> message, int minLength, int maxLength)
		{
			if (maxLength == 0)
				maxLength = minLength;

			if (message.Count < minLength || message.Count > maxLength)
			{
				string s = String.Format("Wrong message length expected: {0}..{1}, reseived: {2}, message: {3}", minLength, maxLength, message.Count, MessageToHexString(message));
				throw new Exception(s);
			}
		}

		/// <summary>
		/// Override point for the script body. BeginAsync() with no arguments runs it in the
		/// background under the name "Main".
		/// </summary>
		public virtual void Main()
		{

        }

		/// <summary>
		/// Runs the ActiveDebug override and sends any exception's message to Debug instead of
		/// letting it reach the caller. ScriptStartUp does the same for StartUp.
		/// </summary>
		public void ScriptActiveDebug()
		{
			try
			{
				ActiveDebug();
			}
			catch(Exception ex)
			{
				Debug(">>> Exception in script: " + ex.Message);
			}
		}

		public void ScriptStartUp()
		{
			try
			{
				StartUp();
			}
			catch (Exception ex)
			{
				Debug(">>> Exception in script: " + ex.Message);
			}
		}

		public virtual void ActiveDebug() { }
		public virtual void StartUp() { }

		/// <summary>
		/// Forwards to the host's own Script object. Like every forwarding method here, it throws
		/// NullReferenceException if Interface was never assigned.
		/// </summary>
		public void Debug(object value)
		{
			interface_.Script.Debug(value);
		}

		public void Trace(object value)
		{
			interface_.Script.Trace(value);
		}

		public void SetRemoteEvent(string value)
		{
			interface_.SetRemoteEvent(value);
		}
		
		public void SetValue(string name, double value)
		{
			interface_.SetValue(name, value);
		}

		/// <summary>
		/// Stored as a number: true becomes 1 and false becomes 0.
		/// </summary>
		public void SetValue(string name, bool value)
		{
			interface_.SetValue(name, value ? 1 : 0);
		}

        public void RegisterUserData(string name, DataSet dataSet)
        {
            interface_.RegisterUserData(name, dataSet);
        }

        public void RegisterUserData(string name, IEnumerable enumerable)
        {
            interface_.RegisterUserData(name, enumerable);
        }

		public void SetValue(string name, string value)
		{
			interface_.SetValue(name, value);
		}

		public void SetString(string name, string value)
		{
			interface_.SetString(name, value);
		}

		public void SetEvent(string name)
		{
			interface_.SetEvent(name);
		}

		public void SetStream(string name, double[] value)
		{
			interface_.SetStream(name, value);
		}

		public void SetStringStream(string name, string[] value)
		{
			interface_.SetStringStream(name, value);
		}

		public double  GetValue(string name)
		{
			return interface_.GetValue(name);
		}

		public string GetString(string name)
		{
			return interface_.GetString(name);
		}

		public double[] GetStream(string name)
		{
			return interface_.GetStream(name);
		}

		public string[] GetStringStream(string name)
		{
			return interface_.GetStringStream(name);
		}

		public void Minimize()
		{
			interface_.Minimize();
		}

		public void Maximize()
		{
			interface_.Maximize();
		}

		public void Show()
		{
			interface_.Show();
		}

		public void ShowNormal()
		{
			interface_.ShowNormal();
		}

		public void Activate()
		{
			interface_.Activate();
		}

		public void Hide()
		{
			interface_.Hide();
		}

		public void Close()
		{
			interface_.Close();
		}

		public void ShowMainMenu()
		{
			interface_.ShowMainMenu();
		}

		public void HideMainMenu()
		{
			interface_.HideMainMenu();
		}

		public void UpdateWindow(string title)
		{
			interface_.UpdateWindow(title);
		}

		public void ShowWindow(string title, int mode, bool activate)
		{
			interface_.ShowWindow(title, mode, activate);
		}

		/// <summary>
		/// The shorter ShowWindow overloads fill in activate = false, and the single-argument one
		/// also fills in mode = 0.
		/// </summary>
		public void ShowWindow(string title, int mode)
		{
			interface_.ShowWindow(title, mode, false);
		}

		public void ShowWindow(string title)
		{
			interface_.ShowWindow(title, 0, false);
		}

		public void SetWindowTitle(string title, string value)
		{
			interface_.SetWindowTitle(title, value);
		}

		public void HideWindow(string title)
		{
			interface_.HideWindow(title);
		}

		public void SetUserLevel(UserLevel value)
		{
			interface_.SetUserLevel(value);
		}

		public void SetTestMode(TestMode value)
		{
			interface_.SetTestMode(value);
		}

		public void LoadPreset(string value, bool windowPositionsOnly)
		{
			interface_.LoadPreset(value, windowPositionsOnly);
		}

		public void SavePreset(string value)
		{
			interface_.SavePreset(value);
		}

		public string GetLastError()
		{
			return interface_.GetLastError();
		}

		public void ClearLastError()
		{
			interface_.ClearLastError();
		}

		public void SetPriority(ProcessPriorityClass processPriorityClass)
		{
			interface_.SetPriority(processPriorityClass);
		}

		public void SetInvokeMode(InvokeLevel invokeLevel)
		{
			interface_.SetInvokeMode(invokeLevel);
		}

		public void SetTitle(string value)
		{
			interface_.SetTitle(value);
		}

		public int GetVersion()
		{
			return interface_.GetVersion();
		}

		public string GetVersionString()
		{
			return interface_.GetVersionString();
		}

		protected void Sleep(int time)
		{
			Thread.Sleep(time);
		}

		/// <summary>
		/// Appends one line to fileName, creating the file if needed, and writes each value
		/// followed by "; ". A null value contributes just the separator. The file is opened and
		/// closed on every call.
		/// </summary>
		protected void LogData(string fileName, params object[] para)
		{
			using (StreamWriter sw = new StreamWriter(fileName, true))
			{
				foreach (object o in para)
				{
					sw.Write(o + "; ");
				}
				sw.WriteLine();
			}
		}

		#region Async
        /// <summary>
        /// Starts Main in the background under the fixed name "Main", so a second call while it is
        /// still running throws from CheckBeginAsync.
        /// </summary>
        public AsyncHelper BeginAsync()
		{
			return BeginAsync("Main", () => new AsyncHelper(this, "Main", delegate { Main(); }));
		}

		/// <summary>
		/// Each overload wraps its delegate type in a lambda, so the AsyncHelper is created only
		/// after the name check has passed.
		/// </summary>
		public AsyncHelper BeginAsync(string instanceName, VoidDelegate asyncDelegate)
		{
			return BeginAsync(instanceName, () => new AsyncHelper(this, instanceName, asyncDelegate));
		}

		public AsyncHelper BeginAsync(string instanceName, DoubleDelegate asyncDelegate)
		{
			return BeginAsync(instanceName, () => new AsyncHelper(this, instanceName, asyncDelegate));
		}

		public AsyncHelper BeginAsync(string instanceName, DoubleArrayDelegate asyncDelegate)
		{
			return BeginAsync(instanceName, () => new AsyncHelper(this, instanceName, asyncDelegate));
		}

		public AsyncHelper BeginAsync(string instanceName, StringDelegate asyncDelegate)
		{
			return BeginAsync(instanceName, () => new AsyncHelper(this, instanceName, asyncDelegate));
		}

		public AsyncHelper BeginAsync(string instanceName, StringArrayDelegate asyncDelegate)
		{
			return BeginAsync(instanceName, () => new AsyncHelper(this, instanceName, asyncDelegate));
		}

		private AsyncHelper BeginAsync(string instanceName, Func<AsyncHelper> start)
		{
			// Names are unique among tracked helpers. The name is checked before the call starts:
			// a finished helper with the same name is dropped and replaced; a running one makes
			// this throw.
			CheckBeginAsync(instanceName);
			var ah = start();
			asyncHelperList.Add(ah);
			return ah;
		}

		/// <summary>
		/// Finds the first helper with the same name. If Wait(0) returns true, that helper is
		/// removed; otherwise an Exception naming the method is thrown. The loop breaks right after
		/// removing, so the shifted indexes are never read.
		/// </summary>
		private void CheckBeginAsync(string instanceName)
		{
			for (int i = 0; i < asyncHelperList.Count; i++)
			{
				var ah = asyncHelperList[i];
				if ((ah.Name == instanceName))
				{
					if (ah.Wait(0))
					{
						asyncHelperList.Remove(ah);
						break;
					}
					else
						throw new Exception("Method running: " + instanceName);
				}
			}
		}

		/// <summary>
		/// Waits on the first helper with the name but leaves it tracked, returning that helper's
		/// Wait result. Throws if no helper has that name.
		/// </summary>
		public bool WaitAsync(string instanceName, int millisecondsTimeout)
		{
			foreach(var ah in asyncHelperList)
			{
				if (ah.Name == instanceName)
					return ah.Wait(millisecondsTimeout);
			}
			throw new Exception("Method not found: " + instanceName);
		}

		/// <summary>
		/// Returns the helper's EndAsync result and only then removes it, so if that call throws,
		/// the helper stays tracked under its name. Throws when the name is unknown.
		/// </summary>
		public object EndAsync(string name, int millisecondsTimeout)
		{
			for (int i = 0; i < asyncHelperList.Count; i++)
            {
                var ah = asyncHelperList[i];
                if ((ah.Name == name))
                {
                    var returnValue = ah.EndAsync(millisecondsTimeout);
                    asyncHelperList.Remove(ah);
                    return returnValue;
                }
			}
			throw new Exception("Method not found: " + name);
		}

		/// <summary>
		/// Aborts and forgets the first helper with the name; an unknown name is ignored.
		/// </summary>
		public void AbortAsync(string name)
		{
			for (int i = 0; i < asyncHelperList.Count; i++)
			{
                var ah = asyncHelperList[i];
                if ((ah.Name == name))
                {
                    ah.Abort();
                    asyncHelperList.Remove(ah);
                    break;
                }
			}
		}

        /// <summary>
        /// True while any tracked helper reports IsAlive. Helpers that are no longer alive stay in
        /// the list until they are ended, aborted or replaced, but they do not count.
        /// </summary>
        public bool IsActive
	    {
            get
            {
                foreach(var ah in asyncHelperList)
                {
                    if (ah.IsAlive)
                        return true;
                }
                return false;
            }
	    }

        #endregion

		public virtual void Initialize() { }

	    /// <summary>
	    /// Truncates value toward zero into a uint and prints it as hex padded to digits. For
	    /// example, 255.7 with digits 4 gives "00FF".
	    /// </summary>
	    protected void DebugHex(double value, int digits)
        {
            Debug(((uint)value).ToString("X" + digits));
        }


	}
}
