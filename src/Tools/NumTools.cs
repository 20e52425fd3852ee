using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Runtime;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.IO;
using System.CodeDom;

namespace LORREVEX.Framework.Tools
{
	/// <summary>
	/// Static helpers for enum checks, escape-sequence parsing, hex display of strings and rounding
	/// of measured values.
	/// </summary>
	public class NumTools
	{
		public static bool EnumContains(string strEnumValue, Type userEnumType)
		{
			if (!Enum.IsDefined(userEnumType, strEnumValue))
				return false;
			return true;
		}

		/// <summary>
		/// Evaluates C# escape sequences by compiling the input as the body of a string literal and
		/// returning its value. Input with neither a backslash nor '#' is returned unchanged
		/// without compiling. A compile error throws ArgumentException with the first error text.
		/// </summary>
		public static string ParseString(string input)
		{
			if (!input.Contains(@"\") && !input.Contains(@"#"))
				return input;

			// "##" in der Eingabe darf nicht u.U. als eine Hex-Sequinz interpretiert werden.
			input = input.Replace("##", "\\x0023");

			// "#" soll den Delimitter-Char darstellen
			input = input.Replace("#", "\\x0000");

			// unescaped quotes must not end the generated string literal
			StringBuilder escaped = new StringBuilder();
			// Runs of backslashes are counted so a quote after an odd count, which is already
			// escaped, stays as is. For example, \" is kept, while \\" gets one backslash added.
			int backslashes = 0;
			for (int i = 0; i < input.Length; i++)
			{
				char ch = input[i];
				if (ch == '"' && backslashes % 2 == 0)
					escaped.Append('\\');
				escaped.Append(ch);
				backslashes = ch == '\\' ? backslashes + 1 : 0;
			}
			input = escaped.ToString();

			CompilerParameters compilerParms = new CompilerParameters { GenerateExecutable = false, GenerateInMemory = true };
			string assemblyCode = @"namespace Tmp{public class TmpClass{public static string GetValue(){return """ + input + @""";}}}";
			CompilerResults cr;
			using (CSharpCodeProvider provider = new CSharpCodeProvider())
				cr = provider.CompileAssemblyFromSource(compilerParms, new string[] { assemblyCode });
			if (cr.Errors.HasErrors)
				throw new ArgumentException(cr.Errors[0].ErrorText);
			Assembly a = cr.CompiledAssembly;
			// These type and method names must match the generated source above.
			MethodInfo m = a.GetType("Tmp.TmpClass").GetMethod("GetValue");
			return m.Invoke(null, null) as string;
		}

		/// <summary>
		/// Renders input as the C# code generator writes a string literal, keeping the surrounding
		/// quotes. Line-split concatenations of the form matched below are joined. Escaped quotes
		/// and doubled backslashes become single characters, while other escapes such as \n stay.
		/// </summary>
		public static string ToCodeLiteral(string input)
		{
			StringWriter writer = new StringWriter();
			CSharpCodeProvider p = new CSharpCodeProvider();
			p.GenerateCodeFromExpression(new CodePrimitiveExpression(input), writer, null);
			string output = writer.ToString();
			string result = output.Replace("\" +\r\n    \"", "").Replace("\\\"", "\"").Replace(@"\\", @"\");
			return result;
		}

		/// <summary>
		/// Returns input unchanged when forceHex is false and every char lies in 32..127. Otherwise
		/// it returns a hex dump, then ": ", then the text with non-printables shown as '.'.
		/// Example: "A\n" gives "41 0A : A.".
		/// </summary>
		public static string ToLiteral(string input, bool forceHex)
		{
			StringBuilder literal = new StringBuilder();
			StringBuilder printable = new StringBuilder();
			bool printableonly = !forceHex;
			for (int i = 0; i < input.Length; i++)
			{
				char c = input[i];
				// Chars above 0xFF print more than two digits, e.g. 0x20AC gives "20AC".
				literal.AppendFormat("{0:X2} ", (int)c);
				if (IsPrintableCharacter(c))
				{
					printable.Append(c);
				}
				else
				{
					printableonly = false;
					printable.Append(".");
				}
			}
			if (printableonly)
				return input;
			literal.Append(": ");
			literal.Append(printable);
			return literal.ToString();
		}

		/// <summary>
		/// 127 counts as printable here.
		/// </summary>
		static bool IsPrintableCharacter(char candidate)
		{
			if (candidate >= 32 && candidate <= 127)
				return true;
			return false;
		}


		/// <summary>
		/// Formats a double output for an amount of decimal which is discrete to the reference value.
		/// If the reference value is 0 then the input value will be used instead
		/// </summary>
		/// <param name="value">Value to format</param>
		/// <param name="decimals">Needed number of decimals</param>
		/// <returns>Formatted value</returns>
		public static string FormatMeasurementValueString(double value, int decimals)
		{
			return FormatMeasurementValueString(value, decimals, new string[0], string.Empty, new string[0]);
		}
		/// <summary>
		/// Formats a double output for an amount of decimal which is discrete to the reference value.
		/// If the reference value is 0 then the input value will be used instead
		/// </summary>
		/// <param name="value">Value to format</param>
		/// <param name="decimals">Needed number of decimals</param>
		/// <param name="referenceValue">reference for discrete formatting</param>
		/// <returns>Formatted value</returns>
		public static string FormatMeasurementValueString(double value, int decimals, double referenceValue)
		{
			return FormatMeasurementValueString(value, decimals, new string[0], string.Empty, new string[0], referenceValue);
		}
		/// <summary>
		/// Formats a double output for an amount of decimal which is discrete to the reference value.
		/// If the reference value is 0 then the input value will be used instead
		/// </summary>
		/// <param name="value">Value to format</param>
		/// <param name="decimals">Needed number of decimals</param>
		/// <param name="baseUnit">Unit of the base measurement</param>
		/// <returns>Formatted value</returns>
		public static string FormatMeasurementValueString(double value, int decimals, string[] preUnit, string baseUnit, string[] postUnit)
		{
			return FormatMeasurementValueString(value, decimals, preUnit, baseUnit, postUnit, value);
		}
		/// <summary>
		/// Formats a double output for an amount of decimal which is discrete to the reference value.
		/// If the reference value is 0 then the input value will be used instead
		/// </summary>
		/// <param name="value">Value to format</param>
		/// <param name="decimals">Needed number of decimals</param>
		/// <param name="preUnit">List of sub-units if any</param>
		/// <param name="baseUnit">Unit of the base measurement</param>
		/// <param name="postUnit">List of super-units if any</param>
		/// <param name="referenceValue">reference for discrete formatting</param>
		/// <returns>Formatted value</returns>
		public static string FormatMeasurementValueString(double value, int decimals, string[] preUnit, string baseUnit, string[] postUnit, double referenceValue)
		{
			// guess the number of needed places
			if (referenceValue == 0 && value != 0)
				referenceValue = value;
			// Without a usable magnitude the value is printed with exactly `decimals` places, e.g.
			// 3 gives format "0.000".
			if (referenceValue == 0 || double.IsInfinity(referenceValue) || double.IsNaN(referenceValue))
				return (value.ToString("0.".PadRight(decimals + 2, '0')) + " " + baseUnit);
			int comma = Convert.ToInt32(Math.Floor(Math.Log10(Math.Abs(referenceValue))));
			// Values 1..999 (comma 0..2) stay in the base unit, 1000 (comma 3) moves up a step,
			// and 0.1 (comma -1) moves down. Example: 1234 V, 3 decimals, postUnit {"k"} gives
			// comma 3, unit 1, dividexp 2, and Round(123.4)/100 = "1.23 k". Example: 0.5 with
			// preUnit {"m"} gives "500 m".
			int place = Convert.ToInt32((comma - 1) / 3.0);
			int unit = Math.Min(Math.Max(place, -preUnit.Length), postUnit.Length);
			string unitText;
			if (unit < 0)
				unitText = preUnit[preUnit.Length + unit];
			else if (unit > 0)
				unitText = postUnit[unit - 1];
			else
				unitText = baseUnit;
			{
				int dividexp = decimals - comma - 1 + unit * 3;
				double tmpValue = Math.Round(value * Math.Pow(10.0, decimals - comma - 1)) / Math.Pow(10.0, dividexp);
				return tmpValue.ToString(dividexp > 0 ? "0.".PadRight(2 + Math.Min(decimals - 1, dividexp), '0') : "0") + " " + unitText;
			}
		}
		/// <summary>
		/// Formats a double value to a specific rounding.
		/// </summary>
		/// <param name="value">Value that will be formated</param>
		/// <param name="decimals">Needed decimal numbers</param>
		/// <returns>Formated value</returns>
		public static double FormatMeasurementValue(double value, int decimals)
		{
			// Rounds to `decimals` significant digits. Example: 1234.5 with 3 gives mul 0.1 and
			// Round(123.45)/0.1 = 1230. Math.Round rounds midpoints to even. Zero, infinity and
			// NaN are returned as is because Log10 has no finite result for them.
			if (value == 0 || double.IsInfinity(value) || double.IsNaN(value)) return value;
			double mul = Math.Pow(10.0, decimals - Convert.ToInt32(Math.Floor(Math.Log10(Math.Abs(value)))) - 1);
			return Math.Round(value * mul) / mul;
		}
		/// <summary>
		/// Formats a double value to a specific rounding.
		/// </summary>
		/// <param name="value">Value that will be formated</param>
		/// <param name="decimals">Needed decimal numbers</param>
		/// <param name="referenceValue">Refrence value for comma numbers</param>
		/// <returns>Formated value</returns>
		public static double FormatMeasurementValue(double value, int decimals, double referenceValue)
		{
			// Digits count from referenceValue's magnitude. Example: value 0.0123, reference 10, 3
			// decimals gives mul 10 and Round(0.123) = 0.
			if (referenceValue == 0 || double.IsInfinity(referenceValue) || double.IsNaN(referenceValue)) return value;
			double mul = Math.Pow(10.0, decimals - Convert.ToInt32(Math.Floor(Math.Log10(Math.Abs(referenceValue)))) - 1);
			return Math.Round(value * mul) / mul;
		}


	}
}
