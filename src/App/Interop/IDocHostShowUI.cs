/*
 * Declares, by its fixed IID, the COM interface an embedded browser queries on its host so that
 * the host can replace the message boxes and help the browser would show.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App.Interop
{
    /// <summary>
    /// The IID and the IUnknown layout bind calls by vtable slot, so the methods must keep this
    /// declaration order.
    /// </summary>
    [Guid("C4D244B0-D43E-11CF-893B-00AA00BDCE1A")]
    [ComVisible(true)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDocHostShowUI
    {
        /// <summary>
        /// PreserveSig hands back the HRESULT as the int instead of throwing, so callers must check
        /// it. plResult is written back.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int ShowMessage(IntPtr hwnd, [In, MarshalAs(UnmanagedType.LPWStr)] string lpstrText, [In, MarshalAs(UnmanagedType.LPWStr)] string lpstrCaption, [In, MarshalAs(UnmanagedType.U4)] uint dwType, [In, MarshalAs(UnmanagedType.LPWStr)] string lpstrHelpFile, [In, MarshalAs(UnmanagedType.U4)] uint dwHelpContext, [In, Out] ref int plResult);
        /// <summary>
        /// Like ShowMessage, this returns the raw HRESULT, and ptMouse is marshalled by value as a
        /// struct.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int ShowHelp(IntPtr hwnd, [In, MarshalAs(UnmanagedType.LPWStr)] string pszHelpFile, [In, MarshalAs(UnmanagedType.U4)] uint uCommand, [In, MarshalAs(UnmanagedType.U4)] uint dwData, [In, MarshalAs(UnmanagedType.Struct)] POINT ptMouse, [MarshalAs(UnmanagedType.IDispatch), Out] object pDispatchObjectHit);
    }
}
