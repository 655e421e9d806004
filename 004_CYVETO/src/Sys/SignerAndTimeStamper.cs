/*
 * Declares an internal class whose sole member is an empty parameterless constructor.
 */
using System.Security.Cryptography.Xml;
using CYVETO.Sys;

namespace CYVETO.Sys
{
    class SignerAndTimeStamper
    {
        public SignerAndTimeStamper()
        {
        }
    }
}
