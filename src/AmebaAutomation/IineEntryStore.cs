using System;
using App.Interop;

namespace AmebaAutomation
{
    /// <summary>
    /// いいね履歴
    /// </summary>
    public class IineEntryStore : EntryListBase
    {
    }
}
