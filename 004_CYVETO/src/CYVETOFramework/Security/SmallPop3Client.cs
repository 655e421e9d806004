/*
 * Reads delivery-report messages from a POP3 mailbox over a raw TcpClient and matches them to sent
 * mail by an id that appears in the message text. Initialize logs in with values from
 * cParametry.DejHodnotu and retrieves messages one by one with RETR. Messages containing
 * "multipart/report" are kept in mailBox (parsed) and reportEml (raw) under the same zero-based
 * index; alternatively, when deleting, matching ones are removed with DELE. Get_RFC822_Fields and
 * parseMessageBasic turn raw text into a MailMessage carrying status and date in X-StatusS and
 * X-DateTimeS headers. DeliveryCheck reads those headers and caches results per id in mDictionary,
 * so Initialize must run first.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using System.Net.Mail;

namespace CYVETO.CYVETOFramework.Security
{
    public class SmallPop3Client
    {
        /// <summary>
        /// Static settings are shared by all instances and overwritten by each Initialize call.
        /// </summary>
        private static String pop3Server = null;
        private static String pop3User = null;
        private static String pop3Password = null;
        private static Int32 pop3Port = 110;

        private DBGuid _sessionID = null;

        /// <summary>
        /// Connection objects are kept in fields so that the finally block in Initialize can send
        /// QUIT and close them.
        /// </summary>
        protected TcpClient pClient = null;
        protected NetworkStream pNetworkStream = null;
        protected StreamReader pStreamReader = null;
        protected String pCRLF = "\r\n";
        protected Byte[] pSData = null;

        /// <summary>
        /// mailBox and reportEml use the same keys, the zero-based loop index from Initialize;
        /// mDictionary caches DeliveryCheck results by id.
        /// </summary>
        Dictionary<int, MailMessage> mailBox = new Dictionary<int, MailMessage>();
        Dictionary<String, MailObject> mDictionary = new Dictionary<string, MailObject>();

        Dictionary<int, string> reportEml = new Dictionary<int, string>();

        private class FieldRFC822
        {
            public string field;
            public string fieldValue;
            public DateTime deliveredAt;
            /// <summary>
            /// Holds a report failure text taken from the message body; an empty string means no
            /// failure was found.
            /// </summary>
            public string errorCode = string.Empty;
        }

        public SmallPop3Client(DBGuid sessionID)
        {
            _sessionID = sessionID;
        }

        private static Byte[] convertCommand(string cmd)
        {
            // ASCII encoding turns any non-ASCII character in a command, such as in a password,
            // into '?'.
            return (new System.Text.ASCIIEncoding()).GetBytes(cmd);
        }
        private static bool mimeb(String text)
        {
            // A line containing "--_000" is treated as the start of a MIME body; it makes
            // Get_RFC822_Fields stop.
            if (text.Contains("--_000"))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Returns the colon index when the line looks like "Name: value": the colon is neither
        /// absent nor first, text follows it, and no digit sits on either side. For example
        /// "Subject: Hi" gives 7, while "at 10:15" gives -1 because '0' precedes the colon.
        /// </summary>
        private static int isFieldX(String text)
        {
            int result = -1;

            int indexOfColon = text.IndexOf(':');

            if (indexOfColon != 0 && indexOfColon != -1 && indexOfColon + 1 < text.Trim().Length)
            {
                int i = 0;
                if (
                    int.TryParse(text[indexOfColon - 1].ToString(), out i)
                    ||
                    int.TryParse(text[indexOfColon + 1].ToString(), out i))
                {
                    result = -1;
                }
                else
                {
                    result = indexOfColon;
                }
            }
            return result;
        }

        private static List<FieldRFC822> Get_RFC822_Fields(String rawData)
        {
            Char[] linebreak = { '\r', '\n' };

            List<FieldRFC822> results = new List<FieldRFC822>();

            // Splitting on '\r' and '\n' separately leaves an empty string between the two
            // characters of each CRLF. That blank entry is what lets a field be emitted before the
            // next header begins.
            string[] data = rawData.Split(linebreak);

            int isflag = -1;
            int pv = 0;

            string fieldT = String.Empty;
            string fieldV = String.Empty;

            bool dbg = false;
            bool dbgm = false;

            bool cont = false;
            foreach (String text in data)
            {
                // A header line starts a new field; later non-header lines are appended while cont
                // is set. A field is emitted (dbg) only on a non-header line whose next line is a
                // header, or on the last line. For example, "To: a", "", "Subject: b" emits To=a
                // while processing the blank line.
                isflag = isFieldX(text);

                if (isflag != -1)
                {
                    fieldT = text.Substring(0, isflag);
                    if (text.Length > fieldT.Length) fieldV = text.Substring(isflag + 1).Trim();
                    cont = true;
                }
                else
                {
                    if (cont) fieldV += text;
                    if (pv + 1 < data.Length)
                    {
                        if (mimeb(data[pv + 1]))
                        {
                            // The loop breaks after this line is processed, so parsing ends at the
                            // first body boundary.
                            dbgm = true;
                        }
                        if (isFieldX(data[pv + 1]) != -1)
                        {
                            dbg = true;
                            cont = false;
                        }

                    }
                    else
                    {
                        dbg = true;
                        cont = false;
                    }                    
                }

                if (dbg)
                {
                    FieldRFC822 buffer = new FieldRFC822();
                    buffer.field = fieldT;
                    buffer.fieldValue = fieldV;
                    if (fieldT == "Content-Type")
                    {
                        if (fieldV.Contains("multipart/report"))
                        {
                            // The boundary starts 10 characters after "boundary", skipping
                            // `boundary="`, and ends one character before the next ';' or the end,
                            // dropping the closing quote. For example, with `multipart/report;
                            // boundary="abc"`, pos1 is 18 and pos5 is 32, so the substring starts
                            // at 28 with length (32-28)-0-1 = 3, giving "abc".
                            int pos1 = fieldV.IndexOf("boundary");
                            if (pos1 != -1)
                            {
                                int pos5 = fieldV.IndexOf(';', pos1 + 1);
                                if (pos5 == -1) pos5 = fieldV.Length;
                                string boundary = fieldV.Substring(pos1 + 10, (fieldV.Length - (pos1 + 10)) - (fieldV.Length - pos5) - 1).Trim();

                                // The search starts at pos5+1, an offset inside fieldV that is
                                // used against rawData. The slice examined begins at the second
                                // boundary occurrence and is as long as the gap between the first
                                // two occurrences.
                                int pos2 = rawData.IndexOf(boundary, pos5 + 1);
                                if (pos2 != -1)
                                {

                                    int pos3 = rawData.IndexOf(boundary, pos2 + 1);
                                    int dataLenght = pos3 - pos2;

                                    string workData = rawData.Substring(pos3, dataLenght);

                                    // Each later match overwrites the earlier one, so when several
                                    // codes appear the last matching check wins. For example, text
                                    // containing both "550" and "421" ends with the 421 text.
                                    if (workData.Contains("550"))
                                    {
                                        buffer.errorCode = "550 - Určená schránka není k dispozici.";
                                    }
                                    if (workData.Contains("551"))
                                    {
                                        buffer.errorCode = "551 - Uživatel není lokální.";
                                    }
                                    if (workData.Contains("552"))
                                    {
                                        buffer.errorCode = "552 - Uživatel nemá dostatek místa pro obdržení emailu.";
                                    }

                                    if (workData.Contains("553"))
                                    {
                                        buffer.errorCode = "553 - Uživatel není povolen.";
                                    }

                                    if (workData.Contains("554"))
                                    {
                                        buffer.errorCode = "554 - Transakce selhala.";
                                    }
                                    if (workData.Contains("521"))
                                    {
                                        buffer.errorCode = "521 - Doména neakceptuje email.";
                                    }
                                    if (workData.Contains("421"))
                                    {
                                        buffer.errorCode = "421 - Služba není k dispocizi.";
                                    }
                                }
                            }
                        }
                    }
                    //  550 - Určená schránka není k dispozici. 
                    //  551 - Uživatel není lokální. 
                    //  552 - Uživatel nemá dostatek místa pro obdržení emailu. 
                    //  553 - Uživatel není povolen. 
                    //  554 - Transakce selhala. 
                    //  521 - Doména neakceptuje email. 
                    //  421 - Služba není k dispozici. 

                    if (rawData.Contains("Action: failed"))
                    {
                        int pos4 = rawData.IndexOf("Action: failed");


                        if (rawData.Contains("Status:"))
                        {
                            int pos5 = rawData.IndexOf("Status:");
                            // The code takes the six characters after the first "Status:" and
                            // trims them; for example, "Status: 5.1.1" gives "5.1.1".
                            buffer.errorCode = rawData.Substring(pos5 + 7, 6).Trim();
                        }
                    }


                    results.Add(buffer);
                    dbg = false;
                }
                pv++;
                if (dbgm)
                {
                    break;
                }
            }
            return results;
        }
        private static MailMessage parseMessageBasic(String rawData)
        {
            MailMessage msg = new MailMessage();
            List<FieldRFC822> data = Get_RFC822_Fields(rawData);
            // Only the first parsed field's errorCode sets the status; an empty code is recorded
            // as "OK".
            if (data[0] != null)
            {
                if (String.IsNullOrEmpty(data[0].errorCode))
                    msg.Headers.Add("X-StatusS", "OK");
                else
                    msg.Headers.Add("X-StatusS", data[0].errorCode);
            }
            foreach (FieldRFC822 _frd in data)
            {
                if (_frd.field == "Subject") msg.Subject = _frd.fieldValue;
                if (_frd.field == "To") msg.To.Add(new MailAddress(_frd.fieldValue));
                if (_frd.field == "Date")
                {
                    DateTime dt;
                    // If the date cannot be parsed, dt stays DateTime.MinValue and that value is
                    // stored.
                    DateTime.TryParse(_frd.fieldValue, out dt);
                    msg.Headers.Add("X-DateTimeS", dt.ToString());
                }
            }

            return msg;
        }

        private static bool wasResultSuccess(String input, ref String message)
        {
            bool ret = false;

            // Success means the reply starts with "+OK". The rest of the reply is returned
            // trimmed; for example, "+OK 1234 octets" gives "1234 octets".
            if (input.Substring(0, 3).Equals("+OK"))
                ret = true;
            if (input.Length > 3)
            {
                message = input.Substring(3).Trim();
            }
            else
            {
                message = String.Empty;
            }
            return ret;
        }

        public Dictionary<int, MailMessage> MailBoxMessages
        {
            get { return mailBox; }
        }
        public Dictionary<String, MailObject> MailObjects
        {
            get { return mDictionary; }
        }
        /// <summary>
        /// Runs a full Initialize pass that removes, with DELE, each report message whose text
        /// contains any of the given ids; nothing is added to mailBox.
        /// </summary>
        public void DeleteFromServer(List<string> uids)
        {
            Initialize(true, uids);
        }

        /// <summary>
        /// A cached entry for uid is reused. Otherwise the first report whose Subject contains uid
        /// fills the result and is cached; later iterations then take the cached branch, so the
        /// first match wins. With no match, the result has delivered false and a null emlString,
        /// and nothing is cached.
        /// </summary>
        public MailObject DeliveryCheck(string uid)
        {
            MailObject result = new MailObject();

            result.delivered = false;
            result.emlString = null;
            foreach (int keyIndex in mailBox.Keys)
            {
                if (mDictionary.ContainsKey(uid))
                {
                    result = mDictionary[uid];
                }
                else
                {
                    if (mailBox[keyIndex].Subject.Contains(uid))
                    {
                        result.delivered = true;
                        result.emlString = reportEml[keyIndex];
                        DateTime deliveredAt;
                        DateTime.TryParse(mailBox[keyIndex].Headers["X-DateTimeS"].ToString(), out deliveredAt);
                        result.time = deliveredAt;
                        // Any X-StatusS other than "OK" turns the match into a failure carrying
                        // that status text.
                        if (mailBox[keyIndex].Headers["X-StatusS"].ToString() != "OK")
                        {
                            result.delivered = false;
                            result.error = mailBox[keyIndex].Headers["X-StatusS"].ToString();
                        }
                        if (!mDictionary.ContainsKey(uid))
                        {
                            mDictionary.Add(uid, result);
                        }
                    }
                }
            }
            return result;
        }

        public void Initialize()
        {
            Initialize(false, null);
        }

        public void Initialize(bool delete, List<string> uid)
        {

            pop3Server = cParametry.DejHodnotu("POP3ServerVypravna", _sessionID);
            // int.Parse throws if the stored port value is not numeric.
            pop3Port = int.Parse(cParametry.DejHodnotu("POP3PortVypravna", _sessionID));

            pop3User = cParametry.DejHodnotu("POP3UzivatelVypravna", _sessionID);
            pop3Password = cParametry.DejHodnotu(true, "POP3HesloVypravna", _sessionID);
            try
            {
                String message = String.Empty;
                bool result = false;

                // Each command is written as ASCII ending in CRLF, and exactly one reply line is
                // read; any reply without "+OK" throws.
                pClient = new TcpClient(pop3Server, pop3Port);
                pNetworkStream = pClient.GetStream();
                pStreamReader = new StreamReader(pClient.GetStream());

                pSData = convertCommand("USER " + pop3User + pCRLF);
                pNetworkStream.Write(pSData, 0, pSData.Length);
                result = wasResultSuccess(pStreamReader.ReadLine(), ref message);

                if (!result) throw new System.Exception("POP3 Server vrátil chybu : " + message);

                pSData = convertCommand("PASS " + pop3Password + pCRLF);
                pNetworkStream.Write(pSData, 0, pSData.Length);
                result = wasResultSuccess(pStreamReader.ReadLine(), ref message);

                if (!result) throw new System.Exception("POP3 Server vrátil chybu : " + message);

                pSData = convertCommand("STAT" + pCRLF);
                pNetworkStream.Write(pSData, 0, pSData.Length);
                result = wasResultSuccess(pStreamReader.ReadLine(), ref message);

                if (!result) throw new System.Exception("POP3 Server vrátil chybu : " + message);

                // The RETR reply is not checked for "+OK"; the text after its status is used
                // directly.
                pSData = convertCommand("RETR " + 1 + pCRLF);
                pNetworkStream.Write(pSData, 0, pSData.Length);
                result = wasResultSuccess(pStreamReader.ReadLine(), ref message);

                if (message == "")
                {
                    throw new System.Exception("POP3 Server vrátil chybu FirstHintException");
                }

                // The first space-separated number in the RETR 1 reply becomes the loop count
                // MAXIMUM.
                int MAXIMUM = int.Parse(message.Substring(0, message.IndexOf(" ")).Trim());

                bool deleteflag = false;

                for (int i = 0; i < MAXIMUM; i++)
                {
                    // This line is read but not added to sb. For the first message it is the first
                    // line after the +OK reply; for later messages it is the +OK reply to the RETR
                    // sent at the end of the previous pass.
                    string _current = pStreamReader.ReadLine();

                    string sb = string.Empty;
                    bool isReport = false;
                    deleteflag = false;
                    // A message ends at a line that is exactly ".", as POP3 multi-line replies do;
                    // that "." line is also appended to sb.
                    while (_current != ".")
                    {
                        _current = pStreamReader.ReadLine();

                        if (_current.Contains("multipart/report")) isReport = true;

                        // deleteflag is set if any line of the message contains any of the ids,
                        // and is reset for each message.
                        if (delete && uid.Count != 0)
                        {
                            foreach (string uidx in uid)
                            {
                                if (_current.Contains(uidx))
                                {
                                    deleteflag = true;
                                }
                            }
                        }
                        sb += _current + pCRLF;
                    }

                    if (isReport)
                    {
                        // A pass that deletes stores nothing, so it never fills mailBox or
                        // reportEml.
                        if (!delete)
                        {
                            mailBox.Add(i, parseMessageBasic(sb));
                            reportEml.Add(i, sb);
                        }

                        if (deleteflag)
                        {
                            // POP3 message numbers start at 1, so loop index i maps to message
                            // i+1. The DELE reply is read before the next RETR so that replies
                            // stay in order.
                            pSData = convertCommand("DELE " + (i + 1).ToString() + pCRLF);
                            pNetworkStream.Write(pSData, 0, pSData.Length);
                            result = wasResultSuccess(pStreamReader.ReadLine(), ref message);
                            deleteflag = false;
                        }
                    }

                    // This requests the next message, number i+2; its reply line is read at the
                    // start of the next pass.
                    pSData = convertCommand("RETR " + (i + 2).ToString() + pCRLF);
                    pNetworkStream.Write(pSData, 0, pSData.Length);

                }
            }
            catch (System.Exception fault)
            {
                throw fault;
            }
            finally
            {
                // QUIT is sent and one reply line is read whenever the stream is writable,
                // including after an exception.
                if (pNetworkStream != null && pNetworkStream.CanWrite)
                {
                    pSData = convertCommand("QUIT" + pCRLF);
                    pNetworkStream.Write(pSData, 0, pSData.Length);
                    String message = pStreamReader.ReadLine();

                    pNetworkStream.Close();
                    pStreamReader.Close();
                }
            }
        }
    }
}
