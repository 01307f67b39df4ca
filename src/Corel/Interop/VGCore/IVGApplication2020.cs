/*
 * Declares the application interface that Application2020 inherits, with the same interface id,
 * exposing the active shape as Shape2020 and the application's name.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Corel.Interop.VGCore
{
	[ComImport]
	[DefaultMember("Name")]
	[Guid("B058000B-9AA4-44FD-9547-4F91EB757AC4")]
	[TypeIdentifier]
	[ComVisible(false)]
	public interface IVGApplication2020
	{
		[DispId(1610743852)]
		Shape2020 ActiveShape
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(1610743852)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// DispId 0 is the COM default value, matching DefaultMember("Name") on the interface.
		/// </summary>
		[DispId(0)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}
}
