/*
 * Lists the shape kinds returned by Shape.Type, numbered from zero in declaration order, so
 * cdrTextShape is 6.
 */
using System.Runtime.InteropServices;

namespace Corel.Interop.VGCore
{
	/// <summary>
	/// cdrShapeType2019 and cdrShapeType2020 carry this same type identifier, so all three must
	/// keep one member order.
	/// </summary>
	[TypeIdentifier("95E23C91-BC5A-49F3-8CD1-1FC515597048", "Corel.Interop.VGCore.cdrShapeType")]
	[ComVisible(false)]
	public enum cdrShapeType
	{
		cdrNoShape,
		cdrRectangleShape,
		cdrEllipseShape,
		cdrCurveShape,
		cdrPolygonShape,
		cdrBitmapShape,
		/// <summary>
		/// Value 6, the kind checked before Text is read.
		/// </summary>
		cdrTextShape,
		cdrGroupShape,
		cdrSelectionShape,
		cdrGuidelineShape,
		cdrBlendGroupShape,
		cdrExtrudeGroupShape,
		cdrOLEObjectShape,
		cdrContourGroupShape,
		cdrLinearDimensionShape,
		cdrBevelGroupShape,
		cdrDropShadowGroupShape,
		cdr3DObjectShape,
		cdrArtisticMediaGroupShape,
		cdrConnectorShape,
		cdrMeshFillShape,
		cdrCustomShape,
		cdrCustomEffectGroupShape,
		cdrSymbolShape,
		cdrHTMLFormObjectShape,
		cdrHTMLActiveObjectShape,
		cdrPerfectShape,
		cdrEPSShape
	}
}
