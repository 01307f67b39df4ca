using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Corel.Interop.CorelDRAW
{
	/// <summary>
	/// Application object for the version used by ixsaRo. Every member it needs, including
	/// ActiveShape, is inherited from IVGApplication2020, which has the same interface id.
	/// </summary>
	[ComImport]
	[Guid("B058000B-9AA4-44FD-9547-4F91EB757AC4")]
	[TypeIdentifier]
	[ComVisible(false)]
	public interface Application2020 : Corel.Interop.VGCore.IVGApplication2020
	{
	}
}
