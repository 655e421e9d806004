/*
 * Checks a user's credentials and Windows accounts on the server. Zkontroluj decrypts the incoming
 * login and password, hashes the password together with the login and compares both with the
 * stored cUzivatel row; the remaining methods look up domain accounts through
 * System.DirectoryServices.AccountManagement to report existence, validate a password, read
 * account-control flags and list groups, and one returns the user list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Security;

namespace CYVETO.Rights
{
    /// <summary>
    /// Overeni hesla uzivatele (proti otisku ulozenemu v cUzivatel) a uctu Windows proti domene (adresarova sluzba).
    /// </summary>
    [ServerSide(ServerMode.Singleton)]
    internal class cOverHesloSingl : cBaseForSingl
    {
        /// <summary>
        /// Login a otisk hesla prichazeji zasifrovane (Cipher); shoduji-li se s uzivatelem cUzivatel_id, vraci true.
        /// </summary>
        [MethodSingl]
        public bool Zkontroluj(DBString login, DBString heslo, string cUzivatel_id, DBGuid sId)
        {
            Cipher cipher = new Cipher();
            string loginText = cipher.Decrypt(login.ToString());
            // The decrypted login is the second input of the hash, so the same password gives a
            // different hash for a different login.
            string hash = new PasswordTools().GetHash(cipher.Decrypt(heslo.ToString()), loginText);
            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL(cUzivatel_id, "cUzivatel", sId);
            // An unknown user id yields no rows and so false instead of an exception.
            if (dt.Rows.Count == 0)
                return false;
            DataRow r = dt.Rows[0];
            // The login matches case-insensitively, the hash only exactly.
            return string.Equals(r["login"].ToString(), loginText, StringComparison.OrdinalIgnoreCase)
                && r["heslo"].ToString() == hash;
        }

        private static UserPrincipal najdiUcet(string identity)
        {
            // Uses the domain of the current machine; FindByIdentity returns null when no account
            // matches.
            return UserPrincipal.FindByIdentity(new PrincipalContext(ContextType.Domain), identity);
        }

        /// <summary>
        /// Ucet Windows (DOMENA\jmeno) v domene existuje.
        /// </summary>
        [MethodSingl]
        public bool Authenticate(string identity)
        {
            return najdiUcet(identity) != null;
        }

        [MethodSingl]
        public bool Authenticate(string userName, string password, string domain)
        {
            // Validates against the named domain; the context is disposed after the single check.
            using (PrincipalContext pc = new PrincipalContext(ContextType.Domain, domain))
                return pc.ValidateCredentials(userName, password);
        }

        /// <summary>
        /// Priznak uctu, ktery brani prihlaseni (zamceny, heslo vyprselo), jinak priznaky userAccountControl.
        /// </summary>
        [MethodSingl]
        public UserAccountControlFlags GetUserAccountFlagStatus(string identity)
        {
            UserPrincipal up = najdiUcet(identity);
            // A missing account and an account with no flags both return NONE, so callers cannot
            // tell them apart.
            if (up == null)
                return UserAccountControlFlags.NONE;
            if (up.IsAccountLockedOut())
                return UserAccountControlFlags.LOCKOUT;
            DirectoryEntry de = up.GetUnderlyingObject() as DirectoryEntry;
            UserAccountControlFlags flags = UserAccountControlFlags.NONE;
            if (de != null && de.Properties.Contains("userAccountControl"))
                flags = (UserAccountControlFlags)Convert.ToInt32(de.Properties["userAccountControl"].Value);
            // An expired password takes precedence over all other flags; otherwise every flag from
            // userAccountControl is returned together.
            if ((flags & UserAccountControlFlags.PASSWORD_EXPIRED) != 0)
                return UserAccountControlFlags.PASSWORD_EXPIRED;
            return flags;
        }

        [MethodSingl]
        public List<string> GetUserGroups(string identity)
        {
            List<string> skupiny = new List<string>();
            UserPrincipal up = najdiUcet(identity);
            if (up != null)
                foreach (Principal p in up.GetAuthorizationGroups())
                    skupiny.Add(p.Name);
            return skupiny;
        }

        [MethodSingl]
        public DataSet VratSeznamUzivatelu(DBGuid sId)
        {
            return cBaseDataCommunication.VratDataSetZSQL("cUzivatel", sId);
        }
    }
}
