using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Corel.Interop.VGCore
{
	/// <summary>
	/// Range of text returned by Story, as seen by bralaZa.
	/// </summary>
	[ComImport]
	[Guid("B0580078-9AA4-44FD-9547-4F91EB757AC4")]
	[TypeIdentifier]
	[ComVisible(false)]
	public interface TextRange2017
	{
		/// <summary>
		/// Setting Font applies the face name to every character in the range.
		/// </summary>
		[DispId(1610743835)]
		string Font
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(1610743835)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(1610743835)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// The characters in the range. Setting it replaces them.
		/// </summary>
		[DispId(1610743808)]
		string Text
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(1610743808)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(1610743808)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
}
