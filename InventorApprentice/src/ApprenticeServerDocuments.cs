/*
 * Declares a COM interface for a collection of documents that is reached through dispatch IDs,
 * where the runtime forwards every call to the COM object behind it. Callers read one document by
 * integer index, the collection's type tag, or its size, or they walk it with foreach through
 * IEnumerable, whose enumerator is bridged from the COM side by a custom marshaler.
 */
namespace InventorApprentice
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("59D3FA3A-ACE0-11D3-B79A-0060B0F159EF")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    public interface ApprenticeServerDocuments : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Dispatch ID 0 makes this indexer the collection's default member for late-bound callers.
        /// The returned item is marshaled as a COM interface pointer, so each read hands back a
        /// runtime-wrapped COM object rather than a managed instance.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        ApprenticeServerDocument this[[System.Runtime.InteropServices.In()] int index]
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2130706435)]
        InventorApprentice.ObjectTypeEnum Type
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2130706435)]
            get;
        }
        
        /// <summary>
        /// The size is read from the COM object on every access, so it is never cached on the
        /// managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2130706438)]
        int Count
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2130706438)]
            get;
        }
        
        /// <summary>
        /// The custom marshaler turns the COM enumerator that the server returns into a managed
        /// IEnumerator, which is what lets foreach over the IEnumerable base reach the COM items.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFunc(((short)(1)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        System.Collections.IEnumerator GetEnumerator();
    }
}
