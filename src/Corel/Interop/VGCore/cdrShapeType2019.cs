using System.Runtime.InteropServices;

namespace Corel.Interop.VGCore
{
	/// <summary>
	/// Carries the same type identifier as cdrShapeType, so it must keep the same member order.
	/// zendaZa.CorelDrawManager compares only cdrTextShape.
	/// </summary>
	[TypeIdentifier("95E23C91-BC5A-49F3-8CD1-1FC515597048", "Corel.Interop.VGCore.cdrShapeType")]
	[ComVisible(false)]
	public enum cdrShapeType2019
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
