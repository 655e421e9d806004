/*
 * Builds and sends email through SmtpClient, taking the server and credentials from
 * cParametry.DejHodnotu for the session id passed to the constructor. Send and
 * SendWithoutNotification build a plain MailMessage and pass it to SendX. SendSigned first writes
 * the plain message to a pickup directory to get its raw bytes, wraps those bytes in a CMS
 * signature, then sends the signed message and returns its id, time and raw bytes. After a
 * synchronous send, SendX raises SendCompleteEvent with the Tag value and disposes any message
 * held in the m and msgx fields.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CYVETO.CYVETOFramework.Security
{
    public class EmailSender:IDisposable
    {
        /// <summary>
        /// Returned by SendSigned: Id is the GUID placed in the Message-ID header, DateSent is
        /// local time before sending, and Message holds the raw .eml bytes.
        /// </summary>
        public struct EmailObject
        {
            public string Id;
            public byte[] Message;
            public DateTime DateSent;
        }

        private DBGuid _sessionID = null;

        /// <summary>
        /// These SMTP settings are static, so every instance shares them and each send overwrites
        /// them.
        /// </summary>
        private static String smtpServer = null;
        private static String smtpUser = null;
        private static String smtpPassword = null;

        private static String smtpCert = null;

        /// <summary>
        /// Backing delegate for SendCompleteEvent; add and remove lock the instance, so
        /// subscription changes from several threads do not interleave.
        /// </summary>
        private SendCompletedEventHandler h;

        /// <summary>
        /// SendSigned keeps its messages here so that the finally block in SendX, or Dispose, can
        /// release them.
        /// </summary>
        private MailMessage m = null;
        private MailMessage msgx = null;
        private object tag = null;

        private bool isBodyHtml = false;

        public EmailSender(DBGuid sessionID)
        {
            _sessionID = sessionID;
        }

        public event SendCompletedEventHandler SendCompleteEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            { 
                h += value; 
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                h -= value; 
            }
        }

        public void SendX(MailMessage mailMessage, X509Certificate2[] clientCertificates)
        {
            // The settings are read again on every call, so a change made through cParametry takes
            // effect on the next send.
            smtpServer = cParametry.DejHodnotu("SMTPServerVypravna", _sessionID);
            smtpPassword = cParametry.DejHodnotu("SMTPHesloVypravna", _sessionID);
            smtpUser = cParametry.DejHodnotu("SMTPUzivatelVypravna", _sessionID);

            if (smtpServer == null) throw new System.Exception("Aktuální parametry SMTP serveru není možné použít pro odeslání emailu.");

            SmtpClient client = new SmtpClient(smtpServer);
            // Both null gives default credentials; a non-empty user gives explicit credentials
            // even with a null password; an empty user with a non-null password sets neither.
            if (smtpUser == null && smtpPassword == null)
                client.UseDefaultCredentials = true;
            else if (!String.IsNullOrEmpty(smtpUser))
                client.Credentials = new System.Net.NetworkCredential(smtpUser, smtpPassword);

            try
            {
                client.SendCompleted += new SendCompletedEventHandler(client_SendCompleted);
                // Send blocks until the server accepts the message. The handler is then called
                // directly with no error and tag as UserState, so subscribers hear only of sends
                // that succeeded.
                client.Send(mailMessage);
                client_SendCompleted(client, new AsyncCompletedEventArgs(null, false, tag));
            }
            catch (System.Exception ex)
            {
                // Every failure is rewrapped as a plain Exception carrying only the original
                // message text.
                throw new System.Exception("Chyba při odesílání emailu :" + ex.Message);
            }
            finally
            {
                // Runs whichever message was sent, so after SendSigned both m and msgx are
                // disposed and cleared here.
                if (m != null)
                {
                    m.Dispose();
                    m = null;
                }
                if (msgx != null)
                {
                    msgx.Dispose();
                    msgx = null;
                }
            }
        }

        // what to do when sending is complete !!
        protected void client_SendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (h != null) // someone is actively listening in on this one!!
                h(this, e);
        }

        /// <summary>
        /// Serializes a message by delivering it into a fixed subfolder of the InternetCache folder
        /// and reading back the .eml file; if several .eml files are present, the last one listed
        /// wins. The finally block deletes every file in that folder, including any it did not
        /// write.
        /// </summary>
        private byte[] getMeBytes(MailMessage message)
        {
            byte[] msg = null;
            string eliveTemp = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
            string elivePath = Path.Combine(eliveTemp, "FD744287-EEB4-47f6-A96D-178B71D71FCE");
            if (!Directory.Exists(elivePath))
                Directory.CreateDirectory(elivePath);
            try
            {
                SmtpClient client = new SmtpClient();
                client.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                client.PickupDirectoryLocation = elivePath;
                client.Send(message);

                string[] files = Directory.GetFiles(elivePath);
                foreach (string file in files)
                {
                    FileInfo fileinfo = new FileInfo(file);
                    if (fileinfo.Extension == ".eml")
                    {
                        msg = File.ReadAllBytes(Path.Combine(elivePath, file));
                    }
                }
            }
            finally
            {
                string[] files = Directory.GetFiles(elivePath);
                foreach (string file in files)
                {
                    File.Delete(file);
                }
            }
            return msg;
        }
        

        public void x()
        {
        }

        private MailMessage buildBasicMessage(String body,List<String> to, List<String> attachments, String from, String subj)
        {
            return buildBasicMessage(body, to, attachments, from, subj, true);
        }
        /// <summary>
        /// With noti true, the message requests a delivery notification on success. Each attachment
        /// entry is a file path that Attachment opens. IsBodyHtml is copied at build time, so set
        /// it before calling a send method.
        /// </summary>
        private MailMessage buildBasicMessage(String body, List<String> to, List<String> attachments, String from, String subj, bool noti)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine();
            sb.AppendLine(body);

            MailMessage m = new MailMessage();

            foreach (String _to in to)
            {
                m.To.Add(_to);
            }

            m.SubjectEncoding = System.Text.Encoding.UTF8;
            m.Body = body;
            m.From = new MailAddress(from);
            m.Subject = subj;
            
            if (noti)
                m.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess;

            if (attachments != null)
            {
                foreach (String _attach in attachments)
                {
                    m.Attachments.Add(new Attachment(_attach));
                }
            }
            m.IsBodyHtml = isBodyHtml;

            return m;
        }

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public bool IsBodyHtml
        {
            get { return isBodyHtml; }
            set { isBodyHtml = value; }
        }

        public EmailObject SendSigned(String body, List<String> to, List<String> attachments, String from, String subj)
        {
            // The value is used as the lookup key for GetCertificateFromStore, which fills certif
            // through the ref parameter.
            smtpCert = cParametry.DejHodnotu("dirElektronickaZnackaVypravna", _sessionID);

            EmailObject eo;
            eo = new EmailObject();
            string eliveTemp = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
            string elivePath = Path.Combine(eliveTemp, "FD744287-EEB4-47f6-A96D-178B71D71FCE");
            m = buildBasicMessage(body, to, attachments, from, subj);
            // These are the raw bytes of the unsigned message; they become the content that gets
            // signed.
            byte[] msg = getMeBytes(m);

            X509Certificate2 certif = null; 

            Cryptography crypto = new Cryptography();

            crypto.GetCertificateFromStore(smtpCert, ref certif);

            msgx = new MailMessage();

            foreach (String _to in to)
            {
                msgx.To.Add(_to);
            }

            msgx.From = new MailAddress(from);

            msgx.Subject = subj;

            System.Security.Cryptography.Pkcs.CmsSigner signer = new System.Security.Cryptography.Pkcs.CmsSigner(certif);
            // The ContentInfo is not detached, so the encoded blob contains the full plain message
            // as well as the signature.
            System.Security.Cryptography.Pkcs.SignedCms signedMessage = new System.Security.Cryptography.Pkcs.SignedCms(new System.Security.Cryptography.Pkcs.ContentInfo(msg));

            signedMessage.ComputeSignature(signer, false);
            byte[] signedBytes = signedMessage.Encode();

            string mg = Guid.NewGuid().ToString();

            MemoryStream ep1 = new MemoryStream(signedBytes);

            // The signed blob becomes the only view of msgx, typed as S/MIME signed-data; msgx has
            // no plain body.
            AlternateView av1 = new AlternateView(ep1, "application/pkcs7-mime; smime-type=signed-data;name=smime.p7m");
            msgx.AlternateViews.Add(av1);


            msgx.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess | DeliveryNotificationOptions.OnFailure | DeliveryNotificationOptions.Delay;
            // The same GUID is returned as eo.Id, so the caller can match later messages that
            // carry it.
            msgx.Headers.Add("Message-ID", "<" + mg + "@" + Environment.UserDomainName + ">");

            eo.DateSent = System.DateTime.Now;
            eo.Id = mg;

            // The bytes are captured through the pickup directory before SendX disposes msgx.
            byte[] sentmessage = getMeBytes(msgx);
            SendX(msgx, null);
            
            eo.Message = signedBytes;
            // This assignment replaces the signed bytes, so the caller receives the complete sent
            // .eml rather than the bare CMS blob.
            eo.Message = sentmessage;
            return eo;
        }

        public void Send(String body, List<String> to, List<String> attachments, String from, String subj)
        {
            MailMessage m = buildBasicMessage(body, to, attachments, from, subj);
            SendX(m, null);
        }

        public void SendWithoutNotification(String body, List<String> to, List<String> attachments, String from, String subj)
        {
            MailMessage m = buildBasicMessage(body, to, attachments, from, subj,false);
            SendX(m, null);
        }

        public void SendSignedAndStamped(String body, List<String> to, List<String> attachments, String from, String subj)
        {
            MailMessage m = buildBasicMessage(body, to, attachments, from, subj);


        }

        /// <summary>
        /// Releases any held messages and nulls the fields, so a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (m != null)
            {
                m.Dispose();
                m = null;
            }
            if (msgx != null)
            {
                msgx.Dispose();
                msgx = null;
            }
        }
    }
}
