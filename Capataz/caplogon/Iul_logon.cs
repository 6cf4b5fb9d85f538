/*
 * Declares a COM interface, imported by its GUID, through which managed code calls an existing COM
 * object. The runtime binds each member by its position in the vtable, so members must stay in
 * this order. Gap placeholders hold the slots that are not used here, strings cross as BSTRs, and
 * missing-XML-comment warnings are turned off for these declarations.
 */
#pragma warning disable 1591

namespace caplogon {
    
    
    /// <summary>
    /// ComImport with this GUID binds the interface to the existing COM type, and DefaultMember
    /// makes txt_err the default member for late-bound callers.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("2BF0C494-C80D-4CDB-9C3D-D5D6C50C8EF3")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Reflection.DefaultMemberAttribute("txt_err")]
    public interface Iul_logon {
        
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        string txt_err {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The runtime reads this name as skipping 27 slots: txt_err's 1 plus 27 puts
        /// get_tg_version at position 28, in line with its DispId.
        /// </summary>
        void _VtblGap1_27();
        
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_tg_version([System.Runtime.InteropServices.InAttribute()] bool build);
        
        /// <summary>
        /// Skips 13 slots: 28 + 1 + 13 = 42, the DispId of get_usu.
        /// </summary>
        void _VtblGap2_13();
        
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_usu();
        
        /// <summary>
        /// Skips 20 slots, giving 42 + 1 + 20 = 63.
        /// </summary>
        void _VtblGap3_20();
        
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_db_name_ax();
        
        /// <summary>
        /// Skips 19 slots, giving 63 + 1 + 19 = 83.
        /// </summary>
        void _VtblGap4_19();
        
        /// <summary>
        /// merr is marshaled both ways as a BSTR, so the callee may replace the caller's string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetVersDbAx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string merr);
        
        /// <summary>
        /// Skips 28 slots, giving 83 + 1 + 28 = 112, and changing any gap count shifts every later
        /// call.
        /// </summary>
        void _VtblGap5_28();
        
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool is_obj_log_empresa();
    }
}

#pragma warning restore 1591
