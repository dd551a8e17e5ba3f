using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic
{
  /// <summary>
  /// Prüffassade für STLB-Bau Check: liest ein GAEB-Leistungsverzeichnis, prüft jede Position gegen die
  /// Stammdaten und gibt das Ergebnis als GAEB DA XML aus.
  /// </summary>
  public static class STLBBauLogic
  {
    private static readonly object _Lock = new object();
    private static TMasterData _MasterData;
    /// <summary>
    /// Per thread: GAEBOut only sees the list built by GAEBIn on the same thread, and each new
    /// GAEBIn replaces it.
    /// </summary>
    [ThreadStatic]
    private static TItemList _ItemList;

    /// <summary>
    /// Die Stammdaten des konfigurierten Ordners (einmal geladen, siehe TMasterData.GetConfiguredPath).
    /// </summary>
    public static TMasterData MasterData
    {
      get
      {
        // The lock makes the lazy load happen once; after that every thread shares the same
        // TMasterData instance.
        lock (_Lock)
        {
          if (_MasterData == null)
            _MasterData = new TMasterData(TMasterData.GetConfiguredPath());
          return _MasterData;
        }
      }
    }

    /// <summary>
    /// Liest die Positionen (GAEB DA XML) ein und prüft sie gegen die Stammdaten.
    /// </summary>
    public static void GAEBIn(string aGAEBIn)
    {
      TMasterData masterData = MasterData;
      TItemTemplateList templates = new TItemTemplateList(null);
      XmlDocument document = new XmlDocument();
      document.LoadXml(aGAEBIn);
      new TGAEBImport(document).Import(templates);

      TItemList itemList = new TItemList(masterData.ProductInfo);
      // jede Position behält ihre eigene GAEB-ID (kein Zusammenfassen zu SubDescr)
      itemList.SumSub = false;
      foreach (TItemTemplate template in templates.ItemTemplatesInImportOrder)
      {
        TGroup group = masterData.CreateGroup(template.MDGroupInfo);
        template.ToGroup(group, true);
        // Lookups see only items already added, so a repeat finds its reference only if that
        // reference comes earlier in import order.
        TItem refItem = template.ItemType == TItemType.Repeat && template.RefGAEBID != null ? itemList.GetItemByID(template.RefGAEBID) : null;
        TItem item = itemList.Add(group, template.alPath, refItem, template.GAEBID);
        if (template.ItemType == TItemType.Repeat)
          item.ItemType = TItemType.Repeat;
        else if (template.ItemType == TItemType.Reference)
          itemList.ConvertToReference(item);
        item.IsFromGAEBIn = true;
      }
      itemList.CheckItems();
      // Stored only after CheckItems returns; if the import or the check throws, the thread keeps
      // its previous list.
      _ItemList = itemList;
    }

    /// <summary>
    /// Gibt die zuletzt in diesem Thread eingelesenen und geprüften Positionen als GAEB DA XML aus.
    /// </summary>
    public static XDocument GAEBOut(string aGAEBVersion, bool aIsTemplateList)
    {
      TItemList itemList = _ItemList;
      // No Basiswerte and no own descriptors are passed, so regional price attributes and extra
      // template descriptors are never written from here.
      TGAEBExport export = new TGAEBExport(itemList, new TBaupreiseinstellungen(null), aGAEBVersion, aIsTemplateList, null);
      StringWriter writer = new StringWriter();
      // Medienpfad: die Links werden als <Pfad>application_pdf/<Datei> angehängt
      if (!export.Export(new XmlTextWriter(writer), MasterData.Path + "/", null))
        throw new InvalidOperationException(itemList.ErrorMessage);
      return XDocument.Parse(writer.ToString());
    }

    /// <summary>
    /// Stand der Stammdaten als "MM/JJJJ".
    /// </summary>
    public static string GetMDProductVersionText()
    {
      TMDProductInfo productInfo = MasterData.ProductInfo;
      // Month is padded to two digits and year to four, e.g. month 3 gives "03/" followed by the
      // year.
      return productInfo.VersionMonth.ToString("00") + "/" + productInfo.VersionYear.ToString("0000");
    }
  }
}
