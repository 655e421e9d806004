/*
 * Holds one delivery-check result: the raw report text, a delivered flag, an error text and the
 * delivery time.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

namespace CYVETO.CYVETOFramework.Security
{
    public class MailObject
    {
        public string emlString;
        public bool delivered;
        public string error;
        public DateTime time;
    }
}
