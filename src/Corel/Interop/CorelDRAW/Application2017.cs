using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Corel.Interop.CorelDRAW
{
	/// <summary>
	/// Application object for the version used by bralaZa. The interface id must match the
	/// application's type library, or the cast of the created instance fails.
	/// </summary>
	[ComImport]
	[Guid("B058000B-9AA4-44FD-9547-4F91EB757AC4")]
	[TypeIdentifier]
	[ComVisible(false)]
	public interface Application2017
	{
		/// <summary>
		/// The single shape currently active in the editor, or null when nothing is selected.
		/// </summary>
		[DispId(1610743852)]
		Corel.Interop.VGCore.Shape2017 ActiveShape
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(1610743852)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
