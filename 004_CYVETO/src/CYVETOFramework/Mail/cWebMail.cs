using System;
using System.Collections;
using System.Net.Mail;

namespace CYVETO.CYVETOFramework.Mail
{
    /// <summary>
    /// Zajišťuje rozeslání e-mailu přes SMTP server. Zahrnuje správu zpráv a příloh.
    /// </summary>
    public class cWebMail
    {
        /// <summary>
        /// Recreated on every SendMail call and disposed in that call's finally block.
        /// </summary>
        private MailMessage mail;
        private string strSmtpServer = null;
        private DBGuid sessionId = null;
        private DBString loginName = null;

        /// <summary>
        /// Konstruktor objektu pro práci s e-mailovými zprávami
        /// </summary>
        /// <param name="SMTPmailServer">Jméno SMTP serveru </param>
        public cWebMail(string SMTPmailServer)
        {
            strSmtpServer = SMTPmailServer;
        }

        public cWebMail(DBGuid sessionId, DBString loginName)
        {
            this.loginName = loginName;
            this.sessionId = sessionId;
            // In this constructor the SMTP server name comes from the parameter store for the
            // given session.
            strSmtpServer = cParametr.DejHodnotu("OO", "GC", "SMTPmailServer", this.sessionId);
        }


        /// <summary>
        /// Slouží k poslání e-mailu
        /// </summary>
        /// <param name="fromValue">Odesílatel e-mailu.</param>
        /// <param name="toValue">Adresáti do kolonky Komu.</param>
        /// <param name="ccValue">Adresáti do kolonky Kopie</param>
        /// <param name="subjectValue">Předmět.</param>
        /// <param name="bodyValue">Tělo zprávy.</param>
        /// <param name="attachments">Seznam příloh.</param>
        /// <param name="priority">Priorita zprávy.</param>
        public void SendMail(string fromValue, string toValue, string ccValue, string subjectValue, string bodyValue, Hashtable attachments, MailPriority priority)
        {
            //new instance of MailMessage class
            mail = new MailMessage();
            //set the from property
            mail.From = new MailAddress(fromValue);
            //set the recipiant of the email
            mail.To.Add(new MailAddress(toValue));
            //set the cc of the email
            if (ccValue != null && ccValue.Length > 0) mail.CC.Add(new MailAddress(ccValue));
            //set the subject of the email
            mail.Subject = subjectValue;
            // At this point To and CC hold at most one address each, because MailAddress parses a
            // single address. A null or empty ccValue adds no copy.
            mail.Body = bodyValue;
            mail.Priority = priority;//set priority
            mail.IsBodyHtml = false;
            //if have attachments, add it!
            if (attachments != null)
            {
                if (attachments.Count > 0)
                {
                    // Only the keys are used, as attachment file paths; the values of the
                    // Hashtable are ignored.
                    System.Collections.IDictionaryEnumerator mEnumerator = attachments.GetEnumerator();
                    while (mEnumerator.MoveNext()) mail.Attachments.Add(new Attachment(mEnumerator.Key.ToString()));
                }
            }
            SmtpClient smtp = new SmtpClient(strSmtpServer);

            try
            {
                smtp.Send(mail);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                smtp.Dispose();
                // Disposing the message also disposes its attachments and releases their files.
                mail.Dispose();
            }
        }
    }
}
