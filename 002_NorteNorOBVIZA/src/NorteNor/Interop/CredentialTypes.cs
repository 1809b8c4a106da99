/*
 * Flag values for credential kinds, each a distinct power of two, so several combine with bitwise
 * OR.
 */
using System;

namespace NorteNor.Interop
{
    [Flags]
    public enum CredentialTypes
    {
        /// <summary>
        /// None is zero, so HasFlag(None) is true for every value.
        /// </summary>
        None = 0,
        Password = 1,
        Pin = 2,
        Fingerprint = 4,
        SmartCard = 8,
        ContactlessCard = 16,
        ProximityCard = 32,
        Bluetooth = 64,
        VirtualCard = 128,
        RecoveryQuestions = 256
    }
}
