/*
 * Serializable access levels; the registry adapter writes AllowReadOnly as an allow and deny ACE
 * pair, and writes both Deny and AllowJita as deny ACEs.
 */
using System.Runtime.Serialization;

namespace DRARORO.DeviceAccessManager
{
    [DataContract]
    public enum DeviceAccessLevel
    {
        [EnumMember]
        Allow,             // 0
        [EnumMember]
        AllowFull,         // 1
        [EnumMember]
        AllowReadOnly,     // 2
        [EnumMember]
        AllowJita,         // 3 qualifier
        [EnumMember]
        Deny               // 4
    }
}
