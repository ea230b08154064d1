using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App.Interop
{
    /// <summary>
    /// Calls go through the native method table by position, so reordering, inserting or removing a
    /// member calls the wrong slot.
    /// </summary>
    [Guid("C4D244B0-D43E-11CF-893B-00AA00BDCE1A")]
    [ComVisible(true)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDataResolver
    {
        /// <summary>
        /// PreserveSig hands back the HRESULT as the int instead of throwing, so callers must check
        /// it. p6 is written back.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int ResolveItem(IntPtr p0, [In, MarshalAs(UnmanagedType.LPWStr)] string p1, [In, MarshalAs(UnmanagedType.LPWStr)] string p2, [In, MarshalAs(UnmanagedType.U4)] uint p3, [In, MarshalAs(UnmanagedType.LPWStr)] string p4, [In, MarshalAs(UnmanagedType.U4)] uint p5, [In, Out] ref int p6);
        [return: MarshalAs(UnmanagedType.I4)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int CreateItem(IntPtr p0, [In, MarshalAs(UnmanagedType.LPWStr)] string p1, [In, MarshalAs(UnmanagedType.U4)] uint p2, [In, MarshalAs(UnmanagedType.U4)] uint p3, [In, MarshalAs(UnmanagedType.Struct)] SizeInfo p4, [MarshalAs(UnmanagedType.IDispatch), Out] object p5);
    }
}
