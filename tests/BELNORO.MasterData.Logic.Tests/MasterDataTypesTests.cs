/*
 * Unit tests of the master data types, covering descriptor equality that ignores outer blanks and
 * the sort position of an empty sub-group.
 */
using System.Collections.Generic;
using BELNORO.MasterData.Logic;
using BELNORO.MasterData.Types;
using Xunit;

namespace BELNORO.MasterData.Logic.Tests
{
  /// <summary>Comparing and sorting the master data types.</summary>
  public class MasterDataTypesTests
  {
    [Fact]
    public void DescriptorsEqualWhenCaptionsDifferOnlyInOuterBlanks()
    {
      var lDescriptors = new List<TMDDescriptor> { new TMDDescriptor("Innenwand"), new TMDDescriptor("Wandputz") };

      // Contains uses Equals, so the padded caption must equal "Wandputz", while an inner blank
      // must still make the captions differ.
      Assert.Contains(new TMDDescriptor(" Wandputz "), lDescriptors);
      Assert.DoesNotContain(new TMDDescriptor("Wand putz"), lDescriptors);
    }

    [Fact]
    public void SubGroupWithoutCatalogNameSortsFirst()
    {
      var lEmpty = new TMDSubGroup();
      var lSubGroups = new List<TMDSubGroup> { lEmpty, new TMDSubGroup("STLB-Bau", "Baustein", 1, 0) };

      lSubGroups.Sort(new TMDSubGroupSort());
      // Assert.Same checks the very instance, so the sub-group without a catalog name must come
      // first after sorting.
      Assert.Same(lEmpty, lSubGroups[0]);
    }
  }
}
