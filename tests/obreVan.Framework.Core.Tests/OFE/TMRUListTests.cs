/*
 * Checks that a new TMRUFile with the same path is found in the list, while one with another path
 * is not. It also checks that DisplayName is the file name without its folder.
 */
using nsvalviZo.nsFramework.nsCore.nsWPF.nsRecentFileList;
using Xunit;

namespace obreVan.Framework.Core.Tests.OFE
{
    public class TMRUListTests
    {
        [Fact]
        public void RecentFileList_FindsAFileByItsPath()
        {
            // as TBaseMRUListManager.FileLoaded does before moving a file to the top
            TMRUList lList = new TMRUList();
            lList.RecentFileList.Add(new TMRUFile("/data/LV 1.x86"));

            Assert.Contains(new TMRUFile("/data/LV 1.x86"), lList.RecentFileList);
            Assert.DoesNotContain(new TMRUFile("/data/LV 2.x86"), lList.RecentFileList);
            Assert.Equal("LV 1.x86", lList.RecentFileList[0].DisplayName);
        }
    }
}
