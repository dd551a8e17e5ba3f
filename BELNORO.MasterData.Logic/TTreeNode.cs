/*
 * Defines one-letter tree root type codes and a tree node carrying an open flag and a public
 * LicensedGroups counter.
 */
namespace BELNORO.MasterData.Logic
{
  public class TTreeRootType
  {
    public const string Main = "H";
    public const string ItemTemplate = "F";
    public const string Other = "A";
  }

  public class TTreeNode
  {
    private bool _IsOpened;
    public int LicensedGroups;

    public bool IsOpened
    {
      get { return _IsOpened; }
      set { _IsOpened= value; }
    }
  }
}
