/*
 * Starting CRC register choices: Zeros is 0, and the other two take explicit values.
 */
namespace LORREVEX.Framework.Tools
{
	public enum InitialCrcValue { Zeros, NonZero1 = 0xffff, NonZero2 = 0x1d0f }
}
