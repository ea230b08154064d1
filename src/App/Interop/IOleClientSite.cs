using System;
using System.Runtime.InteropServices;

namespace App.Interop
{
    /// <summary>
    /// The client site that IOleObject.SetClientSite receives. Member order must match the native slot
    /// order (save, moniker, container, show, show window, layout).
    /// </summary>
    [Guid("00000118-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleClientSite
    {
        void __nef2d127de37b942baad06145();
        void GetMoniker(int dwScope, int dwFlags, ref object ppmk);
        void __n5feceb66ffc86f38d952786c(ref object pDoc);
        void ShowObject();
        void __n4e07408562bedb8b60ce05c1(bool fEnabled);
        void RequestNewObjectLayout();
    }
}
