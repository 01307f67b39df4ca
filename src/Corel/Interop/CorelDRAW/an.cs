using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Corel.Interop.CorelDRAW
{
	/// <summary>
	/// Application object for the version used by ixsaRo. Every member it needs, including
	/// ActiveShape, is inherited from the at interface, which has the same interface id.
	/// </summary>
	[ComImport]
	[Guid("B058000B-9AA4-44FD-9547-4F91EB757AC4")]
	[TypeIdentifier]
	[ComVisible(false)]
	public interface an : Corel.Interop.VGCore.at
	{
	}
}
