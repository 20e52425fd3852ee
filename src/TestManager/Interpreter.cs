/*
 * Turns a procedure call into a short script, writes it to a temporary file, runs it through the
 * owning step's ExecuteInterpreter and deletes the file. Parameters share one list: slot 0 holds
 * the return value and slots 1 onward are arguments. The overloads with argument arrays reset the
 * list, append arguments, then call the two-argument Execute.
 */
using System;
using System.Collections;
using System.IO;

namespace LORREVEX.Framework.TestManager {
	/// <summary>
	/// Wrapper für das QP-IP-Interface
	/// </summary>
	public class Interpreter {
		private Step step;
		/// <summary>
		/// After ResetParameters slot 0 is always present, so argument i lands in slot i.
		/// </summary>
		private ArrayList parameters = new ArrayList();

		/// <summary>
		/// Initialisiert die Klasse Interpreter
		/// </summary>
		public Interpreter(Step parent) {
			step = parent;
			ResetParameters();
		}

		/// <summary>
		/// Liefert die Liste der IP-Paramter
		/// </summary>
		/// <remarks>
		/// Parameter 0 ist der Rückrabewert einer Procedure.
		/// </remarks>
		public ArrayList Parameters {
			get {
				return parameters;
			}
		}

		public Step Step {
			get {
				return step;
			}
		}

		public void SetParameter(int index, object wert) {
			parameters[index] = wert;
		}

		public void AddParameter(object wert) {
			parameters.Add(wert);
		}

		/// <summary>
		/// Leaves one integer placeholder in slot 0, which Execute replaces with a default matching
		/// the return type.
		/// </summary>
		public void ResetParameters() {
			parameters.Clear();
			parameters.Add(0);
		}

		public object Execute(string procedure) {
			return Execute(procedure, IPType.Void);
		}

		public object Execute(string procedure, IPType returnType, params object[] paramList)	{
			ResetParameters();

			foreach (object wert in paramList) {
				AddParameter(wert);
			}
			
			return Execute(procedure, returnType);
		}

		public object Execute(string procedure, IPType returnType, params IPParam[] paramList)	{
			object result;
			int index;

			ResetParameters();

			foreach (IPParam param in paramList) {
				AddParameter(param.Value);
			}
			
			result = Execute(procedure, returnType);

			// Slot 1 matches the first IPParam, and values are copied back in the order they were
			// added, so values changed in the list during the run reach the caller.
			index = 1;
			foreach (IPParam param in paramList) {
				param.Value = parameters[index];
				index++;
			}
			
			return result;
		}
		
		public object Execute(string procedure, IPType returnType) {
			string dateiname = Path.GetTempFileName();
			Stream datei = new FileStream(dateiname, FileMode.Create);
			TextWriter writer = new StreamWriter(datei);

			if (parameters.Count > 0 || returnType != IPType.Void) {
				writer.WriteLine("static");
				// Slot 0 gets a default of the return type so it is declared with the matching
				// script type; Void gets 0.0 and therefore a real declaration.
				switch (returnType) {
					case IPType.Void:
						SetParameter(0, 0.0);
						break;
					case IPType.String:
						SetParameter(0, string.Empty);
						break;
					case IPType.Real:
						SetParameter(0, 0.0);
						break;
					case IPType.RealVector:
						SetParameter(0, new double[] {});
						break;
					case IPType.StringVector:
						SetParameter(0, new string[] {});
						break;
				}
				double wert;

				for (int index = 0; index < parameters.Count; index++) {
					writer.Write("  P");
					writer.Write(index.ToString());
					// Each slot becomes one typed declaration; for example Execute("Foo",
					// IPType.Real, 2, "a'b") yields P0 : real = 0, P1 : real = 2 and P2 : string =
					// 'a''b', with quotes doubled.
					Type typ = parameters[index].GetType();
					if (typ == typeof(string) || typ == typeof(char)) {
						string text = Convert.ToString(parameters[index]);
						writer.WriteLine(" : string = '" + text.Replace("'", "''") + "';");
					} else if (typ == typeof(bool) || typ == typeof(byte) || typ == typeof(sbyte) || typ == typeof(decimal) || typ == typeof(double) || typ == typeof(float) || typ == typeof(int) || typ == typeof(uint) || typ == typeof(long) || typ == typeof(ulong) || typ == typeof(short) || typ == typeof(ushort)) {
						wert = Convert.ToDouble(parameters[index]);
						// Numbers are printed with the current culture, so a comma separator is
						// swapped for a dot: 2,5 is written as 2.5.
						writer.WriteLine(" : real = " + wert.ToString().Replace(",", ".") + ";");
					} else if (typ == typeof(bool[]) || typ == typeof(byte[]) || typ == typeof(sbyte[]) || typ == typeof(decimal[]) || typ == typeof(double[]) || typ == typeof(float[]) || typ == typeof(int[]) || typ == typeof(uint[]) || typ == typeof(long[]) || typ == typeof(ulong[]) || typ == typeof(short[]) || typ == typeof(ushort[])) {
						writer.Write(" : vector = [");
						Array array = (Array)parameters[index];
						for (int element = 0; element < array.Length; element++) {
							wert = Convert.ToDouble(array.GetValue(element));
							writer.Write(wert.ToString().Replace(",", "."));
							if (element + 1 < array.Length) {
								writer.Write(", ");
							}
						}
						writer.WriteLine("];");
					} else if (typ == typeof(string[]) || typ == typeof(char[])) {
						writer.Write(" : stringvector = [");
						Array array = (Array)parameters[index];
						for (int element = 0; element < array.Length; element++) {
							string text = Convert.ToString(array.GetValue(element));
							writer.Write("'" + text.Replace("'", "''") + "'");
							if (element + 1 < array.Length) {
								writer.Write(", ");
							}
						}
						writer.WriteLine("];");
					} else {
						// Any other type aborts the run: the partly written file is closed and
						// deleted before the exception names the slot.
						writer.Close();
						File.Delete(dateiname);
						throw new ArgumentException("invalid parameter type: " + typ.ToString(), "P" + index.ToString());
					}
				}
			}
			writer.WriteLine("step");
			writer.Write("  ");
			// Only typed returns assign the call to P0, while Void calls the procedure as a plain
			// statement.
			switch (returnType) {
				case IPType.String:
				case IPType.Real:
				case IPType.RealVector:
				case IPType.StringVector:
					writer.Write("P0 := ");
					break;
			}
			writer.Write(procedure);
			// Arguments are passed by slot name, for example Foo (P1, P2); with only slot 0, no
			// parentheses are written.
			if (parameters.Count > 1) {
				writer.Write(" (");
				for (int index = 1; index < parameters.Count; index++) {
					writer.Write("P");
					writer.Write(index.ToString());
					if (index + 1 < parameters.Count) {
						writer.Write(", ");
					}
				}
				writer.Write(")");
			}
			writer.WriteLine(";");
			writer.WriteLine("end.");
			writer.Close();

			// The finally block removes the temporary file even when the interpreter throws.
			try {
				step.ExecuteInterpreter(dateiname);
			} finally {
				File.Delete(dateiname);
			}

			return parameters[0];
		}

		public void SetGlobalVar(string name, string value) {
			step.SetGlobalVar(name, value);
		}
	}
}
