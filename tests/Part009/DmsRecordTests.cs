/*
 * Checks the DMS record helpers without a database. It covers mapping a document type to its
 * stored letter and its genitive name, and how a container fills a cDokumentDMS record. It also
 * checks which record and container the signing works on, and which GhostScript arguments come
 * from the PDF conversion options.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.DMS;
using CYVETO.Text.PostScript;
using Xunit;

namespace CYVETO.Tests.Part009
{
    public class DmsRecordTests
    {
        [Theory]
        [InlineData("P", EloDocumentType.Pisemnost, "písemnosti")]
        [InlineData("F", EloDocumentType.FakturaPrijata, "přijaté faktury")]
        [InlineData("A", EloDocumentType.Priloha, "doplňujícího dokumentu")]
        public void StoredTypeAbbreviationGivesTheTypeAndItsName(string abbrev, EloDocumentType typ, string genitiv)
        {
            // The mapping has to work both ways for each row of data, and its genitive name is
            // checked too.
            Assert.Equal(typ, BaseDocContainer.AbbrevAsDocumentType(abbrev));
            Assert.Equal(abbrev, BaseDocContainer.DocumentTypeAsAbbrev(typ));
            Assert.Equal(genitiv, BaseDocContainer.DocumentTypeAsStringGenitive(typ));
            // A letter with no type is expected to throw ArgumentException.
            Assert.Throws<ArgumentException>(() => BaseDocContainer.AbbrevAsDocumentType("?"));
        }

        [Fact]
        public void ContainerWritesItsIdNameTypeAndDeleteFlagIntoTheRecord()
        {
            PrimaryDocContainer cont = new PrimaryDocContainer(EloDocumentType.Pisemnost, "Písemnost 1");
            cont.Name = "Dopis";
            // IsDeleted true is expected to reach the record as "A" in its Deleted column.
            cont.IsDeleted = true;
            cDokumentDMS zaznam = new cDokumentDMS((DBGuid)(string)null);
            cont.PopulateRecord(zaznam);
            Assert.Equal(cont.ID, zaznam.DmsID);
            Assert.Equal("Dopis", zaznam.Jmeno.ToString());
            Assert.Equal("P", zaznam.Typ.ToString());
            Assert.Equal("A", zaznam.Deleted.ToString());
            // The barcode id is the container's ID without hyphens, in upper case.
            Assert.Equal(cont.ID.ToString().Replace("-", "").ToUpperInvariant(), cont.IdForBarCode);
        }

        [Fact]
        public void SigningWorksOnTheSupplementaryDocumentWhenOneIsEdited()
        {
            // CreatePrimary gets null, and a primary record is then set by hand.
            EloDocFrmParametr edfp = EloDocFrmParametr.CreatePrimary(null);
            edfp.primaryRecord = new cDokumentDMS((DBGuid)(string)null);
            cDokumentDMS cdoc;
            BaseDocContainer cont;
            // With only the primary record set, CDocContZEdfp is expected to return the primary
            // record and container themselves (the same objects, not copies).
            EloUtilsServer.CDocContZEdfp(edfp, out cdoc, out cont);
            Assert.Same(edfp.primaryRecord, cdoc);
            Assert.Same(edfp.primaryContainer, cont);

            edfp.activeRecord = new cDokumentDMS((DBGuid)(string)null);
            edfp.activeContainer = new AttachmentDocContainer();
            // Once an active record and an attachment container are set, those are returned
            // instead of the primary pair.
            EloUtilsServer.CDocContZEdfp(edfp, out cdoc, out cont);
            Assert.Same(edfp.activeRecord, cdoc);
            Assert.Same(edfp.activeContainer, cont);
        }

        [Theory]
        [InlineData(GhostScriptEnums.PDFType.SMALL_SIZE, GhostScriptEnums.PDFVersions.VERSION_1_3, "", "-dPDFSETTINGS=/ebook", "-dCompatibilityLevel=1.3")]
        [InlineData(GhostScriptEnums.PDFType.LARGE_SIZE, GhostScriptEnums.PDFVersions.DEFAULT, "tajne", "-dPDFSETTINGS=/prepress", "-sUserPassword=\"tajne\"")]
        public void ConversionOptionsBecomeGhostScriptArguments(GhostScriptEnums.PDFType typ, GhostScriptEnums.PDFVersions verze, string heslo, string velikost, string dalsi)
        {
            // SMALL_SIZE is expected to give /ebook and LARGE_SIZE /prepress. A non-empty password
            // adds -sUserPassword and -dEncryptionR=3; with an empty password, the encryption
            // argument is absent.
            string args = GhostScriptSingl.Argumenty(typ, GhostScriptEnums.QuickPDFSettings.USE_CACHE_SETTINGS, verze, "", heslo);
            Assert.Contains("-sDEVICE=pdfwrite", args);
            Assert.Contains(velikost, args);
            Assert.Contains(dalsi, args);
            Assert.Equal(heslo.Length > 0, args.Contains("-dEncryptionR=3"));
        }
    }
}
