/*
 * Marks an item as normal, reference or repeat (0, 1, 2).
 */
namespace BELNORO.MasterData.Logic
{
  public enum TItemType
  {
    Normal = 0,
    Reference = 1,
    Repeat = 2
  }
}
