#pragma warning disable 1591

namespace Corel.Interop.VGCore
{
    /// <summary>
    /// ComVisible(false) stops this assembly from exporting the enum to COM; the TypeIdentifier
    /// below is what ties it to the other three.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute("95E23C91-BC5A-49F3-8CD1-1FC515597048", "Corel.Interop.VGCore.cdrShapeType")]
    public enum cdrShapeTypeX7
    {
        
        cdrNoShape = 0,
        
        cdrRectangleShape = 1,
        
        cdrEllipseShape = 2,
        
        cdrCurveShape = 3,
        
        cdrPolygonShape = 4,
        
        cdrBitmapShape = 5,
        
        cdrTextShape = 6,
        
        cdrGroupShape = 7,
        
        cdrSelectionShape = 8,
        
        cdrGuidelineShape = 9,
        
        cdrBlendGroupShape = 10,
        
        cdrExtrudeGroupShape = 11,
        
        cdrOLEObjectShape = 12,
        
        cdrContourGroupShape = 13,
        
        cdrLinearDimensionShape = 14,
        
        cdrBevelGroupShape = 15,
        
        cdrDropShadowGroupShape = 16,
        
        cdr3DObjectShape = 17,
        
        cdrArtisticMediaGroupShape = 18,
        
        cdrConnectorShape = 19,
        
        cdrMeshFillShape = 20,
        
        cdrCustomShape = 21,
        
        cdrCustomEffectGroupShape = 22,
        
        cdrSymbolShape = 23,
        
        cdrHTMLFormObjectShape = 24,
        
        cdrHTMLActiveObjectShape = 25,
        
        cdrPerfectShape = 26,
        
        cdrEPSShape = 27,
    }
}
#pragma warning restore 1591
