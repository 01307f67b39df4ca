/*
 * Declares InDesign's undo modes as an embedded interop enum, tied to the type library by its
 * TypeIdentifier GUID and name.
 */
namespace InDesign
{
    
    [System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.TypeIdentifier("6a706b9c-f2c7-4440-ba12-17ed72877645", "InDesign.idUndoModes")]
    public enum idUndoModes
    {
        
        idScriptRequest = 1699967573,
        
        idEntireScript = 1699963733,
        
        idAutoUndo = 1699963221,
        
        idFastEntireScript = 1699964501,
    }
}
