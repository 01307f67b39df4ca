using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Corel.Interop.VGCore
{
	/// <summary>
	/// Shape as seen by zenteTec. Only the members that code reads are declared.
	/// </summary>
	[ComImport]
	[Guid("B058005D-9AA4-44FD-9547-4F91EB757AC4")]
	[TypeIdentifier]
	[ComVisible(false)]
	public interface ShapeX8
	{
		/// <summary>
		/// Kind of the shape. Compared with cdrTextShape before Text is read.
		/// </summary>
		[DispId(1610743828)]
		cdrShapeTypeX8 Type
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(1610743828)]
			get;
		}

		/// <summary>
		/// Text object of a text shape. Only meaningful when Type is cdrTextShape.
		/// </summary>
		[DispId(1610743831)]
		TextX8 Text
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(1610743831)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
