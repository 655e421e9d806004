/*
 * Checks two DMS form helpers without a database. The radio adder keeps None until its box is
 * ticked, and the label barcode is encoded as Code 39 element widths with start and stop signs.
 */
using System;
using CYVETO.DMS;
using Xunit;

namespace CYVETO.Tests.Part009
{
    public class DmsFormTests
    {
        [Fact]
        public void RadioAdderChoosesNothingUntilTheBoxIsTicked()
        {
            using (EloDocumentRadioAdder adder = new EloDocumentRadioAdder())
            {
                // The box is unticked, so setting File leaves the choice at None.
                adder.ChosenAdderType = EloDocumentAdderType.File;
                Assert.Equal(EloDocumentAdderType.None, adder.ChosenAdderType);
            }
        }

        [Fact]
        public void BarcodeOfTheLabelIsCode39WithStartAndStopSigns()
        {
            // With "0A" wrapped in '*' signs there are 4 characters of 9 widths each plus 3 gaps,
            // giving 39 values. A width of 1 marks a narrow element and 3 marks a wide one.
            int[] prvky = frmDokumentyEloPrinterSettings.KodCarovy("0A");
            // 4 characters (*0A*) of 9 elements and 3 gaps between them
            Assert.Equal(4 * 9 + 3, prvky.Length);
            // '*' = n w n n w n w n n
            Assert.Equal(new[] { 1, 3, 1, 1, 3, 1, 3, 1, 1 }, new ArraySegment<int>(prvky, 0, 9));
            // The input "a-" is expected to be rejected with an ArgumentException.
            Assert.Throws<ArgumentException>(() => frmDokumentyEloPrinterSettings.KodCarovy("a-"));
        }
    }
}
