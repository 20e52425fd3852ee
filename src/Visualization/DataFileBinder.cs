using System;
using System.Runtime.Serialization;

namespace LORREVEX.Framework.Visualization
{
	/// <summary>
	/// Lets the binary data files make only the types of this namespace, the ones they hold
	/// (arrays of numbers need no binding); any other type in a file stops the load.
	/// </summary>
	internal sealed class DataFileBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			Type type = typeof(DataFileBinder).Assembly.GetType(typeName);
			if (type == null || type.Namespace != typeof(DataFileBinder).Namespace)
				throw new SerializationException("Type not allowed in a data file: " + typeName);
			return type;
		}
	}
}
