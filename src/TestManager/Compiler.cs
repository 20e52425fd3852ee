using System.CodeDom.Compiler;
using Microsoft.CSharp;

namespace LORREVEX.Framework.TestManager
{
	/// <summary>
	/// Compiles C# sources with the CodeDom C# compiler. The references are given as a
	/// semicolon-separated list; the framework and the usual system assemblies are always
	/// referenced.
	/// </summary>
	public class Compiler
	{
		private static readonly string[] DefaultReferences =
		{
			"System.dll", "System.Core.dll", "System.Data.dll", "System.Drawing.dll", "System.Windows.Forms.dll", "System.Xml.dll"
		};

		/// <summary>
		/// The results of the last CompileSource call, with its errors and the compiled assembly.
		/// </summary>
		public CompilerResults CompilerResults { get; private set; }

		/// <summary>
		/// An empty outputAssembly compiles into memory; options go to the compiler as they are
		/// (e.g. /r:Alias="path"). Returns true when there was no error.
		/// </summary>
		public bool CompileSource(string name, string[] sources, string references, string outputAssembly, string mainClass, string options)
		{
			CompilerParameters parameters = new CompilerParameters
			{
				GenerateInMemory = outputAssembly == string.Empty,
				OutputAssembly = outputAssembly == string.Empty ? null : outputAssembly,
				MainClass = mainClass == string.Empty ? null : mainClass,
				CompilerOptions = options
			};
			parameters.ReferencedAssemblies.AddRange(DefaultReferences);
			parameters.ReferencedAssemblies.Add(typeof(Compiler).Assembly.Location);
			foreach (string reference in references.Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
			{
				if (!parameters.ReferencedAssemblies.Contains(reference))
					parameters.ReferencedAssemblies.Add(reference);
			}

			using (CSharpCodeProvider provider = new CSharpCodeProvider())
			{
				CompilerResults = provider.CompileAssemblyFromSource(parameters, sources);
			}
			return !CompilerResults.Errors.HasErrors;
		}
	}
}
