/*
 * Runs the GAEB model against the sample .x83 file in the test output's Data folder.
 * ReadFromGAEBFile fills the model, and CheckItems is then called with the model's own GetGAEBOut
 * document. The tests then read GAEBElemente, their flags, and NotImportedGAEBElements. Other
 * tests cover a second read by the same model, a cancelled read, the header fields, and the exit
 * codes of GAEBChecker.TestFile for broken XML, a foreign namespace and a wrong file extension.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using GAEBXmlChecker;
using Xunit;

namespace SBCheck.Model.Tests
{
    public class GAEBModelTests
    {
        /// <summary>
        /// Resolved from the base directory, so the test finds the file whatever the working
        /// directory is.
        /// </summary>
        private static readonly string Sample = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", "sample.x83");

        [Fact]
        public void CheckOfTheFileFlagsEachPositionAndListsTheBadRepeatItem()
        {
            var lModel = new GAEBModel();
            // The read must succeed before GetGAEBOut is called, because CheckItems works on the
            // export of that read.
            Assert.True(lModel.ReadFromGAEBFile(new CancellationTokenSource(), Sample));
            Assert.True(lModel.CheckItems(lModel.GetGAEBOut()));

            var e = lModel.GAEBElemente.ToDictionary(x => x.PositionID);
            // The expected order includes an element derived from a sub description of I9. I8 is
            // absent because it ends up in the not-imported list.
            Assert.Equal(new[] { "R1", "I1", "I2", "I3", "I4", "I5", "I6", "I7", "I9", "idFromSubDNo1FromItemI9" }, lModel.GAEBElemente.Select(x => x.PositionID));
            Assert.True(e["R1"].IstFreierHinweis);
            Assert.True(e["I7"].IstFreiePosition);
            Assert.True(e["I1"].IstSTLBPosition);
            Assert.Equal("01.0010", e["I1"].OZ);
            Assert.Equal("Ziegel 24 cm 0.24 m", e["I1"].Kurztext);
            // The long text is expected without blanks between its parts.
            Assert.Equal("MauerwerkausZiegelnWanddicke24cmm.", e["I1"].Langtext);
            Assert.Equal("UB 1", e["idFromSubDNo1FromItemI9"].OZ);
            // Each flag is expected on exactly one position, so every check case has its own
            // sample item.
            Assert.Equal(new[] { "I2" }, Flagged(lModel, x => x.IstKurztextAenderung));
            Assert.Equal(new[] { "I3" }, Flagged(lModel, x => x.IstLangtextAenderung));
            Assert.Equal(new[] { "I3" }, Flagged(lModel, x => x.IstTextComplementUnComplete));
            Assert.Equal(new[] { "I4" }, Flagged(lModel, x => x.IstUnvollstaendig));
            Assert.Equal(new[] { "I5" }, Flagged(lModel, x => x.IstSTLBNumericUnComplete));
            Assert.Equal(new[] { "I6" }, Flagged(lModel, x => x.IstNichtAktuell));
            Assert.Equal(new[] { "I7" }, Flagged(lModel, x => x.HatTextergaenzungen));

            // The repeat item I8 is not imported. It keeps its number, short text and a non-empty
            // error message.
            var lBad = Assert.Single(lModel.NotImportedGAEBElements);
            Assert.Equal("I8", lBad.PositionID);
            Assert.Equal("01.0080", lBad.OrdnungsZahl);
            Assert.Equal("Wiederholung", lBad.Short_Text);
            Assert.False(string.IsNullOrEmpty(lBad.ErrorMessage));
        }

        [Fact]
        public void SecondFileReadByTheSameModelKeepsNoNotImportedElementOfTheFirst()
        {
            var lModel = new GAEBModel();
            Assert.True(lModel.ReadFromGAEBFile(new CancellationTokenSource(), Sample));
            Assert.True(lModel.CheckItems(lModel.GetGAEBOut()));
            Assert.Single(lModel.NotImportedGAEBElements);

            // the second file holds I8 as an ordinary item, not as a repeat item
            string lFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".x83");
            // Removing RefDescr and RefRNo turns I8 into an ordinary item in the copied file.
            File.WriteAllText(lFile, File.ReadAllText(Sample).Replace("<RefDescr>Rep</RefDescr><RefRNo IDRef=\"I1\"/>", ""));
            try
            {
                Assert.True(lModel.ReadFromGAEBFile(new CancellationTokenSource(), lFile));
                Assert.True(lModel.CheckItems(lModel.GetGAEBOut()));
            }
            finally
            {
                File.Delete(lFile);
            }
            // After the second read and check, the not-imported list from the first file is gone,
            // and I8 is now an element.
            Assert.Empty(lModel.NotImportedGAEBElements);
            Assert.Contains(lModel.GAEBElemente, x => x.PositionID == "I8");
        }

        [Fact]
        public void CancelledReadStopsBeforeThePositions()
        {
            var lModel = new GAEBModel();
            var lToken = new CancellationTokenSource();
            // Cancelling before the read makes it return false, leave the elements empty, and
            // makes GetGAEBOut throw InvalidOperationException.
            lToken.Cancel();
            Assert.False(lModel.ReadFromGAEBFile(lToken, Sample));
            Assert.Empty(lModel.GAEBElemente);
            Assert.Throws<System.InvalidOperationException>(() => lModel.GetGAEBOut());
        }

        [Fact]
        public void HeaderIsReadForTheReport()
        {
            var lHeader = new HeaderInfo();
            XDocument lDoc = XDocument.Load(Sample);
            // The root's default namespace is passed in, so the header elements are found in the
            // document's namespace.
            lHeader.ReadFromGAEBFile(lDoc, lDoc.Root.GetDefaultNamespace());
            // Version, date, exchange phase, project name and description, BoQ name and caption,
            // and remarks are compared in that order.
            Assert.Equal(new[] { "3.1", "2024-05-02", "83", "Musterprojekt", "Neubau Musterhaus", "LV01", "Rohbau", "Vorbemerkung" },
                new[] { lHeader.GAEBVersion, lHeader.Datum, lHeader.Austauschphase, lHeader.Projektname, lHeader.Projektbezeichnung, lHeader.LVName, lHeader.LVBezeichnung, lHeader.Bemerkungen });
        }

        [Theory]
        [InlineData(null, ".x83", ExitCode.ExitCode_Success)]
        [InlineData("<GAEB><broken", ".x83", ExitCode.ExitCode_InvalidXML)]
        [InlineData("<GAEB xmlns=\"urn:other\"><GAEBInfo><Version>3.1</Version></GAEBInfo><Award><BoQ/></Award></GAEB>", ".x83", ExitCode.ExitCode_InvalidGAEBFile)]
        [InlineData(null, ".x84", ExitCode.ExitCode_InvalidExchangePhase)]
        public void TestFileChecksXmlGAEBAndExchangePhase(string content, string extension, ExitCode expected)
        {
            // The temp file is deleted in finally, even when the assertion fails.
            string lFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);
            File.WriteAllText(lFile, content ?? File.ReadAllText(Sample));
            try
            {
                Assert.Equal(expected, new GAEBChecker().TestFile(lFile));
            }
            finally
            {
                File.Delete(lFile);
            }
        }

        /// <summary>
        /// Position IDs of the elements that have the flag set, in model order.
        /// </summary>
        private static string[] Flagged(GAEBModel model, System.Func<GAEBElement, bool> flag)
        {
            return model.GAEBElemente.Where(flag).Select(x => x.PositionID).ToArray();
        }
    }
}
