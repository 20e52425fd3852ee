using System;
using System.Text;
using System.Runtime.InteropServices;

namespace LORREVEX.Framework.Hardware
{
	/// <summary>
	/// P/Invoke declarations for nican.dll. The uint results are status codes that ncStatusToString
	/// turns into text.
	/// </summary>
	public class NICANDriver
	{
		// ncOpenObject call name
		[DllImport("nican.dll", CharSet = CharSet.Ansi)]
		public static extern uint ncOpenObject(string objName, ref uint objHandlePtr);

		// ncCloseObject call name
		[DllImport("nican.dll", CharSet = CharSet.Ansi)]
		public static extern uint ncCloseObject(uint objHandlePtr);

		// ncConfig call name
		[DllImport("nican.dll", CharSet = CharSet.Ansi)]
		public static extern uint ncConfig(string objName, uint numAttrs, [In, MarshalAs(UnmanagedType.LPArray)] UInt32[] attrIdList, [In, MarshalAs(UnmanagedType.LPArray)] UInt32[] attrValueList);

		// ncRead call name
		[DllImport("nican.dll", CharSet = CharSet.Ansi)]
		public static extern uint ncRead(uint objHandlePtr, uint dataSize, ref FrameRx dataPtr);

		// ncWrite call name
		[DllImport("nican.dll", CharSet = CharSet.Ansi)]
		public static extern uint ncWrite(uint objHandlePtr, uint dataSize, ref FrameTx dataPtr);

		// ncWaitForState
		[DllImport("nican.dll", CharSet = CharSet.Ansi)]
		public static extern uint ncWaitForState(uint objHandlePtr, uint desiredState, uint timeOut, ref uint statePtr);

		// ncStatusToString call name
		[DllImport("nican.dll", CharSet = CharSet.Ansi)]
		public static extern uint ncStatusToString(uint status, uint sizeOfString, StringBuilder errorString);

		// NC_ATTR_BAUD_RATE
		public const UInt32 NcAttrBaudRate = (0x80000007);	/* CAN baud rate. value = integer eg: 125000 R/W */
		// NC_ATTR_START_ON_OPEN
		public const UInt32 NcAttrStartOnOpen = (0x80000006);	/* T=object will be started during ncOpen R/W */
		// NC_ATTR_READ_Q_LEN
		public const UInt32 NcAttrReadQLen = (0x80000013);	/* max No. of messages in input queue. R/W */
		// NC_ATTR_WRITE_Q_LEN
		public const UInt32 NcAttrWriteQLen = (0x80000014);	/* max No. of messages in output queue. R/W */
		// NC_ATTR_CAN_COMP_STD
		public const UInt32 NcAttrCANCompStd = (0x80010001);	/* CAN standard id comparison value. R/W */
		// NC_ATTR_CAN_MASK_STD
		public const UInt32 NcAttrCANMaskStd = (0x80010002);	/* CAN standard id acceptance mask. R/W */
		// NC_CAN_MASK_STD_DONTCARE
		public const UInt32 NcCANMaskStdDontcare = (0x000);	/* CAN Standard id mask to use for dont-care. */
		// NC_ATTR_CAN_COMP_XTD
		public const UInt32 NcAttrCANCompXtd = (0x80010003);	/* CAN extended id comparison value R/W */
		// NC_ATTR_CAN_MASK_XTD
		public const UInt32 NcAttrCANMaskXtd = (0x80010004);	/* CAN extended id acceptance R/W */
		// NC_CAN_MASK_XTD_DONTCARE
		public const UInt32 NcCANMaskXtdDontcare = (0x00000000);	/* CAN Extended id to use for dont-care bit */
		// NC_ST_READ_AVAIL
		public const UInt32 NcStReadAvail = (0x00000001);


		/// <summary>
		/// Pack = 2 gives offsets Timestamp 0, ArbitrationId 8, IsRemote 12, DataLength 13, Data
		/// 14, total 22 bytes. Pass that size as dataSize to ncRead. Changing Pack or field order
		/// changes what the driver reads.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 2)]
		public struct FrameRx
		{
			// CAN 2.0 std or extended message & remote support.
			public UInt64 Timestamp;
			public UInt32 ArbitrationId;		// CAN 2.0B 32 bit arbitration ID.
			public byte IsRemote;				// T=REMOTE msg F=DATA msg.
			public byte DataLength;				// 1-8 data bytes. 0 for REMOTE msg.
			/// <summary>
			/// Marshals as exactly 8 inline bytes, and an array of another length fails to marshal.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public Byte[] Data;
		}

		/// <summary>
		/// The same layout without Timestamp: offsets 0, 4, 5, 6, total 14 bytes, which is the
		/// dataSize for ncWrite.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 2)]
		public struct FrameTx
		{
			public UInt32 ArbitrationId;		// CAN 2.0B 32 bit arbitration ID.
			public byte IsRemote;				// T=REMOTE msg F=DATA msg.
			public byte DataLength;				// 1-8 data bytes. 0 for REMOTE msg.
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public Byte[] Data;
		}
	}
}
