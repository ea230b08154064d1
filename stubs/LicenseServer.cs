// Stand-in for the licence server, which cannot be reached here. It accepts no key:
// every check is refused, so a copy stays unregistered.
namespace Licensing
{
    public static class LicenseServer
    {
        // Whether the server accepts this registration number and licence key.
        public static bool Verify(string regNo, string licenseKey)
        {
            return false;
        }
    }
}
