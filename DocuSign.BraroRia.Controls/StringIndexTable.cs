/*
 * Holds one process-wide static string-to-integer dictionary, null until assigned.
 */
using System.Collections.Generic;
using System.Windows.Forms;

internal class StringIndexTable
{
	internal static Dictionary<string, int> Indices;
}
