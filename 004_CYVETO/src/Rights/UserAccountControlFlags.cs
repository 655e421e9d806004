/*
 * Bit values of an account's userAccountControl attribute; several can be set at once, so a value
 * is tested by masking.
 */
using System;

namespace CYVETO.Rights
{
    /// <summary>
    /// Priznaky atributu userAccountControl uctu v adresarove sluzbe (cOverHesloSingl.GetUserAccountFlagStatus).
    /// </summary>
    [Flags]
    public enum UserAccountControlFlags
    {
        NONE = 0,
        SCRIPT = 0x1,
        ACCOUNTDISABLE = 0x2,
        HOMEDIR_REQUIRED = 0x8,
        LOCKOUT = 0x10,
        PASSWD_NOTREQD = 0x20,
        PASSWD_CANT_CHANGE = 0x40,
        NORMAL_ACCOUNT = 0x200,
        DONT_EXPIRE_PASSWORD = 0x10000,
        /// <summary>
        /// Each member is a single bit, so a raw value of 0x202 reads as ACCOUNTDISABLE combined
        /// with NORMAL_ACCOUNT.
        /// </summary>
        PASSWORD_EXPIRED = 0x800000
    }
}
