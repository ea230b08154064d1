/*
 * Declares a COM control interface by its IID. None of its methods uses PreserveSig, so a failing
 * HRESULT surfaces as an exception.
 */
using System;
using System.Runtime.InteropServices;

namespace App.Interop
{
    [Guid("B196B288-BAB4-101A-B69C-00AA00341D07")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleControl
    {
        void GetControlInfo([In, Out] ref object pCI);
        void OnMnemonic(ref object pMsg);
        void OnAmbientPropertyChange(int dispID);
        void FreezeEvents(bool bFreeze);
    }
}
