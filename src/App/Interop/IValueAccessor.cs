using System;
using System.Runtime.InteropServices;

namespace App.Interop
{
    /// <summary>
    /// Without PreserveSig, a failing HRESULT from any member becomes an exception.
    /// </summary>
    [Guid("B196B288-BAB4-101A-B69C-00AA00341D07")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IValueAccessor
    {
        void ReadValue([In, Out] ref object p0);
        void FetchValue(ref object p0);
        void SetFlags(int p0);
        void SetEnabled(bool p0);
    }
}
