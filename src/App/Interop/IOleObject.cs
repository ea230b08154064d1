/*
 * Declares the core OLE embedding interface by its IID, bound by vtable slot in declaration order.
 * The other methods return void, so a failing HRESULT from them is thrown as an exception, while
 * IsUpToDate alone hands back the raw value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App.Interop
{
    [Guid("00000112-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleObject
    {
        void SetClientSite(IOleClientSite p0);
        void GetClientSite([In] [Out] ref IOleClientSite p0);
        void SetHostNames(object p0, object p1);
        void Close(int p0);
        void SetMoniker(int p0, object p1);
        void GetMoniker(int p0, int p1, object p2);
        void InitFromData(IDataObject p0, bool p1, int p2);
        void GetClipboardData(int p0, [In] [Out] ref IDataObject p1);
        void DoVerb(int p0, int p1, object p2, int p3, int p4, int p5);
        void EnumVerbs([In] [Out] ref object p0);
        void Update();
        /// <summary>
        /// PreserveSig lets the caller see the status code, including non-error results such as
        /// S_FALSE that a void signature would drop.
        /// </summary>
        [PreserveSig]
        int IsUpToDate();
        void GetUserClassID(int p0);
        void GetUserType(int p0, int p1);
        /// <summary>
        /// p1 is passed by reference as input only, so the callee reads the size without writing it
        /// back.
        /// </summary>
        void SetExtent(int p0, [In] ref System.Drawing.Size p1);
        void GetExtent(int p0, out System.Drawing.Size p1);
        void Advise(int p0, int p1);
        void Unadvise(object p0, int p1);
        void EnumAdvise(int p0);
        void GetMiscStatus(ref object p0);
        void SetColorScheme(int p0, int p1);
        void NotifyChange(object p0);
    }
}
