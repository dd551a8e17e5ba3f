using System;
using System.Configuration;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic
{
  /// <summary>
  /// Die STLB-Bau-Stammdaten eines Ordners: ProductInfo.bin (Produkt, Kataloge, Gruppen) und SearchTree.bin
  /// (Navigationsbaum mit Lizenzpaketen). Freigeschaltet werden nur die als Demo markierten Pakete.
  /// </summary>
  public class TMasterData
  {
    /// <summary>
    /// appSettings-Schlüssel für den Stammdatenordner (absolut oder relativ zum Programmordner).
    /// </summary>
    public const string AppSettingMasterDataPath = "MasterDataPath";
    public const string DefaultMasterDataFolder = "MasterData";

    private string _Path;
    private TMDProductInfo _ProductInfo;
    private TTree _Tree;

    /// <summary>
    /// Throws DirectoryNotFoundException naming the appSettings key when the folder is absent.
    /// ProductInfo.bin is read before SearchTree.bin, and an error opening or deserializing either
    /// file propagates to the caller.
    /// </summary>
    public TMasterData(string aPath)
    {
      if (!Directory.Exists(aPath))
        throw new DirectoryNotFoundException("STLB-Bau-Stammdaten nicht gefunden: der Ordner '" + aPath + "' fehlt (appSettings '" + AppSettingMasterDataPath + "').");
      _Path = aPath;
      _ProductInfo = (TMDProductInfo)Load(TConstants.FileNameProductInfo);
      _Tree = new TTree((TMDTree)Load(TConstants.FileNameSearchTree));
      // Only packets flagged as demo are unlocked here; all others stay as loaded. A null packet
      // list leaves the tree untouched.
      if (_Tree.MDTree.PacketList != null)
      {
        foreach (TMDTreePacket packet in _Tree.MDTree.PacketList)
        {
          if (packet.IsDemo)
            _Tree.Unlock(packet);
        }
      }
    }

    public string Path
    {
      get { return _Path; }
    }

    public TMDProductInfo ProductInfo
    {
      get { return _ProductInfo; }
    }

    public TTree Tree
    {
      get { return _Tree; }
    }

    /// <summary>
    /// Stammdatenordner aus appSettings "MasterDataPath", sonst der Ordner "MasterData" neben dem Programm.
    /// </summary>
    public static string GetConfiguredPath()
    {
      string path = ConfigurationManager.AppSettings[AppSettingMasterDataPath];
      if (string.IsNullOrEmpty(path))
        path = DefaultMasterDataFolder;
      // Path.Combine returns the second argument when it is rooted, so an absolute setting
      // replaces the program folder and a relative one is resolved against it.
      return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
    }

    /// <summary>
    /// Erzeugt die Gruppe aus den Stammdaten mit den Lizenzen des Baums; fehlt sie, wird sie als fehlend markiert.
    /// </summary>
    public TGroup CreateGroup(TMDGroupInfo aGroupInfo)
    {
      TMDCatalog catalog = _ProductInfo.CatalogList[aGroupInfo.CatalogName] as TMDCatalog;
      TMDGroup mdGroup = catalog == null || catalog.GroupList == null ? null : catalog.GroupList[aGroupInfo.ID] as TMDGroup;
      // A missing catalog, a missing group or a differing group type all yield a placeholder that
      // carries the requested type and ID, so callers keep the identity and can test IsMissing.
      if (mdGroup == null || mdGroup.GroupType != aGroupInfo.GroupType)
      {
        TGroup missing = new TGroup(aGroupInfo.CatalogName, new TMDGroup(aGroupInfo.GroupType, aGroupInfo.ID), _ProductInfo.Interface);
        missing.IsMissing = true;
        return missing;
      }
      TGroup group = new TGroup(aGroupInfo.CatalogName, mdGroup, _ProductInfo.Interface);
      int index = _Tree.GetIndexOfMDTreeGroup(aGroupInfo.CatalogName, mdGroup.GroupType, mdGroup.ID);
      // License flags are copied only when the tree knows the group; otherwise they keep the
      // TGroup defaults.
      if (index >= 0)
      {
        TTreeGroup treeGroup = _Tree.GroupList[index];
        group.IsLicensed = treeGroup.IsLicensed;
        group.IsLicensedPrice = treeGroup.IsLicensedPrice;
        group.IsLicensedEFB = treeGroup.IsLicensedEFB;
        group.IsLicensedRegioPrice = treeGroup.IsLicensedRegioPreis;
        group.IsLicensedOfflineNorm = treeGroup.IsLicensedOfflineNorm;
      }
      return group;
    }

    private object Load(string aFileName)
    {
      string fileName = System.IO.Path.Combine(_Path, aFileName);
      using (FileStream stream = File.OpenRead(fileName))
      {
        return new BinaryFormatter().Deserialize(stream);
      }
    }
  }
}
