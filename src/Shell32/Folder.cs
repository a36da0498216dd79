using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

//This file is for Shell32.dll

namespace Shell32
{
    /// <summary>
    /// COM shell folder interface; TypeIdentifier lets the type be embedded and matched by GUID
    /// without a separate Shell32 interop assembly.
    /// </summary>
    [ComImport, Guid("BBCBDE60-C3FF-11CE-8350-444553540000")]
    [TypeIdentifier]
    [DefaultMember("Title")]
    public interface Folder
    {
        [DispId(0)]
        string Title { [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        // Application, Parent and ParentFolder hold the next three vtable slots.
        void _VtblGap1_3();
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        FolderItems Items();
        // ParseName, NewFolder and MoveHere hold the three slots before CopyHere.
        void _VtblGap2_3();
        /// <summary>
        /// Both arguments travel as VARIANTs; vOptions may be omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020008)]
        void CopyHere([In, MarshalAs(UnmanagedType.Struct)] object vItem, [In, MarshalAs(UnmanagedType.Struct), Optional] object vOptions);
    }

    [Guid("744129E0-CBE5-11CE-8350-444553540000"), ComImport, TypeIdentifier]
    public interface FolderItems : IEnumerable
    {
        // Count, Application, Parent and Item hold the four slots before the enumerator.
        void _VtblGap1_4();
        /// <summary>
        /// DispId -4 is the COM enumerator member; the custom marshaler turns the returned
        /// IEnumVARIANT into an IEnumerator, so foreach works.
        /// </summary>
        [DispId(-4),
         MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
