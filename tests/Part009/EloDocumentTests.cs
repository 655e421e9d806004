/*
 * Tests EloDocument versions and saving against real files. xUnit creates a new instance for each
 * test, so the constructor gives each test its own temp folder and Dispose deletes it with all its
 * contents. Soubor writes input files into that folder, and Verze adds a document of a given
 * version to a container, with or without file data.
 */
using System;
using System.IO;
using CYVETO.DMS;
using Xunit;

namespace CYVETO.Tests.Part009
{
    public class EloDocumentTests : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name keeps runs and tests apart.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "elo_" + Guid.NewGuid().ToString("N"));

        public EloDocumentTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string Soubor(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// The document is added to the container by its constructor. With a null file, it keeps no
        /// file data.
        /// </summary>
        private EloDocument Verze(EloDocumentContainer cont, string version, string file)
        {
            EloDocument doc = new EloDocument(cont);
            doc.Version = version;
            if (file != null)
                doc.InputDocFile(file, null, false);
            return doc;
        }

        [Fact]
        public void ActiveDocumentIsTheHighestVersionWithFileData()
        {
            EloDocumentContainer cont = new EloDocumentContainer();
            // An empty container is expected to have no active document.
            Assert.Null(cont.GetActiveDocument());
            Verze(cont, "1", Soubor("a.txt", "1"));
            EloDocument druha = Verze(cont, "2", Soubor("b.txt", "2"));
            // Version 3 has no file data, so version 2 stays the active one.
            Verze(cont, "3", null);
            Assert.Same(druha, cont.GetActiveDocument());
            // After version 2 is removed, the active document falls back to version 1.
            cont.RemoveDocument(druha);
            Assert.Equal("1", cont.GetActiveDocument().Version);
        }

        [Theory]
        [InlineData(EloDocument.UlozitDokumentEnum.Template, true, false)]
        [InlineData(EloDocument.UlozitDokumentEnum.Podepsany, false, true)]
        [InlineData(EloDocument.UlozitDokumentEnum.TemplateAPodepsany, true, true)]
        public void SaveWritesTheOriginalAndTheSignedFileBesideIt(EloDocument.UlozitDokumentEnum co, bool original, bool podepsany)
        {
            EloDocumentContainer cont = new EloDocumentContainer();
            EloDocument doc = new EloDocument(cont);
            // The input file is expected to be gone after InputDocFile when the third argument is
            // true.
            doc.InputDocFile(Soubor("in.txt", "obsah"), Soubor("in.sig", "podpis"), true);
            Assert.False(File.Exists(Path.Combine(dir, "in.txt")));

            string cil = Path.Combine(dir, "x.txt");
            // The signed file is expected beside the target, named after it with ".podepsany.sig".
            // For example, x.txt gives x.podepsany.sig.
            EloDocument.SaveDocFileAsBack back = doc.SaveDocFileAs(cil, co);

            // Each name is filled only for the part that the enum value asks to save, and is null
            // otherwise.
            Assert.Equal(original ? cil : null, back.OriginalFileName);
            Assert.Equal(podepsany ? Path.Combine(dir, "x.podepsany.sig") : null, back.SignedFileName);
            if (original) Assert.Equal("obsah", File.ReadAllText(cil));
            if (podepsany) Assert.Equal("podpis", File.ReadAllText(back.SignedFileName));
            Assert.Equal(EloDocSource.File, cont.DocSource);
        }
    }
}
