/*
 * Reads a dBASE-style file into a DataTable and writes a DataTable out in the same layout. Reading
 * takes the 32-byte header, then 32-byte field descriptors up to the 0x0D terminator. It turns
 * those into typed columns, seeks to headerLen and decodes each fixed-length record field by
 * field. Writing turns a FieldDescription list into descriptors and derives the record and header
 * lengths, then writes the header, the descriptors, the rows and a closing 0x1A byte in that
 * order. Text uses a caller-chosen encoding that maps to and from the header's language byte, with
 * code pages 852 and 1250 recognised.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using CYVETO.CYVETOFramework.Attribute;
using System.Data;

namespace CYVETO.CYVETOFramework
{
    [ServerSide(ServerMode.ServerExecution)]
    class DBF_worker : cBaseForSingl
    {
        #region Hlavička DBF souboru
        /// <summary>
        /// Hlavička souboru
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        struct DBFHeader
        {
            /// <summary>
            /// With Pack = 1 these fields add up to exactly 32 bytes, which is the size
            /// VratTabulkuZDBF reads for the header via Marshal.SizeOf. NactiHlavicku and
            /// ZapisHlavicku read and write them one by one in this same order, so all three must
            /// stay in step if a field changes.
            /// </summary>
            public byte version;                // version information
            public byte updateYear;             // last update year
            public byte updateMonth;            // last update month 
            public byte updateDay;              // last update day 
            public Int32 numRecords;            // number of records
            public Int16 headerLen;             // header position
            public Int16 recordLen;             // record(row) length
            public Int16 reserved1;             // reserved bits (zero fill), 
            public byte incompleteTrans;        // incomplete transaction, 
            public byte encryptionFlag;         // encryption flag  
            public Int32 reserved2;             // Free record thread (not yet in use), reserved dBASE III PLUS, 
            public Int64 reserved3;             // reserved dBASE III PLUS, Multi-User dBASE,
            public byte MDX;                    // MDX identifier
            public byte language;               // language identifier
            public Int16 reserved4;             // reserved bits (zero fill)
        }
        /// <summary>
        /// Hlavička každého záznamu
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        struct FieldDescriptor
        {
            /// <summary>
            /// field name in ASCII zero-filled
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string fieldName;

            /// <summary>
            /// field type in ASCII : (C)haracter, (N)umeric, (L)ogical, (M)emo, (D)ate
            /// </summary>
            public char fieldType;

            /// <summary>
            /// field data address
            /// </summary>
            public Int32 address;

            /// <summary>
            /// field length in binary
            /// </summary>
            public byte fieldLen;

            /// <summary>
            /// field decimal count in binary
            /// </summary>
            public byte count;

            /// <summary>
            /// reserved (all zeros)
            /// </summary>
            public short reserved1;

            /// <summary>
            /// work area ID
            /// </summary>
            public byte workArea;

            /// <summary>
            /// reserved (all zeros)
            /// </summary>
            public short reserved2;

            /// <summary>
            /// Flag indicating field is part of an index
            /// </summary>
            public byte flag;

            /// <summary>
            /// reserved (all zeros)
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] reserved3;

            /// <summary>
            /// Production MDX field flag; (0x01 if field has an index tag in the production MDX file, 0x00 if not)
            /// </summary>
            public byte indexFlag;
        }
        #endregion

        /// <summary>
        /// Returns one row per record, or only per non-deleted record unless nacistISmazaneZaznamy
        /// is true. When vzitKodovaniZHlavicky is true, the _kodovani argument is replaced by the
        /// encoding derived from the header's language byte; that encoding is used only for
        /// character fields. Fields whose type is not N, C, D or L get no column.
        /// </summary>
        [MethodSinglAttribute]
        public DataTable VratTabulkuZDBF(string _fileName, bool vzitKodovaniZHlavicky, Encoding _kodovani, bool nacistISmazaneZaznamy)
        {
            DataTable dt = new DataTable();
            // A missing file fails here, before any stream is opened, so the finally block below
            // has nothing to close.
            if (!File.Exists(_fileName))
            {
                throw new Exception("Neexistuje soubor pro načtení DBF.");
            }
            BinaryReader dbfReader = null;
            try
            {
                dbfReader = new BinaryReader(File.OpenRead(_fileName));
                // Marshal.SizeOf gives 32 for the packed header, so this takes the fixed header
                // block from the start of the file; a shorter file yields a shorter buffer and
                // NactiHlavicku then hits the end of its stream and throws.
                byte[] buffer = dbfReader.ReadBytes(Marshal.SizeOf(typeof(DBFHeader)));

                // Načte hlavičku
                DBFHeader header = new DBFHeader();
                NactiHlavicku(ref header, buffer);
                if (vzitKodovaniZHlavicky)
                {
                    // Language byte 0x64 gives code page 852; 0xC8, 0 and every other value give
                    // 1250.
                    _kodovani = prevedDBFLanguageNaEncoding(header.language);
                }

                // Načte popis jednotlivých polí
                List<FieldDescriptor> list_FieldDescriptor = new List<FieldDescriptor>();
                // Descriptors are read in 32-byte steps until the next byte is the 0x0D
                // terminator, so the list holds one entry per field in file order; for a file
                // written by VytvorSoubor that is (headerLen - 33) / 32 entries. A file without
                // the terminator runs to the end of the stream, where parsing the next descriptor
                // throws.
                while (!(dbfReader.PeekChar() == 0x0D))
                {
                    buffer = dbfReader.ReadBytes(Marshal.SizeOf(typeof(FieldDescriptor)));
                    this.NactiPopisZaznamu(ref list_FieldDescriptor, buffer);
                }

                // Z popisu polí vytvoří sloupce
                DataColumn col = null;
                foreach (FieldDescriptor f in list_FieldDescriptor)
                {
                    col = null;
                    // The type letter picks the column type and the descriptor's name becomes the
                    // column name, which the record loop below uses to address cells; two fields
                    // with the same name make Columns.Add throw.
                    switch (f.fieldType)
                    {
                        case 'N': col = new DataColumn(f.fieldName, typeof(decimal)); break;
                        case 'C': col = new DataColumn(f.fieldName, typeof(string)); break;
                        case 'D': col = new DataColumn(f.fieldName, typeof(DateTime)); break;
                        case 'L': col = new DataColumn(f.fieldName, typeof(bool)); break;
                        case 'M': break;
                    }
                    if (col != null) dt.Columns.Add(col);
                }

                // Posune se na začátek dat
                dbfReader.BaseStream.Seek(header.headerLen, SeekOrigin.Begin);
                // Data is located by seeking to headerLen rather than continuing after the
                // terminator, so any bytes the header counts beyond the descriptors are skipped.
                for (int record = 0; record <= header.numRecords - 1; record++)
                {
                    /// <summary>
                    /// Each record is read as one recordLen block and parsed from its own stream,
                    /// so however many bytes the field cases consume, the next record still starts
                    /// at the right offset.
                    /// </summary>
                    buffer = dbfReader.ReadBytes(header.recordLen);
                    var recordBinaryReader = new BinaryReader(new MemoryStream(buffer));

                    // Načte znak, zda je záznam smazaný
                    byte cDel = recordBinaryReader.ReadByte();
                    // 42 je '*', tj. smazaný záznam
                    bool isDeleted = false;
                    if (cDel == 42) isDeleted = true;

                    /// <summary>
                    /// Records flagged '*' are skipped when nacistISmazaneZaznamy is false; their
                    /// bytes were already read, so the file position is unaffected.
                    /// </summary>
                    if (nacistISmazaneZaznamy == true || isDeleted == false)
                    {
                        // Naplní hodnotami řádky záznamu
                        DataRow dr = dt.NewRow();
                        foreach (FieldDescriptor f in list_FieldDescriptor)
                        {
                            switch (f.fieldType)
                            {
                                case 'N':
                                    // Numeric text is read as ASCII, stripped of NULs and spaces,
                                    // and its dot turned into a comma before decimal.TryParse,
                                    // which uses the current culture; for example "  12.50"
                                    // becomes "12,50". A value that fails to parse, an all-blank
                                    // field included, is stored as 0, not as DBNull.
                                    string s = Encoding.ASCII.GetString(recordBinaryReader.ReadBytes(f.fieldLen));
                                    s = s.Trim(new char[] { '\x0' }).Trim().Replace(".", ",");
                                    decimal num = 0;
                                    decimal.TryParse(s, out num);
                                    dr[f.fieldName] = num;
                                    break;
                                // Bytes are decoded with the chosen encoding, then spaces and NUL
                                // padding are trimmed; an all-blank field becomes an empty string.
                                case 'C': dr[f.fieldName] = _kodovani.GetString(recordBinaryReader.ReadBytes(f.fieldLen)).Trim().Trim(new char[] { '\x0' }); break;
                                case 'D':
                                    // Dates take eight ASCII bytes as YYYYMMDD, whatever fieldLen
                                    // says.
                                    string year = Encoding.ASCII.GetString(recordBinaryReader.ReadBytes(4));
                                    string month = Encoding.ASCII.GetString(recordBinaryReader.ReadBytes(2));
                                    string day = Encoding.ASCII.GetString(recordBinaryReader.ReadBytes(2));
                                    // Rok, měsíc a den jsou prázdné => tj. zaznam je null
                                    dr[f.fieldName] = DBNull.Value;
                                    try
                                    {
                                        // The cell stays DBNull unless the year parses to more
                                        // than 1900 and the three parts form a valid date. Blanks
                                        // make int.Parse throw and an impossible month or day
                                        // makes the DateTime constructor throw; both are caught
                                        // and leave the cell null. A year of 0000 fails the 1900
                                        // test and also stays null.
                                        if (int.Parse(year) > 1900)
                                        {
                                            // Pokud je rok, měsíc a den "nějak" vyplněný => nastaví sloupec v DataRow
                                            // Jakákoliv jiná kombinace, jako např. 0101010101 je chybná
                                            dr[f.fieldName] = new DateTime(int.Parse(year), int.Parse(month), int.Parse(day));
                                        }
                                    }
                                    catch
                                    {
                                        // Pokud v tomhle bloku nastane chyba, nechám rovnou prázdný sloupec
                                    }
                                    break;
                                case 'L':
                                    // Only the byte 0x59 ('Y') gives true; every other byte, a
                                    // blank included, gives false. One byte is consumed whatever
                                    // fieldLen says.
                                    if (0x59 == recordBinaryReader.ReadByte())
                                    {
                                        dr[f.fieldName] = true;
                                    }
                                    else
                                    {
                                        dr[f.fieldName] = false;
                                    }
                                    break;
                                // Memo fields and unknown types are passed over by reading
                                // fieldLen bytes, which keeps the following fields in place.
                                default:
                                    // nevím co s tím
                                    recordBinaryReader.ReadBytes(f.fieldLen);
                                    break;
                            }
                        }
                        // The row is added only after every field of the record has been filled.
                        recordBinaryReader.Close();
                        dt.Rows.Add(dr);
                    }
                }

            }
            catch (Exception)
            {
                // The exception is rethrown unchanged; the finally block closes the file reader on
                // both the success and the failure path.
                throw;
            }
            finally
            {
                if (dbfReader != null)
                {
                    dbfReader.Close();
                }
            }

            return dt;
        }

        /// <summary>
        /// Writes _dt_import to a file named _nazev inside _adresar under the application's
        /// AdresarKterySeNemaze directory, with the layout taken from _list_FieldDescription and
        /// text encoded with _kodovani. The path is checked before anything is created, and an
        /// existing file of that name is replaced.
        /// </summary>
        [MethodSinglAttribute]
        public void VytvorSoubor(DataTable _dt_import, string _nazev, string _adresar, List<FieldDescription> _list_FieldDescription, System.Text.Encoding _kodovani)
        {
            string zakladniAdresar = Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze);
            // Both the subdirectory and the final file path must resolve inside the base
            // directory. An _adresar or _nazev that climbs out with .. or is itself rooted
            // resolves elsewhere, so it is rejected before any directory or file is created.
            if (!JeUvnitrAdresare(zakladniAdresar, Path.Combine(zakladniAdresar, _adresar))
                || !JeUvnitrAdresare(zakladniAdresar, Path.Combine(Path.Combine(zakladniAdresar, _adresar), _nazev)))
            {
                throw new Exception("Cesta k souboru DBF leží mimo povolený adresář.");
            }

            // The directory is checked and created through cReadServerFile_Proxy using the path
            // relative to the application directory, whereas the file below is opened with the
            // full path.
            if (!cReadServerFile_Proxy.DirectoryExists(Path.Combine(Enviroment.AdresarKterySeNemaze, _adresar)))
            {
                cReadServerFile_Proxy.DirectoryCreate(Path.Combine(Enviroment.AdresarKterySeNemaze, _adresar));
            }
            
            string fullFileName = Path.Combine(Path.Combine(Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze), _adresar), _nazev);

            FileStream _dbfFileStream = null;
            try
            {
                int pocetAbsolutnichZaznamu = _dt_import.Rows.Count;

                // adr is reset by VytvorPopisZaznamu and comes back as the record length: 1 for
                // the deletion flag plus the sum of all field lengths.
                short adr = 1;
                List<FieldDescriptor> list_FieldDescriptor = new List<FieldDescriptor>();

                DBFHeader header = new DBFHeader();
                byte _language = this.prevedEncodingNaDBFLanguage(_kodovani);
                this.VytvorHlavicku(ref header, _language);
                this.VytvorPopisZaznamu(ref list_FieldDescriptor, ref adr, _list_FieldDescription);

                header.numRecords = _dt_import.Rows.Count;
                header.recordLen = adr;
                // The header length is the 32-byte main header, plus 32 bytes per field
                // descriptor, plus one byte for the 0x0D terminator; for 12 fields that is (12 +
                // 1) * 32 + 1 = 417. Convert.ToInt16 throws above 32767, that is, for more than
                // 1022 fields.
                header.headerLen = System.Convert.ToInt16(((_list_FieldDescription.Count + 1) * 32) + 1);

                // FileMode.Create truncates any existing file of the same name.
                _dbfFileStream = new FileStream(fullFileName, FileMode.Create);
                // The order header, descriptors, data must hold. Readers take headerLen as the
                // offset of the first record, so the bytes written before ZapisDat must add up to
                // exactly that value.
                this.ZapisHlavicku(header, _dbfFileStream);
                this.ZapisPopisuZaznamu(list_FieldDescriptor, _dbfFileStream);
                this.ZapisDat(_dbfFileStream, _list_FieldDescription, _dt_import, _kodovani);

                _dbfFileStream.Flush();
                _dbfFileStream.Close();
            }
            catch (Exception)
            {
                // The stream is closed on failure before rethrowing; on success it was flushed and
                // closed above.
                if (_dbfFileStream != null) _dbfFileStream.Close();
                throw;
            }

        }

        /// <summary>
        /// Resolves both paths to absolute form and checks, case-insensitively, that cesta lies
        /// within zakladniAdresar. Appending a trailing separator to both makes the base itself
        /// count as inside, and keeps a sibling such as base + "X" from matching by prefix. An
        /// empty string stands for the current directory.
        /// </summary>
        private static bool JeUvnitrAdresare(string zakladniAdresar, string cesta)
        {
            string zaklad = Path.GetFullPath(zakladniAdresar.Length == 0 ? "." : zakladniAdresar);
            if (!zaklad.EndsWith(Path.DirectorySeparatorChar.ToString())) zaklad += Path.DirectorySeparatorChar;
            string plna = Path.GetFullPath(cesta.Length == 0 ? "." : cesta);
            if (!plna.EndsWith(Path.DirectorySeparatorChar.ToString())) plna += Path.DirectorySeparatorChar;
            return plna.StartsWith(zaklad, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns a fixed list of twelve field definitions of types C, N and D, in the form
        /// VytvorSoubor accepts as _list_FieldDescription.
        /// </summary>
        private List<FieldDescription> createFieldDescriptors()
        {
            List<FieldDescription> _fieldList = new List<FieldDescription>();
            _fieldList.Add(new FieldDescription("EVID_CIS", "Evid_cis", 'C', 10));
            _fieldList.Add(new FieldDescription("NAZEV", "Nazev", 'C', 150));
            _fieldList.Add(new FieldDescription("KOD_RA", "Kod_ra", 'C', 5));
            _fieldList.Add(new FieldDescription("R", "R", 'N', 20, 3));
            _fieldList.Add(new FieldDescription("DATZAP", "Datzap", 'D', 8));
            _fieldList.Add(new FieldDescription("ICO", "Ico", 'C', 8));
            _fieldList.Add(new FieldDescription("ROD_CIS", "Rod_cis", 'C', 10));
            _fieldList.Add(new FieldDescription("INVESTOR", "Ucastnik", 'C', 150));
            _fieldList.Add(new FieldDescription("ROK", "Rok", 'N', 5));
            _fieldList.Add(new FieldDescription("UZEMI", "Uzemi", 'C', 6));
            _fieldList.Add(new FieldDescription("ALOKACE", "Alokace", 'C', 1));
            _fieldList.Add(new FieldDescription("DATVYP", "Datvyp", 'D', 8));
            return _fieldList;
        }

        /// <summary>
        /// Vytvoří hlavičku dbf souboru.
        /// </summary>
        /// <param name="Header"></param>
        private void VytvorHlavicku(ref DBFHeader hlavicka, byte language)
        {
            // Fills a header for a new file with version 3, the current date as the last-update
            // day and the given language byte. Record count and both lengths are left at 0 here;
            // VytvorSoubor sets them after the field descriptors are built.
            DateTime dtnow = DateTime.Now;
            string vyear = dtnow.Year.ToString();
            vyear = vyear.Substring(vyear.Length - 2, 2);
            hlavicka.version = 3;
            // The year byte is the last two digits of the current year taken as a number.
            // BitConverter's first byte is the low byte on a little-endian machine, so such small
            // values pass through unchanged, as do month and day.
            hlavicka.updateYear = BitConverter.GetBytes(int.Parse(vyear))[0];
            hlavicka.updateMonth = BitConverter.GetBytes(dtnow.Month)[0];
            hlavicka.updateDay = BitConverter.GetBytes(dtnow.Day)[0];
            hlavicka.numRecords = 0;
            hlavicka.headerLen = 0;
            hlavicka.recordLen = 0;
            hlavicka.reserved1 = 0;
            hlavicka.incompleteTrans = 0;
            hlavicka.encryptionFlag = 0;
            hlavicka.reserved2 = 0;
            hlavicka.reserved3 = 0;
            hlavicka.MDX = 0;
            hlavicka.language = language;
            hlavicka.reserved4 = 0;
        }

        /// <summary>
        /// Načte hodnoty hlavičky.
        /// </summary>
        /// <param name="buffer"></param>
        private void NactiHlavicku(ref DBFHeader hlavicka, byte[] buffer)
        {
            // Reads the 32 header bytes in the same field order and widths ZapisHlavicku writes;
            // BinaryReader always reads multi-byte values little-endian.
            BinaryReader headerReader = new BinaryReader(new MemoryStream(buffer));
            hlavicka.version = headerReader.ReadByte();
            hlavicka.updateYear = headerReader.ReadByte();
            hlavicka.updateMonth = headerReader.ReadByte();
            hlavicka.updateDay = headerReader.ReadByte();
            hlavicka.numRecords = headerReader.ReadInt32();
            hlavicka.headerLen = headerReader.ReadInt16();
            hlavicka.recordLen = headerReader.ReadInt16();
            hlavicka.reserved1 = headerReader.ReadInt16();
            hlavicka.incompleteTrans = headerReader.ReadByte();
            hlavicka.encryptionFlag = headerReader.ReadByte();
            hlavicka.reserved2 = headerReader.ReadInt32();
            hlavicka.reserved3 = headerReader.ReadInt64();
            hlavicka.MDX = headerReader.ReadByte();
            hlavicka.language = headerReader.ReadByte();
            hlavicka.reserved4 = headerReader.ReadInt16();
        }

        /// <summary>
        /// Zapíše záhlaví dbf souboru.
        /// </summary>
        /// <param name="hlavicka"></param>
        /// <param name="writeStream"></param>
        private void ZapisHlavicku(DBFHeader hlavicka, FileStream writeStream)
        {
            writeStream.WriteByte(hlavicka.version);
            writeStream.WriteByte(hlavicka.updateYear);
            writeStream.WriteByte(hlavicka.updateMonth);
            writeStream.WriteByte(hlavicka.updateDay);
            // Multi-byte fields are written through BitConverter, which uses the machine's byte
            // order, while NactiHlavicku reads them back with BinaryReader's little-endian order;
            // the whole header comes to 32 bytes.
            writeStream.Write(BitConverter.GetBytes(hlavicka.numRecords), 0, 4);
            writeStream.Write(BitConverter.GetBytes(hlavicka.headerLen), 0, 2);
            writeStream.Write(BitConverter.GetBytes(hlavicka.recordLen), 0, 2);
            writeStream.Write(BitConverter.GetBytes(hlavicka.reserved1), 0, 2);
            writeStream.WriteByte(hlavicka.incompleteTrans);
            writeStream.WriteByte(hlavicka.encryptionFlag);
            writeStream.Write(BitConverter.GetBytes(hlavicka.reserved2), 0, 4);
            writeStream.Write(BitConverter.GetBytes(hlavicka.reserved3), 0, 8);
            writeStream.WriteByte(hlavicka.MDX);
            writeStream.WriteByte(hlavicka.language);
            writeStream.Write(BitConverter.GetBytes(hlavicka.reserved4), 0, 2);
        }


        /// <summary>
        /// Vytvoří popis záznamů.
        /// </summary>
        /// <param name="list_FieldDescriptor"></param>
        /// <param name="Header"></param>
        private void NactiPopisZaznamu(ref List<FieldDescriptor> _list_FieldDescriptor, byte[] buffer)
        {
            // Parses one 32-byte descriptor block into a FieldDescriptor and appends it to the
            // caller's list, so the list ends up in file order.
            FieldDescriptor fieldDescriptor = new FieldDescriptor();
            BinaryReader fieldDescriptorReader = new BinaryReader(new MemoryStream(buffer));
            // The 11-byte name is NUL-padded on disk, so the NULs are trimmed off to give the
            // column name.
            fieldDescriptor.fieldName = System.Text.Encoding.ASCII.GetString(fieldDescriptorReader.ReadBytes(11)).Trim(new char[] { '\x0' });
            // ReadChar decodes one character with the reader's default UTF-8 decoding, which
            // consumes a single byte for an ASCII type letter.
            fieldDescriptor.fieldType = fieldDescriptorReader.ReadChar();
            fieldDescriptor.address = fieldDescriptorReader.ReadInt32();
            fieldDescriptor.fieldLen = fieldDescriptorReader.ReadByte();
            fieldDescriptor.count = fieldDescriptorReader.ReadByte();
            fieldDescriptor.reserved1 = fieldDescriptorReader.ReadInt16();
            fieldDescriptor.workArea = fieldDescriptorReader.ReadByte();
            fieldDescriptor.reserved2 = fieldDescriptorReader.ReadInt16();
            fieldDescriptor.flag = fieldDescriptorReader.ReadByte();
            fieldDescriptor.reserved3 = fieldDescriptorReader.ReadBytes(7);
            fieldDescriptor.indexFlag = fieldDescriptorReader.ReadByte();
            _list_FieldDescriptor.Add(fieldDescriptor);
        }

        /// <summary>
        /// Vytvoří popis záznamů.
        /// </summary>
        /// <param name="list_FieldDescriptor"></param>
        /// <param name="Address"></param>
        private void VytvorPopisZaznamu(ref List<FieldDescriptor> _list_FieldDescriptor, ref short address, List<FieldDescription> _list_FieldDescription)
        {
            // Field offsets start at 1 because byte 0 of every record holds the deletion flag
            // written by ZapisDat. Each field's address is the running offset, and after the loop
            // address equals the record length: for fields of lengths 10 and 150 the addresses are
            // 1 and 11 and the result is 161.
            address = 1;
            FieldDescriptor fieldDescriptor;
            foreach (FieldDescription item in _list_FieldDescription)
            {
                fieldDescriptor = new FieldDescriptor();
                fieldDescriptor.fieldName = item.FieldName;
                fieldDescriptor.fieldType = item.FieldType;
                fieldDescriptor.address = address;

                // Length and decimal count keep only the first byte of BitConverter's output,
                // which is the low byte on a little-endian machine.
                fieldDescriptor.fieldLen = BitConverter.GetBytes(item.FieldLen)[0];
                fieldDescriptor.count = BitConverter.GetBytes(item.Count)[0];
                fieldDescriptor.reserved1 = 2;
                fieldDescriptor.workArea = 0;
                fieldDescriptor.reserved2 = 0;
                fieldDescriptor.flag = 0;
                fieldDescriptor.reserved3 = new byte[7];
                fieldDescriptor.indexFlag = 0;
                _list_FieldDescriptor.Add(fieldDescriptor);
                address += item.FieldLen;
            }
        }

        /// <summary>
        /// Zapíše popis záznamů.
        /// </summary>
        /// <param name="list_FieldDescriptor"></param>
        /// <param name="writeStream"></param>
        private void ZapisPopisuZaznamu(List<FieldDescriptor> _list_FieldDescriptor, FileStream writeStream)
        {
            foreach (FieldDescriptor item in _list_FieldDescriptor)
            {
                // Names are NUL-padded to 11 characters and only the first 11 bytes are written,
                // so a longer name is cut to 11.
                writeStream.Write(System.Text.Encoding.ASCII.GetBytes(item.fieldName.PadRight(11, '\x0')), 0, 11);
                // BitConverter turns the char into two bytes and only the first is written; on a
                // little-endian machine that is the low byte, the type letter itself for ASCII
                // types.
                writeStream.Write(BitConverter.GetBytes(item.fieldType), 0, 1);
                writeStream.Write(BitConverter.GetBytes(item.address), 0, 4);
                writeStream.WriteByte(item.fieldLen);
                writeStream.WriteByte(item.count);
                writeStream.Write(BitConverter.GetBytes(item.reserved1), 0, 2);
                writeStream.WriteByte(item.workArea);
                writeStream.Write(BitConverter.GetBytes(item.reserved2), 0, 2);
                writeStream.WriteByte(item.flag);
                writeStream.Write(item.reserved3, 0, 7);
                writeStream.WriteByte(item.indexFlag);
            }
            // 0x0D closes the descriptor list; VratTabulkuZDBF stops reading descriptors when it
            // sees this byte.
            writeStream.WriteByte(0x0D);
        }

        /// <summary>
        /// Writes each row as a space (the not-deleted flag) followed by every field in
        /// _list_FieldDescription order, taking values from the DataTable column named by
        /// DtColumnName. The file then ends with 0x1A. Only types C, D and N have a case in the
        /// switch.
        /// </summary>
        private void ZapisDat(FileStream writerStream, List<FieldDescription> _list_FieldDescription, DataTable dt, System.Text.Encoding _kodovani)
        {
            byte[] buffer = null;
            string soutput = "";
            DateTime dt_out;
            decimal cislo;

            foreach (DataRow item in dt.Rows)
            {
                // Zacatek radku je vzdycky ' '
                writerStream.WriteByte(0x20);

                foreach (FieldDescription fd in _list_FieldDescription)
                {
                    switch (fd.FieldType)
                    {
                        case 'C':
                            // Text is padded with spaces or cut to FieldLen characters before
                            // encoding, so a single-byte encoding such as 1250 or 852 fills
                            // exactly FieldLen bytes; a DBNull cell gives an empty string and thus
                            // all spaces.
                            soutput = item[fd.DtColumnName].ToString().PadRight(fd.FieldLen, ' ').Substring(0, fd.FieldLen);
                            buffer = _kodovani.GetBytes(soutput);
                            break;
                        case 'D':
                            // A cell whose text parses as a date is written as YYYYMMDD; a null or
                            // unparsable cell becomes FieldLen spaces.
                            if (DateTime.TryParse(item[fd.DtColumnName].ToString(), out dt_out))
                            {
                                soutput = dt_out.Year.ToString().PadLeft(4, '0') + dt_out.Month.ToString().PadLeft(2, '0') + dt_out.Day.ToString().PadLeft(2, '0');
                            }
                            else
                            {
                                soutput = " ".PadRight(fd.FieldLen, ' ');
                            }
                            buffer = _kodovani.GetBytes(soutput);
                            break;
                        case 'N':

                            // TryParse only tests that the cell's text is a number in the current
                            // culture; Convert.ToDecimal then takes the value itself.
                            if (decimal.TryParse(item[fd.DtColumnName].ToString(), out cislo))
                            {

                                cislo = Convert.ToDecimal(item[fd.DtColumnName]);
                                // After rounding to Count decimals, the text is split at its last
                                // comma or dot, and the integer part is rejoined with a dot and
                                // the fraction padded to Count digits. For 12.5 with Count 3,
                                // rounding gives 12.5, the split gives "12" and "5", and the
                                // result is "12.500"; with Count 0 no dot is added.
                                soutput = Math.Round(cislo, fd.Count).ToString();

                                string dec;
                                int pos = soutput.LastIndexOfAny(new char[] { ',', '.' });
                                if (pos > -1)
                                {
                                    dec = soutput.Substring(pos + 1);
                                    soutput = soutput.Substring(0, pos);
                                }
                                else
                                {
                                    dec = "";
                                }
                                if (fd.Count > 0) soutput = soutput + "." + dec.PadRight(fd.Count, '0');
                            }
                            else
                            {
                                // A null or non-numeric cell becomes a single space, which the
                                // padding below widens to a blank field.
                                soutput = " ";
                            }
                            // Numbers are right-aligned to FieldLen; text still longer than the
                            // field, such as a seven-character value in a field of 5, is replaced
                            // by FieldLen asterisks.
                            soutput = soutput.PadLeft(fd.FieldLen, ' ');
                            if (soutput.Length > fd.FieldLen) soutput = new string('*', fd.FieldLen);
                            buffer = _kodovani.GetBytes(soutput);
                            break;
                    }
                    writerStream.Write(buffer, 0, buffer.Length);
                }
            }

            // Znak konce EOF
            writerStream.WriteByte(0x1A);
        }




        #region Prevody Encoding <-> DBFLanguage
        /// <summary>
        /// Na Encoding.UTF8 nejde zapsat => vždy se převede na 1250
        /// </summary>
        /// <param name="kodovani"></param>
        /// <returns></returns>
        private byte prevedEncodingNaDBFLanguage(Encoding kodovani)
        {
            // Maps code page 852 to 0x64 and 1250 to 0xC8; any other encoding leaves 0, which
            // prevedDBFLanguageNaEncoding reads back as 1250.
            byte language = 0;

            if (kodovani == System.Text.Encoding.GetEncoding(852))
            {
                language = 0x64; // Pro češtinu (Latin II) = 852
            }
            if (kodovani == System.Text.Encoding.GetEncoding(1250))
            {
                language = 0xC8; // pro češtinu ('Windows EE' = 1250)
            }

            return language;
        }
        private Encoding prevedDBFLanguageNaEncoding(byte dbfLanguage)
        {
            // 1250 is the default, so only 0x64 changes the result; the 0xC8 case returns the same
            // encoding explicitly.
            Encoding kodovani = System.Text.Encoding.GetEncoding(1250);

            switch (dbfLanguage)
            {
                case 0x64:
                    kodovani = System.Text.Encoding.GetEncoding(852);
                    break;
                case 0xC8:
                    kodovani = System.Text.Encoding.GetEncoding(1250);
                    break;
            }

            return kodovani;
        }
        #endregion


    }
}
