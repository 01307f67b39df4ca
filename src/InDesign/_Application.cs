/*
 * Declares the late-bound IDispatch view of the InDesign application, which the program uses to
 * run scripts inside the host and to read the host's name. Each call is dispatched by the DispId
 * on its member. Those numbers and the interface GUID must match the host's own type library,
 * whatever the .NET names are.
 */
namespace InDesign
{
    
    /// <summary>
    /// InterfaceIsIDispatch sends every call through IDispatch::Invoke. DefaultMember pairs with
    /// DispId 0, so Name is the object's default value.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeIdentifier, System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.Guid("ABD4CBB2-0CFE-11D1-801D-0060B03C02E4"), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch), System.Reflection.DefaultMember("Name")]
    public interface _Application
    {
        
        /// <summary>
        /// Script and WithArguments travel as VARIANTs, and the script's result comes back as a
        /// VARIANT. An omitted Language becomes idUnknown, and an omitted WithArguments arrives as
        /// Type.Missing. UndoMode and UndoName default to idScriptRequest and a fixed undo label.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1685025635), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object DoScript([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Script, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(InDesign.idScriptLanguage.idUnknown)] InDesign.idScriptLanguage Language, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object WithArguments, [System.Runtime.InteropServices.In] InDesign.idUndoModes UndoMode=InDesign.idUndoModes.idScriptRequest, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string UndoName="脚本");
        
        /// <summary>
        /// Name is dispatch id 0, the default property, and is marshalled back as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        string Name
        {
            [System.Runtime.InteropServices.DispId(0), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }
}
