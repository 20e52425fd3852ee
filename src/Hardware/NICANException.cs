/*
 * An exception whose message is the driver's text for a numeric status code, read into a
 * 1024-character buffer through the NICAN driver.
 */
using System;

namespace LORREVEX.Framework.Hardware
{
	public class NICANException : Exception
	{
		public NICANException( uint status )
			: base ( StatusToString(status) )
		{
		}

		private static string StatusToString( uint status )
		{
			System.Text.StringBuilder buffer = new System.Text.StringBuilder(1024);
			NICANDriver.ncStatusToString( status, 1024, buffer );

			return buffer.ToString();
		}

	}
}
