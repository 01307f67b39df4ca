/*
 * Reads and writes the font names of a PowerPoint text range, reached from TextRange.Font. Latin
 * and East Asian faces are held in two separate properties, each with its own dispatch id, so a
 * change to one goes through that property alone.
 */
namespace Microsoft.Office.Interop.PowerPoint
{
    
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("91493495-5A91-11CF-8700-00AA0060263B")]
    public interface Font
    {
        
        /// <summary>
        /// Name crosses as a BSTR in both directions. The setter's value is marked In because it
        /// only travels to PowerPoint.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2015)]
        string Name
        {
            [System.Runtime.InteropServices.DispId(2015), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(2015), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// NameFarEast is the face PowerPoint applies to East Asian characters. It has its own
        /// getter and setter at dispatch id 2016.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2016)]
        string NameFarEast
        {
            [System.Runtime.InteropServices.DispId(2016), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(2016), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
}
