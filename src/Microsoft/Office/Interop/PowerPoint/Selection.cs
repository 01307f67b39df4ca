/*
 * Gives access to the text of the current PowerPoint selection, as the step between
 * DocumentWindow.Selection and the TextRange that carries text and font.
 */
namespace Microsoft.Office.Interop.PowerPoint
{
    
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("91493454-5A91-11CF-8700-00AA0060263B")]
    public interface Selection
    {
        
        /// <summary>
        /// TextRange is returned as an interface pointer at dispatch id 2010.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2010)]
        Microsoft.Office.Interop.PowerPoint.TextRange TextRange
        {
            [System.Runtime.InteropServices.DispId(2010), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
}
