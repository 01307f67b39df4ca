/*
 * Lists the error kinds a CorelDRAW operation reports, starting with None.
 */
using System.Runtime.InteropServices;

namespace norriNiaCorelDrawCommonLibrary
{
	[ComVisible(false)]
	public enum CorelDrawErrorType
	{
		None,
		NoRunning,
		LayerError,
		Version
	}
}
