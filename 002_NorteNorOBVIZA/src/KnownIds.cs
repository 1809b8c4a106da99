/*
 * Fixed string ids for extensions, grouped by feature in nested static classes. They serve as the
 * id and parent id in ExtensionAttribute and WithExtensionMetadata, and as navigation targets.
 * GetChildrenExtensions matches ids by exact string equality, so a value must be reproduced
 * character for character, including case. Two entries must never share a value, or extensions
 * registered under either would be returned together as children. Every value is non-blank, as
 * both the ExtensionAttribute constructor and NavigationArgs require.
 */
namespace NorteNor.OBVIZA
{
    /// <summary>
    /// C# consts are copied into the code that references them. A changed value therefore reaches
    /// another assembly only after that assembly is rebuilt.
    /// </summary>
    public class KnownIds
    {
        /// <summary>
        /// The only id declared outside a feature group.
        /// </summary>
        public const string Content = "F06BF41A-882D-42B5-9C30-8948F62555F3";


        /// <summary>
        /// Pages and Tiles are distinct values, so extensions registered under one are not returned
        /// when looking up the other.
        /// </summary>
        public static class Authentication
        {
            public const string Pages = "31183B31-37D0-4AFA-B581-FDAC3E3A239D";
            public const string Tiles = "5DCAE828-9F33-4B7B-9E49-E26FC79961FB";
        }


        /// <summary>
        /// Inside this class the simple name Authentication means the constant below, not the
        /// sibling KnownIds.Authentication class, which has to be written out in full here.
        /// </summary>
        public static class Bluetooth
        {
            public const string Enrollment = "E3EF858C-57B4-43C3-97AD-EEEE604506DE";
            public const string Authentication = "53FAE1C8-B586-4AF7-A023-2361D8E407DB";
            public const string Settings = "87F792D5-82A4-4823-9CD4-518AD34A5BAE";
        }


        public static class Cards
        {
            public const string Enrollment = "65594616-0567-4307-ABF9-A5FF00A3705B";
            public const string Settings = "88C196D0-545E-4192-BBD0-E447D3165EC2";
            public const string AuthenticationSmartCard = "5E76674C-31B3-4FCF-877D-7CB1EFAF457F";
            public const string AuthenticationContactless = "5021D165-586A-4607-A557-CED5538B6557";
            public const string AuthenticationProximity = "C7605F3A-AD4F-4A88-9A8C-A817406D414D";
        }

        /// <summary>
        /// Inside KnownIds this nested Console hides System.Console. Code placed in KnownIds must
        /// write System.Console to reach the standard console.
        /// </summary>
        public static class Console
        {
            public const string Home = "E8DB6B0A-D1E1-451E-9C49-743417F98E18";
            public const string Menu = "30B2DCFE-86D5-42D5-BE6A-D05E6C4FE4D8";
            public const string Information = "A4B1D6E7-0B5C-4990-BD53-AC0F2C3B35C9";
            public const string Credentials = "4E05B933-90A5-42B5-AA08-8922A752973E";
        }

        /// <summary>
        /// Menu and Group hold distinct values, like the same pair in IdentitySecurity,
        /// IntelAuthenticate and Settings. Each can therefore act as a separate id or parent in the
        /// tree.
        /// </summary>
        public static class DeviceSecurity
        {
            public const string Menu = "406AE8A9-0004-4759-A81F-A359D5D77E8D";
            public const string Group = "F9F00C3B-9593-4674-A63B-5B60C3B92F68";
        }

        /// <summary>
        /// UserSettings and AdminSettings are different values, so their extensions are looked up
        /// separately.
        /// </summary>
        public static class Fingerprint
        {
            public const string Enrollment = "F002BDE8-9E48-4B90-997B-A3A1B2D81B23";
            public const string Authentication = "634B727E-D8A3-48B0-9321-997F80220021";
            public const string UserSettings = "DBAFB121-B951-43E7-AA5D-C5B52AFFAC78";
            public const string AdminSettings = "31C9A1FA-8AE9-4F61-87B9-6DA0F9790B95";
        }


        public static class IdentitySecurity
        {
            public const string Menu = "8D5F990F-F8E6-4544-9C7B-C2D8CD275721";
            public const string Group = "E5A9EB52-2CBE-495A-AC87-0CED6791425D";
        }


        public static class IntelAuthenticate
        {
            public const string Menu = "3BE4563F-C425-4509-9B19-645805DCE722";
            public const string Group = "9C24CF2B-8C52-4483-9D7C-ECBFCE641705";
        }

        public static class Management
        {
            public const string AdminPolicies = "1AB684C5-3E47-49EA-B9E0-DA77DD51B14A";
            public const string UserPolicies = "266A8B93-B197-40AA-A4B8-16FAC70422A8";
            public const string MyPolicies = "40122CE7-9E34-4387-991E-B227DED693C5";
            public const string SecurityFeatures = "CDAB0D90-DE34-45B2-AEE3-19DD500C355D";
        }


        public static class Password
        {
            public const string Enrollment = "B458A211-C028-4D53-A217-14C11513DA9B";
            public const string Authentication = "7F9F6B75-BB86-40B7-800B-1CBA299BED00";
        }


        public static class PasswordManger
        {
            public const string Profiles = "B54848C9-3A6F-4D23-B3A4-103F141E251E";
            public const string BrowserIntegration = "8EAD6ACB-5729-4B12-8FF9-8A4442B79005";
            public const string Import = "8E4A58A0-BFD0-45A2-9303-9CD511D25956";
            public const string Settings = "245F9A45-1222-42EE-A6FB-0C09B4A0FE91";
            public const string Backup = "2C9D7BC6-5CA0-4848-8BC3-95564481E871";
            public const string Restore = "6905E052-082B-49F1-AD7D-78F8F8750E09";
        }


        public static class Pin
        {
            public const string Enrollment = "80D9D31D-8AA7-4D15-950B-102F4C5863A1";
            public const string Authentication = "EA01AEF4-DD2D-482E-BD8D-D0B8A4143FB0";
            public const string Settings = "C1A30DCC-796B-4A7E-A1C5-6C306F0E0676";
        }


        public static class RecoveryQuestions
        {
            public const string Enrollment = "9DD640A2-FECF-4945-8D34-9350E8229650";
            public const string Settings = "A6A905F3-1243-468F-8748-24A05079C5C6";
        }

        /// <summary>
        /// Each Review variant has its own value, separate from Review itself. A child lookup under
        /// Review therefore returns nothing registered under ReviewAuthentication or the other
        /// variants.
        /// </summary>
        public static class SecuritySetup
        {
            public const string Next = "E0FAF2AE-1F8F-4866-B98A-417D2BB41331";
            public const string Back = "4247C9E4-305F-4B01-BA31-8AF672626FFF";
            public const string Review = "658ADCFA-EBAD-41C5-A800-CF68483829F6";
            public const string ReviewAuthentication = "AAE60FB3-CDEF-45D4-ACAE-BD007E0971D9";
            public const string ReviewRecovery = "A3C6B257-4E76-486D-BAEE-CA159AFFF04D";
            public const string ReviewSecurity = "BB2E9805-66DE-4592-83FE-D16484B7A08A";
            public const string ReviewIdentitySecurity = "60EF9BA4-17D8-4C24-9E9D-662E6DE5C19D";
        }


        public static class Settings
        {
            public const string Menu = "CD11F4EF-2A96-4EAA-B8DE-BE6CB001D5A4";
            public const string Group = "5BA71627-4CB4-4686-A523-D4F3B98C109D";
        }

        public static class VirtualCard
        {
            public const string Enrollment = "22E84DF0-D451-4C28-A1C4-A34B7AAE9D17";
            public const string Authentication = "E3F0B92F-05EA-49F4-B8A7-8B56A6F701E9";
        }
    }
}
