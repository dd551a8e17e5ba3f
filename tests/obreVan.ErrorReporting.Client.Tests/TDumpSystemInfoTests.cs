/*
 * Checks that files written by an AfterCommandsExecuted handler end up in the zip that
 * TDumpSystemInfo.CreateDump returns. The handler records the dump's base directory and writes
 * optional.log there. The zip must then hold that file with its text next to System.txt, and the
 * base directory must be gone afterwards.
 */
namespace nsvalviZo.nsFramework.nsCore.nsDiagnostics.nsDumpSystemInfo.nsTests {
    using System.IO;
    using System.IO.Compression;
    using Xunit;

    public class TDumpSystemInfoTests {
        [Fact]
        public void FilesAddedAfterTheCommandsArePackedIntoTheDump() {
            TDumpSystemInfo LDumpSystemInfo = new TDumpSystemInfo();
            string LBaseDirectory = null;
            LDumpSystemInfo.AfterCommandsExecuted += (AISender, AIArgs) => {
                LBaseDirectory = AIArgs.DumpFileBaseDirectory;
                File.WriteAllText(Path.Combine(AIArgs.DumpFileBaseDirectory, "optional.log"), "optional file");
            };

            string LDumpFile = LDumpSystemInfo.CreateDump();
            try {
                using (ZipArchive LZip = ZipFile.OpenRead(LDumpFile)) {
                    using (StreamReader LReader = new StreamReader(LZip.GetEntry("optional.log").Open())) {
                        Assert.Equal("optional file", LReader.ReadToEnd());
                    }
                    Assert.NotNull(LZip.GetEntry("System.txt"));
                }
                // The base directory is removed once the zip is written, so only the returned zip
                // file needs deleting in finally.
                Assert.False(Directory.Exists(LBaseDirectory));
            }
            finally {
                File.Delete(LDumpFile);
            }
        }
    }
}
