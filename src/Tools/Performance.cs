/*
 * Decides whether this machine holds a valid license for a given application name, using codes
 * derived from its disk serial numbers and network adapter addresses. Check gathers those
 * identifiers once into a static cache. For each identifier it builds a 16-symbol code from an MD5
 * digest folded to 8 bytes plus a 16-bit CRC, encoded 5 bits per symbol. That code names an
 * INI-style license file. The file's CODE entry must equal the application name, and its KEY entry
 * must equal a second code derived from the first code and the name. The search runs first beside
 * the executing assembly, then with a bare file name, and returns true on the first match.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Security.Cryptography;

namespace LORREVEX.Framework.Tools
{
	public class Performance
	{
		/// <summary>
		/// Win32 INI reader: it copies the value of a key in a section into the buffer, or the
		/// default when the file, section or key is absent.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		private static extern uint GetPrivateProfileString(string lpApplicationName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);
		/// <summary>
		/// Identifier cache shared by all calls. It is filled on the first call and never
		/// refreshed, so hardware changes later in the process are not seen. Disk serials come
		/// first, then adapter addresses.
		/// </summary>
		private static List<String> _Hdds;
		/// <summary>
		/// Returns true when any cached identifier leads to a license file whose entries match. It
		/// returns false when there are no identifiers, no files or no match.
		/// </summary>
		public static bool Check(string applicationName)
		{
			bool flag = false;
			// Only the first call queries WMI; later calls reuse the list.
			if (Performance._Hdds == null)
			{
				Performance._Hdds = new List<string>();
				List<string> list = new List<string>();
				ManagementClass managementClass = new ManagementClass("Win32_DiskDrive");
				foreach (ManagementObject managementObject in managementClass.GetInstances())
				{
					if (managementObject != null)
					{
						object obj = managementObject["SerialNumber"];
						if (obj != null)
						{
							string text = obj.ToString();
							// Only 17-character values are kept, and colons become hyphens, so
							// AA:BB:CC:DD:EE:FF is stored as AA-BB-CC-DD-EE-FF. Null or empty
							// values are skipped.
							if (text != string.Empty && text.Length == 17)
							{
								list.Add(text.Replace(":", "-"));
							}
						}
					}
				}
				Performance._Hdds.AddRange(list);
				List<string> list2 = new List<string>();
				ManagementClass managementClass2 = new ManagementClass("Win32_NetworkAdapter");
				foreach (ManagementObject managementObject in managementClass2.GetInstances())
				{
					if (managementObject != null)
					{
						object obj = managementObject["MacAddress"];
						if (obj != null)
						{
							string text = obj.ToString();
							if (text != string.Empty && text.Length == 17)
							{
								list2.Add(text.Replace(":", "-"));
							}
						}
					}
				}
				Performance._Hdds.AddRange(list2);
			}
			// Tries each identifier in order until one yields a matching license.
			foreach (string text in Performance._Hdds)
			{
				string text2 = text;
				byte[] array = new MD5CryptoServiceProvider().ComputeHash(Encoding.Default.GetBytes(text2));
				List<byte> list3 = new List<byte>();
				// Folds the 16-byte digest to 8 bytes: bytes 0–3 are XORed with bytes 8–11, and
				// bytes 4–7 with bytes 12–15. Each group is read and written as an Int32 in
				// BitConverter byte order.
				list3.AddRange(BitConverter.GetBytes(BitConverter.ToInt32(array, 0) ^ BitConverter.ToInt32(array, 8)));
				list3.AddRange(BitConverter.GetBytes(BitConverter.ToInt32(array, 4) ^ BitConverter.ToInt32(array, 12)));
				byte[] array2 = list3.ToArray();
				// Builds the 256-entry lookup table of a 16-bit CRC with polynomial 4129, treating
				// each index as a high byte processed most significant bit first. The table is
				// rebuilt on every iteration, though its contents never change.
				ushort[] array3 = new ushort[256];
				ushort num = ushort.MaxValue;
				for (int i = 0; i < (int)array3.Length; i++)
				{
					int j = 0;
					int num2 = i << 8;
					for (int k = 0; k < 8; k++)
					{
						if (((j ^ num2) & 32768) != 0)
						{
							j = j << 1 ^ 4129;
						}
						else
						{
							j <<= 1;
						}
						num2 <<= 1;
					}
					array3[i] = (ushort)j;
				}
				// Runs the CRC over the 8 folded bytes, starting from 0xFFFF.
				for (int p = 0; p < (int)array2.Length; p++)
				{
					// Operator precedence makes the index (num >> 8) ^ (255 & byte): the high byte
					// of the running value XORed with the input byte. The new value is num << 8
					// XORed with that table entry, truncated to 16 bits.
					num = (ushort)(num << 8 ^ array3[(int)num >> 8 ^ 255 & (int)array2[p]]);
				}
				// Appends the 2 CRC bytes, giving 10 bytes (80 bits) to encode.
				list3.AddRange(BitConverter.GetBytes(num));
				byte[] array4 = list3.ToArray();
				List<char> list4 = new List<char>();
				// num3 is the bit offset in the current byte where the next 5-bit group starts,
				// num4 holds leftover high bits of the previous byte, and num5 indexes the byte.
				// num5 always equals l.
				int num3 = 0;
				int num4 = 0;
				int num5 = 0;
				for (int l = 0; l < (int)array4.Length; l++)
				{
					// At offset 0, a symbol takes the byte's low 5 bits. Otherwise it joins the
					// carried bits with this byte shifted up by 8 - num3, masks the result to 5
					// bits, and maps it into the 32-symbol alphabet.
					list4.Add((num3 == 0) ? "012345689ABCDEFGHJKLMNPRSTUVWXYZ"[(int)((byte)(array4[num5] & 31))] : "012345689ABCDEFGHJKLMNPRSTUVWXYZ"[(int)((byte)(num4 | (int)array4[num5] << 8 - num3 & 31)) & 31]);
					num3 = (num3 + 5 & 7);
					// When 3 or fewer bits were used, at least 5 remain in this byte, so a second
					// symbol comes from it. Over 5 bytes this gives 1, 2, 1, 2 and 2 symbols, so
					// 10 bytes give exactly 16.
					if (num3 <= 3)
					{
						list4.Add("012345689ABCDEFGHJKLMNPRSTUVWXYZ"[(int)((byte)(array4[num5] >> num3 & 31)) & 31]);
						num3 = (num3 + 5 & 7);
					}
					// Keeps this byte's unused high bits for the next symbol. When the offset is
					// back at 0, the next symbol ignores them.
					num4 = ((int)array4[num5] >> num3 & 31);
					num5++;
				}
				// With 80 input bits the offset ends at 0, so no trailing symbol is added for
				// these 10-byte inputs.
				if (num3 != 0)
				{
					list4.Add("012345689ABCDEFGHJKLMNPRSTUVWXYZ"[(int)((byte)num4) & 31]);
				}
				string text3 = new string(list4.ToArray());
				// The path joins the assembly folder, the application name, the code grouped as
				// XXXX-XXXX-XXXX-XXXX and a fixed 1, for example App_ABCD-EFGH-JKLM-NPRS_1.MLK.
				// Inserting hyphens at 12, then 8, then 4 keeps the earlier positions valid.
				string text4 = string.Format("{0}{1}_{2}_{3}.MLK", new object[]
				{
					System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\",
					applicationName,
					text3.Insert(12, "-").Insert(8, "-").Insert(4, "-").ToUpper(),
					1
				});
				StringBuilder stringBuilder = new StringBuilder(256);
				// Both entries are read from the LORREVEXLicenser section into a 256-character
				// buffer. A missing file or key yields the empty default.
				Performance.GetPrivateProfileString("LORREVEXLicenser", "CODE", "", stringBuilder, (uint)stringBuilder.Capacity, text4);
				string text5 = stringBuilder.ToString();
				StringBuilder stringBuilder2 = new StringBuilder(256);
				Performance.GetPrivateProfileString("LORREVEXLicenser", "KEY", "", stringBuilder2, (uint)stringBuilder2.Capacity, text4);
				string a = stringBuilder2.ToString();
				// A CODE entry that differs from the application name skips the key check for this
				// identifier.
				if (text5 == applicationName)
				{
					string str = string.Empty;
					string value = text3.ToUpper();
					// Keeps only digits and uppercase letters. The code holds only alphabet
					// symbols, so all 16 pass.
					for (int m = 0; m < value.Length; m++)
					{
						char c = value[m];
						if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z'))
						{
							str += c;
						}
					}
					// The expected key hashes "code:applicationName:1", then runs the same fold,
					// CRC and 5-bit encoding as the file code.
					byte[] array5 = new MD5CryptoServiceProvider().ComputeHash(Encoding.Default.GetBytes(string.Format("{0}:{1}:{2}", str, applicationName, 1)));
					List<byte> list5 = new List<byte>();
					list5.AddRange(BitConverter.GetBytes(BitConverter.ToInt32(array5, 0) ^ BitConverter.ToInt32(array5, 8)));
					list5.AddRange(BitConverter.GetBytes(BitConverter.ToInt32(array5, 4) ^ BitConverter.ToInt32(array5, 12)));
					byte[] array6 = list5.ToArray();
					ushort[] array7 = new ushort[256];
					ushort num6 = ushort.MaxValue;
					for (int n = 0; n < (int)array7.Length; n++)
					{
						int num7 = 0;
						int num8 = n << 8;
						for (int num9 = 0; num9 < 8; num9++)
						{
							if (((num7 ^ num8) & 32768) != 0)
							{
								num7 = num7 << 1 ^ 4129;
							}
							else
							{
								num7 <<= 1;
							}
							num8 <<= 1;
						}
						array7[n] = (ushort)num7;
					}
					for (int j = 0; j < (int)array6.Length; j++)
					{
						num6 = (ushort)(num6 << 8 ^ array7[(int)num6 >> 8 ^ 255 & (int)array6[j]]);
					}
					list5.AddRange(BitConverter.GetBytes(num6));
					byte[] array8 = list5.ToArray();
					List<char> list6 = new List<char>();
					int num10 = 0;
					int num11 = 0;
					int num12 = 0;
					for (int num13 = 0; num13 < (int)array8.Length; num13++)
					{
						list6.Add((num10 == 0) ? "012345689ABCDEFGHJKLMNPRSTUVWXYZ"[(int)((byte)(array8[num12] & 31))] : "012345689ABCDEFGHJKLMNPRSTUVWXYZ"[(int)((byte)(num11 | (int)array8[num12] << 8 - num10 & 31)) & 31]);
						num10 = (num10 + 5 & 7);
						if (num10 <= 3)
						{
							list6.Add("012345689ABCDEFGHJKLMNPRSTUVWXYZ"[(int)((byte)(array8[num12] >> num10 & 31)) & 31]);
							num10 = (num10 + 5 & 7);
						}
						num11 = ((int)array8[num12] >> num10 & 31);
						num12++;
					}
					if (num10 != 0)
					{
						list6.Add("012345689ABCDEFGHJKLMNPRSTUVWXYZ"[(int)((byte)num11) & 31]);
					}
					string text6 = new string(list6.ToArray());
					// The comparison with the stored KEY is exact and case-sensitive, so KEY must
					// carry the same hyphen grouping.
					if (text6.Insert(12, "-").Insert(8, "-").Insert(4, "-").ToUpper() == a)
					{
						flag = true;
						break;
					}
				}
			}
			// When nothing matched beside the assembly, the whole search repeats with the file
			// name alone.
			if (!flag)
			{
				bool flag2 = false;
				if (Performance._Hdds == null)
				{
					Performance._Hdds = new List<string>();
					List<string> list = new List<string>();
					ManagementClass managementClass = new ManagementClass("Win32_DiskDrive");
					foreach (ManagementObject managementObject in managementClass.GetInstances())
					{
						if (managementObject != null)
						{
							object obj = managementObject["SerialNumber"];
							if (obj != null)
							{
								string text = obj.ToString();
								if (text != string.Empty && text.Length == 17)
								{
									list.Add(text.Replace(":", "-"));
								}
							}
						}
					}
					Performance._Hdds.AddRange(list);
					List<string> list2 = new List<string>();
					ManagementClass managementClass2 = new ManagementClass("Win32_NetworkAdapter");
					foreach (ManagementObject managementObject in managementClass2.GetInstances())
					{
						if (managementObject != null)
						{
							object obj = managementObject["MacAddress"];
							if (obj != null)
							{
								string text = obj.ToString();
								if (text != string.Empty && text.Length == 17)
								{
									list2.Add(text.Replace(":", "-"));
								}
							}
						}
					}
					Performance._Hdds.AddRange(list2);
				}
				foreach (string text in Performance._Hdds)
				{
					string text2 = text;
					byte[] array = new MD5CryptoServiceProvider().ComputeHash(Encoding.Default.GetBytes(text2));
					List<byte> list3 = new List<byte>();
					list3.AddRange(BitConverter.GetBytes(BitConverter.ToInt32(array, 0) ^ BitConverter.ToInt32(array, 8)));
					list3.AddRange(BitConverter.GetBytes(BitConverter.ToInt32(array, 4) ^ BitConverter.ToInt32(array, 12)));
					byte[] array2 = list3.ToArray();
					ushort[] array3 = new ushort[256];
					ushort num = ushort.MaxValue;
					for (int i = 0; i < (int)array3.Length; i++)
					{
						int j = 0;
						int num2 = i << 8;
						for (int k = 0; k < 8; k++)
						{
							if (((j ^ num2) & 32768) != 0)
							{
								j = j << 1 ^ 4129;
							}
							else
							{
								j <<= 1;
							}
							num2 <<= 1;
						}
						array3[i] = (ushort)j;
					}
					for (int p = 0; p < (int)array2.Length; p++)
					{
						num = (ushort)(num << 8 ^ array3[(int)num >> 8 ^ 255 & (int)array2[p]]);
					}
					list3.AddRange(BitConverter.GetBytes(num));
					byte[] array4 = list3.ToArray();
					List<char> list4 = new List<char>();
					int num3 = 0;
					int num4 = 0;
					int num5 = 0;
					for (int l = 0; l < (int)array4.Length; l++)
					{
						list4.Add((num3 == 0) ? "012345689ABCDEFGHJKLMNPRSTUVWXYZ"[(int)((byte)(array4[num5] & 31))] : "012345689ABCDEFGHJKLMNPRSTUVWXYZ"[(int)((byte)(num4 | (int)array4[num5] << 8 - num3 & 31)) & 31]);
						num3 = (num3 + 5 & 7);
						if (num3 <= 3)
						{
							list4.Add("012345689ABCDEFGHJKLMNPRSTUVWXYZ"[(int)((byte)(array4[num5] >> num3 & 31)) & 31]);
							num3 = (num3 + 5 & 7);
						}
						num4 = ((int)array4[num5] >> num3 & 31);
						num5++;
					}
					if (num3 != 0)
					{
						list4.Add("012345689ABCDEFGHJKLMNPRSTUVWXYZ"[(int)((byte)num4) & 31]);
					}
					string text3 = new string(list4.ToArray());
					// The directory part is empty here, so GetPrivateProfileString receives only
					// the file name and decides where to look.
					string text4 = string.Format("{0}{1}_{2}_{3}.MLK", new object[]
					{
						string.Empty,
						applicationName,
						text3.Insert(12, "-").Insert(8, "-").Insert(4, "-").ToUpper(),
						1
					});
					StringBuilder stringBuilder = new StringBuilder(256);
					Performance.GetPrivateProfileString("LORREVEXLicenser", "CODE", "", stringBuilder, (uint)stringBuilder.Capacity, text4);
					string text5 = stringBuilder.ToString();
					StringBuilder stringBuilder2 = new StringBuilder(256);
					Performance.GetPrivateProfileString("LORREVEXLicenser", "KEY", "", stringBuilder2, (uint)stringBuilder2.Capacity, text4);
					string a = stringBuilder2.ToString();
					if (text5 == applicationName)
					{
						string str = string.Empty;
						string value = text3.ToUpper();
						for (int m = 0; m < value.Length; m++)
						{
							char c = value[m];
							if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z'))
							{
								str += c;
							}
						}
						byte[] array5 = new MD5CryptoServiceProvider().ComputeHash(Encoding.Default.GetBytes(string.Format("{0}:{1}:{2}", str, applicationName, 1)));
						List<byte> list5 = new List<byte>();
						list5.AddRange(BitConverter.GetBytes(BitConverter.ToInt32(array5, 0) ^ BitConverter.ToInt32(array5, 8)));
						list5.AddRange(BitConverter.GetBytes(BitConverter.ToInt32(array5, 4) ^ BitConverter.ToInt32(array5, 12)));
						byte[] array6 = list5.ToArray();
						ushort[] array7 = new ushort[256];
						ushort num6 = ushort.MaxValue;
						for (int n = 0; n < (int)array7.Length; n++)
						{
							int num7 = 0;
							int num8 = n << 8;
							for (int num9 = 0; num9 < 8; num9++)
							{
								if (((num7 ^ num8) & 32768) != 0)
								{
									num7 = num7 << 1 ^ 4129;
								}
								else
								{
									num7 <<= 1;
								}
								num8 <<= 1;
							}
							array7[n] = (ushort)num7;
						}
						for (int j = 0; j < (int)array6.Length; j++)
						{
							num6 = (ushort)(num6 << 8 ^ array7[(int)num6 >> 8 ^ 255 & (int)array6[j]]);
						}
						list5.AddRange(BitConverter.GetBytes(num6));
						byte[] array8 = list5.ToArray();
						List<char> list6 = new List<char>();
						int num10 = 0;
						int num11 = 0;
						int num12 = 0;
						for (int num13 = 0; num13 < (int)array8.Length; num13++)
						{
							list6.Add((num10 == 0) ? "012345689ABCDEFGHJKLMNPRSTUVWXYZ"[(int)((byte)(array8[num12] & 31))] : "012345689ABCDEFGHJKLMNPRSTUVWXYZ"[(int)((byte)(num11 | (int)array8[num12] << 8 - num10 & 31)) & 31]);
							num10 = (num10 + 5 & 7);
							if (num10 <= 3)
							{
								list6.Add("012345689ABCDEFGHJKLMNPRSTUVWXYZ"[(int)((byte)(array8[num12] >> num10 & 31)) & 31]);
								num10 = (num10 + 5 & 7);
							}
							num11 = ((int)array8[num12] >> num10 & 31);
							num12++;
						}
						if (num10 != 0)
						{
							list6.Add("012345689ABCDEFGHJKLMNPRSTUVWXYZ"[(int)((byte)num11) & 31]);
						}
						string text6 = new string(list6.ToArray());
						// Same key rule as in the first search.
						if (text6.Insert(12, "-").Insert(8, "-").Insert(4, "-").ToUpper() == a)
						{
							flag2 = true;
							break;
						}
					}
				}
				// The result of the second search becomes the method's result.
				flag = flag2;
			}
			return flag;
		}
	}
}
