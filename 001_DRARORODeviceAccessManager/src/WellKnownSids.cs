/*
 * SID strings; the ACE parsers compare against Administrators and Users to choose between Group
 * and User.
 */
namespace DRARORO.DeviceAccessManager
{
    public static class WellKnownSids
    {
        public const string Administrators = "S-1-5-32-544";
        public const string Users = "S-1-5-32-545";
        public const string Everyone = "S-1-1-0";
    }
}
