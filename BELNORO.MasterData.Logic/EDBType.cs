namespace BELNORO.MasterData.Logic
{
  /// <summary>
  /// Values are stored as int DatabaseType and compared numerically, so none may be renumbered; 5
  /// to 8 are unused.
  /// </summary>
  public enum EDBType
  {
    Unknown = -1,
    PR = 0,  //  Produkt
    TE = 1,  //  Technische Ebene
    BT = 2,  //  Baustein
    KA = 3,  //  Kataloge
    BT_DV = 4,  //  Baustein (DV)
    SB = 9,  //  Smart Building
    KE2 = 10 //  Kat Ebene 2
  }

}
