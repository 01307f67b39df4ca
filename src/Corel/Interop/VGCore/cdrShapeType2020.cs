/*
 * Mirrors cdrShapeType as the type of Shape2020.Type, with members numbered from zero in the same
 * order.
 */
using System.Runtime.InteropServices;

namespace Corel.Interop.VGCore
{
	/// <summary>
	/// Because this identifier is shared, adding, removing or reordering a member would shift
	/// values such as cdrTextShape (6).
	/// </summary>
	[TypeIdentifier("95E23C91-BC5A-49F3-8CD1-1FC515597048", "Corel.Interop.VGCore.cdrShapeType")]
	[ComVisible(false)]
	public enum cdrShapeType2020
	{
		cdrNoShape,
		cdrRectangleShape,
		cdrEllipseShape,
		cdrCurveShape,
		cdrPolygonShape,
		cdrBitmapShape,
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
