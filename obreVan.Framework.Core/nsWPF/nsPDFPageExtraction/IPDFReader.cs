/*
 * Disposable PDF reader contract: load a file, count pages, list page labels, and render one page
 * at a given DPI to a file.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsPDFPageExtraction
{
    public interface IPDFReader : System.IDisposable
    {
        System.Collections.Generic.IEnumerable<string> CreatePageLabelList();

        void LoadFromFile(string AIFileName);

        void RenderPageToFile(int AIDPI, int AIPageNumber, int AIOptions, string AIFileName);

        int GetPageCount();
    }
}
