/*
 * Lists script languages as fixed integer values that cross COM unchanged, matched to the embedded
 * interop enum by TypeIdentifier.
 */
namespace InDesign
{
    
    [System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.TypeIdentifier("6a706b9c-f2c7-4440-ba12-17ed72877645", "InDesign.idScriptLanguage")]
    public enum idScriptLanguage
    {
        
        idUnknown = 1433299822,
        
        idVisualBasic = 1447185511,
        
        idJavascript = 1246973031,
    }
}
