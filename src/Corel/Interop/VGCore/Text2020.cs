using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Corel.Interop.VGCore
{
	/// <summary>
	/// Text object of a text shape, as seen by ixsaRo.
	/// </summary>
	[ComImport]
	[Guid("B0580071-9AA4-44FD-9547-4F91EB757AC4")]
	[TypeIdentifier]
	[ComVisible(false)]
	public interface Text2020
	{
		/// <summary>
		/// Range covering the whole story of the text object, including linked frames.
		/// </summary>
		[DispId(1610743839)]
		TextRange2020 Story
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(1610743839)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
