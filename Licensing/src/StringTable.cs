using System.Collections.Generic;
using System.IO;

internal static partial class StringTable
{
	/// <summary>
	/// The capacity of 142 only sizes the dictionary up front. It still grows if more entries are
	/// added.
	/// </summary>
	private static readonly Dictionary<int, string> l = new Dictionary<int, string>(142);

	private static BinaryReader m;

	private static byte[] n;

	private static short o;

	private static bool p;

	private static byte[] q;

	/// <summary>
	/// The data behind these ids is not part of this code base, so every id gives the empty
	/// string.
	/// </summary>
	internal static string r(int id)
	{
		return string.Empty;
	}
}
