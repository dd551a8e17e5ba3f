using System;

namespace BELNORO.MasterData.Logic
{
  /// <summary>
  /// Normen besitzen aktullg 2 Navigationsstrukturen "NavigationStructure" und "DescriptorCategories"
  /// </summary>
  [Serializable]
  public enum TPathEntryType
  {
    /// <summary>
    /// Values are implicit from 0, so add new members only at the end.
    /// </summary>
    Descriptor,
    DescriptorCategory,
    Search,
    EditItem,
    KeyWordIndex,
    LoadGroup,
    NewItem,
    Norm,
    NormSearch,
    SearchGroup,
    TreeNode
  }
}
