/*
 * Keeps licenses in one file under the common application-data folder as compressed XML. The file
 * holds a root element with timestamps, a destroyed flag and a reason, one Product element, and a
 * LicenseList whose License elements each carry a binary-serialized license as Base64. Init must
 * run first: it fixes the path and, when the file is absent, creates it with an empty product.
 * Every public operation reads the whole file, edits the XmlDocument in memory and writes it all
 * back through WriteLicenseContainerDocument, which restamps Changed. Reading the container is
 * itself a write, because licenses are updated against the previous Changed time and saved, so
 * used time is counted between consecutive reads.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.AccessControl;
using System.Security.Principal;
using nsvalviZo.nsFramework.nsCore;
using nsvalviZo.nsFramework.nsCore.nsCryptography;
using nsvalviZo.nsFramework.nsCore.nsXml;

namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
  internal sealed class TLicenseContainerStoreFileIO : ILicenseContainerStore
  {
    //! Constants
    private const string cLC_VERSION = "1.0";
    /// <summary>
    /// Init places this file in a folder named by the connection string, under the common
    /// application-data directory.
    /// </summary>
    private const string cLC_FILENAME = "lc.dat";
    private const string cELEMENT_ROOT = "LicenseContainer";
    private const string cELEMENT_PRODUCT = "Product";
    private const string cELEMENT_LICENSELIST = "LicenseList";
    private const string cELEMENT_LICENSE = "License";
    private const string cATTRIBUTE_LC_VERSION = "Version";
    private const string cATTRIBUTE_LC_CREATED = "Created";
    private const string cATTRIBUTE_LC_CHANGED = "Changed";
    private const string cATTRIBUTE_LC_ISDESTROYED = "IsDestroyed";
    private const string cATTRIBUTE_LC_REASON_FOR_DESTROY = "ReasonForDestroy";
    private const string cATTRIBUTE_PRODUCT_ID = "ID";
    private const string cATTRIBUTE_PRODUCT_VERSION = "Version";
    private const string cATTRIBUTE_PRODUCT_PATH = "Path";
    private const string cATTRIBUTE_LICENSE_ID = "ID";
    private const string cATTRIBUTE_LICENSE_STREAM = "Stream";

    //! Members
    private string _sLicenseContainerPath = string.Empty;
    /// <summary>
    /// Snapshot taken by the last public GetLicenseContainer call; HasChanged compares against it
    /// and treats null as changed.
    /// </summary>
    private TLicenseContainerState _lastAcquiredContainerState;



    private void AssertIsNotInitialized()
    {
      if (IsInitializedInternal())
        throw new TLicenseException(15, 16, 17);
    }

    private void AssertIsInitialized()
    {
      if (!IsInitializedInternal())
        throw new TLicenseException(15, 16, 18);
    }

    /// <summary>
    /// Deleting the file from outside makes the store uninitialized, so the asserts fail even
    /// though the path is still set.
    /// </summary>
    private bool IsInitializedInternal()
    {
      return !string.IsNullOrEmpty(_sLicenseContainerPath) && File.Exists(_sLicenseContainerPath);
    }

    /// <summary>
    /// Creates the parent folder and an empty file whose ACL grants full control to the world SID,
    /// so any account on the machine can open the same container. The file is left empty; Init
    /// writes content into it afterwards through Reset.
    /// </summary>
    private void CreateLicenseContainer()
    {
      try
      {
        FileSecurity  oFileSecurity  = new FileSecurity();
        SecurityIdentifier oSecurityIdentifier = new SecurityIdentifier(WellKnownSidType.WorldSid, null);

        oFileSecurity.AddAccessRule(new FileSystemAccessRule(oSecurityIdentifier, FileSystemRights.FullControl, AccessControlType.Allow));
        Directory.CreateDirectory(Path.GetDirectoryName(_sLicenseContainerPath));
        File.Create(_sLicenseContainerPath, 1024, FileOptions.None, oFileSecurity).Close();
      }
      catch (Exception e)
      {
        throw new TLicenseException(10, 16, 3, e);
      }
    }

    /// <summary>
    /// Builds a document in memory only. Created and Changed start as DateTime.MinValue and are
    /// replaced by UpdateFileChangeDateTime on the next write. The license list starts empty, and
    /// Path records this store's own file path.
    /// </summary>
    private XmlDocument CreateLicenseContainerDocument(TProduct AIProduct, bool AIIsDestroyed, string AIReasonForDestroy)
    {
      XmlDocument xdLicenseContainer = new XmlDocument();

      // Root element
      XmlElement eRoot = xdLicenseContainer.CreateElement(cELEMENT_ROOT);
      eRoot.SetAttribute("Version", cLC_VERSION);
      eRoot.SetAttribute(cATTRIBUTE_LC_CREATED, XmlConvert.ToString(DateTime.MinValue, "dd-MM-yyyy, HH:mm:ss"));
      eRoot.SetAttribute(cATTRIBUTE_LC_CHANGED, XmlConvert.ToString(DateTime.MinValue, "dd-MM-yyyy, HH:mm:ss"));
      eRoot.SetAttribute(cATTRIBUTE_LC_ISDESTROYED, XmlConvert.ToString(AIIsDestroyed));
      if (AIReasonForDestroy == null)
        AIReasonForDestroy = string.Empty;
      eRoot.SetAttribute(cATTRIBUTE_LC_REASON_FOR_DESTROY, AIReasonForDestroy);
      xdLicenseContainer.AppendChild(eRoot);

      // Product element
      XmlElement eProduct = xdLicenseContainer.CreateElement(cELEMENT_PRODUCT);
      // ID and Version are trimmed here but not in ParseProduct, so a product whose values have
      // surrounding spaces loses them after a reset.
      eProduct.SetAttribute("ID", AIProduct.ID.Trim());
      eProduct.SetAttribute("Version", AIProduct.Version.Trim());
      eProduct.SetAttribute(cATTRIBUTE_PRODUCT_PATH, _sLicenseContainerPath);
      eRoot.AppendChild(eProduct);

      // License List
      XmlElement eLicenseList = xdLicenseContainer.CreateElement(cELEMENT_LICENSELIST);
      eRoot.AppendChild(eLicenseList);
      return xdLicenseContainer;
    }
    
    /// <summary>
    /// Sets Created to the file system's creation time of the container file and Changed to the
    /// current local time. Both use the dd-MM-yyyy, HH:mm:ss format that the read path parses. When
    /// the lookup finds no node, a new attribute is set on the root element, which replaces any
    /// attribute of the same name.
    /// </summary>
    private void UpdateFileChangeDateTime(XmlDocument AIDocument)
    {
      try
      {
        XmlAttribute yLC_CreationDateTime = TXmlHelper.SelectSingleNode<XmlAttribute>(AIDocument, "//LicenseContainer/Created", false);
        if (yLC_CreationDateTime == null)
        {
          yLC_CreationDateTime = AIDocument.CreateAttribute(cATTRIBUTE_LC_CREATED);
          AIDocument.DocumentElement.SetAttributeNode(yLC_CreationDateTime);
        }
        yLC_CreationDateTime.Value = XmlConvert.ToString(File.GetCreationTime(_sLicenseContainerPath), "dd-MM-yyyy, HH:mm:ss");

        XmlAttribute yLC_ChangedDateTime = TXmlHelper.SelectSingleNode<XmlAttribute>(AIDocument, "//LicenseContainer/Changed", false);
        if (yLC_ChangedDateTime == null)
        {
          yLC_ChangedDateTime = AIDocument.CreateAttribute(cATTRIBUTE_LC_CHANGED);
          AIDocument.DocumentElement.SetAttributeNode(yLC_ChangedDateTime);
        }
        yLC_ChangedDateTime.Value = XmlConvert.ToString(DateTime.Now, "dd-MM-yyyy, HH:mm:ss");
      }
      catch (Exception e)
      {
        throw new TLicenseException(10, 16, 4, e);
      }
    }

    /// <summary>
    /// Reads only ID and Version; the Path attribute written by CreateLicenseContainerDocument is
    /// not read back. Any failure while selecting is wrapped with instance code 5.
    /// </summary>
    private TProduct ParseProduct(XmlDocument AILicenseContainerDocument)
    {
      if (AILicenseContainerDocument == null)
        throw new ArgumentNullException("AILicenseContainerDocument");

      try
      {
        XmlElement eProduct = TXmlHelper.SelectSingleNode<XmlElement>(AILicenseContainerDocument, "//LicenseContainer/Product");

        // Do not use Trim, since ID of product is used in HashCode!
        string sProductID      = TXmlHelper.SelectAsString<XmlAttribute>(eProduct, "@ID");
        string sProductVersion = TXmlHelper.SelectAsString<XmlAttribute>(eProduct, "@Version");

        return new TProduct(sProductID, sProductVersion);
      }
      catch (Exception e)
      {
        throw new TLicenseException(10, 16, 5, e);
      }
    }

    /// <summary>
    /// Every child of LicenseList, whatever its name, goes through the same steps. It is
    /// deserialized, advanced with Update to the given last-change time, and re-serialized into its
    /// own Stream attribute. The document therefore carries the updated state, which only persists
    /// once it is written back. One bad entry fails the whole call.
    /// </summary>
    private TLicense[] ParseLicenses(XmlDocument xdLicenseContainer, DateTime AILastChange)
    {
      try
      {
        XmlElement[] aeLicenseElement = TXmlHelper.SelectNodes<XmlElement>(xdLicenseContainer, "//LicenseContainer/LicenseList/*");
        System.Collections.Generic.List<TLicense> alLicenseList = new System.Collections.Generic.List<TLicense>(aeLicenseElement.Length);
        foreach (XmlElement eLicense in aeLicenseElement)
        {
          string sLicenseStream = TXmlHelper.SelectAsString<XmlAttribute>(eLicense, "@Stream");
          TLicense liLicense = DeserializeFromBase64String<TLicense>(sLicenseStream);
          UpdateLicense(liLicense, eLicense, AILastChange);
          alLicenseList.Add(liLicense);
        }
        return alLicenseList.ToArray();
      }
      catch (Exception e)
      {
        throw new TLicenseException(10, 16, 10, e);
      }
    }

    /// <summary>
    /// This changes both the license object and the element. The Stream must be refreshed after
    /// Update, or the next read would start again from the old state.
    /// </summary>
    private void UpdateLicense(TLicense AILicense, XmlElement AILicenseElement, System.DateTime AILastChange)
    {
      AILicense.Update(AILastChange);

      XmlAttribute xaStream = TXmlHelper.SelectSingleNode<XmlAttribute>(AILicenseElement, "@Stream");
      xaStream.Value = SerializeToBase64String(AILicense);
    }



    /// <summary>
    /// Pairs with DeserializeFromBase64String; stored Stream attributes stay readable only while
    /// the serialized types keep matching.
    /// </summary>
    private string SerializeToBase64String(ISerializable AIObject)
    {
      try
      {
        BinaryFormatter bofSerializer = new BinaryFormatter();
        using (MemoryStream msStreamSerialized = new MemoryStream())
        {
          bofSerializer.Serialize(msStreamSerialized, AIObject);
          msStreamSerialized.Seek(0, SeekOrigin.Begin);
          return Convert.ToBase64String(msStreamSerialized.ToArray());
        }
      }
      catch (Exception e)
      {
        throw new TLicenseException(10, 16, 12, e);
      }
    }

    /// <summary>
    /// A stream that decodes but holds another type fails at the cast, and that failure is reported
    /// under the same code as invalid Base64.
    /// </summary>
    private TypeObject DeserializeFromBase64String<TypeObject>(string AIBase64String)
    {
      try
      {
        using (MemoryStream msStreamToDeserialize = new MemoryStream(Convert.FromBase64String(AIBase64String)))
        {
          msStreamToDeserialize.Seek(0, SeekOrigin.Begin);
          BinaryFormatter bofDeserializer = new BinaryFormatter();
          return (TypeObject)bofDeserializer.Deserialize(msStreamToDeserialize);
        }
      }
      catch (Exception e)
      {
        throw new TLicenseException(10, 16, 11, e);
      }
    }

    /// <summary>
    /// Untyped variant for callers that must test the result with as instead of failing on a
    /// non-license payload.
    /// </summary>
    private object DeserializeFromBase64String(string AIBase64String)
    {
      try
      {
        using (MemoryStream msStreamToDeserialize = new MemoryStream(Convert.FromBase64String(AIBase64String)))
        {
          msStreamToDeserialize.Seek(0, SeekOrigin.Begin);
          BinaryFormatter bofDeserializer = new BinaryFormatter();
          return bofDeserializer.Deserialize(msStreamToDeserialize);
        }
      }
      catch (Exception e)
      {
        throw new TLicenseException(10, 16, 11, e);
      }
    }

    /// <summary>
    /// Decompresses the raw bytes before parsing, so it only reads files written by
    /// WriteLicenseContainerDocument or byte copies of them. Failures pass the inner exception's
    /// text as the message instead of the exception itself.
    /// </summary>
    private XmlDocument ReadLicenseContainerDocument(string AILicenseContainerPath)
    {
      try
      {
        byte[] arCryptDataBytes = File.ReadAllBytes(AILicenseContainerPath);
        byte[] arDocumentDataByte = TCryptographyCompress.DecompressData(arCryptDataBytes);
        XmlDocument xdLicenseContainer = TXmlHelper.FromByteArray(arDocumentDataByte);

        return xdLicenseContainer;
      }
      catch (Exception e)
      {
        throw new TLicenseException(10, 16, 7, e.ToString());
      }
    }

    /// <summary>
    /// Serializes the document to memory, compresses it with CompressData and replaces the whole
    /// file. The compression must stay matched with DecompressData in the read path.
    /// </summary>
    private void WriteLicenseContainerDocument(XmlDocument AILicenseContainerDocument, string AILicenseContainerPath)
    {
      try
      {
        // Update lastchange date/time
        UpdateFileChangeDateTime(AILicenseContainerDocument);

        using (MemoryStream msDocumentData = new MemoryStream())
        {
          AILicenseContainerDocument.Save(msDocumentData);
          msDocumentData.Seek(0, SeekOrigin.Begin);

          using (MemoryStream msCompressed = TCryptographyCompress.CompressData(msDocumentData))
          {
            WriteBytesToFile(AILicenseContainerPath, msCompressed.ToArray());
          }
        }
      }
      catch (Exception e)
      {
        throw new TLicenseException(10, 16, 3, e);
      }
    }

    private void WriteBytesToFile(string AILicenseContainerPath, byte[] AIDataBytes)
    {
      DateTime dtstart = DateTime.Now;
      // Since we can have multple applications reading but only one writes in seperate thread, it can occur
      // that a writing fails because it is locked by a reading thread. Therefore we need to loop while trying
      // to get write access by catching exceptions
      while (true)
      {
        try
        {
          File.WriteAllBytes(AILicenseContainerPath, AIDataBytes);
          break;
        }
        catch (IOException)
        {
          // Retries immediately, with no pause, while File.WriteAllBytes raises IOException. After
          // more than 60 seconds of failures, throw rethrows the last IOException with its stack.
          // Any other exception type leaves on the first attempt.
          if ((DateTime.Now - dtstart).TotalSeconds > 60)   // in one minute or less ... if not, inform user
            throw ;
          // Don't log here since this would lead to a loop ... it just means db is currently being written to
        }
      }
    }

    /// <summary>
    /// AILicenseContainerPath can be the store's own file or a backup copy. Either way that file is
    /// rewritten at the end with updated licenses and a new Changed time.
    /// </summary>
    private TLicenseContainer GetLicenseContainer(string AILicenseContainerPath)
    {
      AssertIsInitialized();

      try
      {
        XmlDocument xdLicenseContainer = null;
        try
        {
          xdLicenseContainer = ReadLicenseContainerDocument(AILicenseContainerPath);
        }
        catch (Exception e)
        {
          // An unreadable file does not throw. It yields a destroyed container with an empty
          // product, no licenses and the exception text as the reason.
          return new TLicenseContainer(TProduct.CreateEmpty(), new TLicense[0], DateTime.Now, DateTime.Now, true, e.ToString());
        }

        // Changed is read before anything is written, so licenses are charged with the time since
        // the previous write of this file.
        DateTime dtLastCompare = TXmlHelper.SelectAsDateTime<System.Xml.XmlAttribute>(xdLicenseContainer.DocumentElement, "@Changed", "dd-MM-yyyy, HH:mm:ss");
        TProduct pProduct = ParseProduct(xdLicenseContainer);
        TLicense[] liLicenses = ParseLicenses(xdLicenseContainer, dtLastCompare);

        // Check licenses against product
        bool? bDestroyed = null;
        string sReasonForDestroy = string.Empty;
        foreach (TLicense liLicense in liLicenses)
        {
          if (!liLicense.Validate(pProduct, ref sReasonForDestroy))
          {
            bDestroyed = true;

            XmlAttribute xaReasonForDestroy = TXmlHelper.SelectSingleNode<XmlAttribute>(xdLicenseContainer.DocumentElement, "@ReasonForDestroy");
            if (sReasonForDestroy == null)
              sReasonForDestroy = string.Empty;
            xaReasonForDestroy.Value = sReasonForDestroy.Trim();
          }
        }

        DateTime dtCreation = TXmlHelper.SelectAsDateTime<System.Xml.XmlAttribute>(xdLicenseContainer.DocumentElement, "@Created", "dd-MM-yyyy, HH:mm:ss");

        // With no failing license, the stored IsDestroyed attribute decides.
        if (!bDestroyed.HasValue)
          bDestroyed = TXmlHelper.SelectAsBoolean<System.Xml.XmlAttribute>(xdLicenseContainer.DocumentElement, "@IsDestroyed");

        // Read after the loop so that a reason set during validation is the one returned.
        string sReasonForDestroyFinal = TXmlHelper.SelectAsString<System.Xml.XmlAttribute>(xdLicenseContainer.DocumentElement, "@ReasonForDestroy");

        WriteLicenseContainerDocument(xdLicenseContainer, AILicenseContainerPath);

        return new TLicenseContainer(pProduct, liLicenses, dtCreation, dtLastCompare, bDestroyed.Value, sReasonForDestroyFinal);
      }
      catch (Exception e)
      {
        throw new TLicenseException(10, 16, 8, e);
      }
    }

    /// <summary>
    /// Requires both the current file and the backup to read as not destroyed (codes 26 and 27),
    /// and reading the backup also rewrites it. Only when the current product is empty is the
    /// current file reset to the backup's product, which leaves it with an empty license list. The
    /// current container is then read again and returned.
    /// </summary>
    private TLicenseContainer ResetToBackupIfEmpty(string AIPath)
    {
      TLicenseContainer liLicenseContainer = GetLicenseContainer(_sLicenseContainerPath);
      if (liLicenseContainer.IsDestroyed)
        throw new TLicenseException(10, 16, 26);

      TLicenseContainer liLicenseContainerBackup = GetLicenseContainer(AIPath);
      if (liLicenseContainerBackup.IsDestroyed)
        throw new TLicenseException(10, 16, 27);

      if (liLicenseContainer.Product.IsEmpty)
        Reset(liLicenseContainerBackup.Product, liLicenseContainerBackup.IsDestroyed);

      return GetLicenseContainer(_sLicenseContainerPath);
    }



    public void Init(string AILicenseConnection)
    {
      AssertIsNotInitialized();

      if (string.IsNullOrEmpty(AILicenseConnection))
        throw new TLicenseException(11, 16, 1);

      try
      {
        string sRootAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        // Path.Combine returns AILicenseConnection alone when it is rooted, so an absolute value
        // places the file outside the application-data folder.
        string sLicenseContainerDir = Path.Combine(sRootAppDataPath, AILicenseConnection);
        _sLicenseContainerPath = Path.Combine(sLicenseContainerDir, cLC_FILENAME);

        // An existing file is reused as it is; only a missing one is created and reset.
        if (File.Exists(_sLicenseContainerPath))
          return;

        try
        {
          // The order matters. Reset asserts initialization, which needs the file to exist, so the
          // empty file must be created before the empty-product document is written into it.
          CreateLicenseContainer();
          Reset(TProduct.CreateEmpty(), false);
        }
        catch (Exception e)
        {
          // A partly created file is removed so that the next Init does not treat it as an
          // initialized container.
          if (File.Exists(_sLicenseContainerPath))
            File.Delete(_sLicenseContainerPath);

          throw new TLicenseException(10, 16, 22, e);
        }
      }
      catch (Exception e)
      {
        // Clearing the path leaves the store uninitialized after any failure, so Init can be
        // called again.
        _sLicenseContainerPath = null;
        throw new TLicenseException(10, 16, 16, e);
      }
    }

    public void AddLicense(TLicense AILicense)
    {
      AssertIsInitialized();

      if (AILicense == null)
        throw new TLicenseException(11, 16, 13);

      try
      {
        XmlDocument xdLicenseContainer = ReadLicenseContainerDocument(_sLicenseContainerPath);
        XmlElement eLicenceList = TXmlHelper.SelectSingleNode<XmlElement>(xdLicenseContainer, "//LicenseContainer/LicenseList");

        string sLicenseStream = SerializeToBase64String(AILicense);
        // Nothing checks for an element with the same ID, so adding one license twice stores two
        // entries.
        XmlElement eLicense = xdLicenseContainer.CreateElement(cELEMENT_LICENSE);
        eLicense.SetAttribute("ID", AILicense.ID.ToString());
        eLicense.SetAttribute(cATTRIBUTE_LICENSE_STREAM, sLicenseStream);
        eLicenceList.AppendChild(eLicense);

        WriteLicenseContainerDocument(xdLicenseContainer, _sLicenseContainerPath);
      }
      catch (Exception e)
      {
        throw new TLicenseException(10, 16, 6, e);
      }
    }

    public void RemoveLicense(TLicense AILicense)
    {
      AssertIsInitialized();

      if (AILicense == null)
        throw new TLicenseException(11, 16, 21);

      try
      {
        XmlDocument xdLicenseContainer = ReadLicenseContainerDocument(_sLicenseContainerPath);

        // Only the first License element with that ID is removed. If none matches, the file is
        // still rewritten, which advances Changed.
        XmlElement xeLicense = TXmlHelper.SelectSingleNode<XmlElement>(xdLicenseContainer, "//License[@ID='" + AILicense.ID.ToString() + "']", false);
        if (xeLicense != null && xeLicense.ParentNode != null)
          xeLicense.ParentNode.RemoveChild(xeLicense);

        WriteLicenseContainerDocument(xdLicenseContainer, _sLicenseContainerPath);
      }
      catch (Exception e)
      {
        throw new TLicenseException(10, 16, 20, e);
      }
    }

    /// <summary>
    /// Discards every stored license and replaces the whole file with a new document for AIProduct
    /// and the given flag, with an empty reason.
    /// </summary>
    public void Reset(TProduct AIProduct, bool AIIsDestroyed)
    {
      AssertIsInitialized();

      if (AIProduct == null)
        throw new TLicenseException(11, 16, 2);

      try
      {
        XmlDocument xdLicenseContainer = CreateLicenseContainerDocument(AIProduct, AIIsDestroyed, string.Empty);
        WriteLicenseContainerDocument(xdLicenseContainer, _sLicenseContainerPath);
      }
      catch (Exception e)
      {
        throw new TLicenseException(10, 16, 19, e);
      }
    }

    /// <summary>
    /// Only forgets the path; the file stays on disk, and Init can run again afterwards.
    /// </summary>
    public void DeInit()
    {
      _sLicenseContainerPath = null;
    }

    /// <summary>
    /// The copy is byte for byte in the compressed format, so the same read routines work on it; an
    /// existing file at AIPath is overwritten.
    /// </summary>
    public void CreateBackup(string AIPath)
    {
      AssertIsInitialized();

      if (string.IsNullOrEmpty(AIPath))
        throw new TLicenseException(11, 16, 24);

      try
      {
        // Copy license container to new location
        File.Copy(_sLicenseContainerPath, AIPath, true);
      }
      catch (Exception e)
      {
        throw new TLicenseException(10, 16, 14, e);
      }
    }

    public void RestoreBackup(string AIPath)
    {
      AssertIsInitialized();

      if (string.IsNullOrEmpty(AIPath))
        throw new TLicenseException(11, 16, 25);

      try
      {
        // Despite its name, liLCBackup is the current container as returned by
        // ResetToBackupIfEmpty, not the backup file.
        TLicenseContainer liLCBackup = ResetToBackupIfEmpty(AIPath);
        if (liLCBackup.IsDestroyed)
          throw new TLicenseException(10, 16, 28);

        XmlDocument xdLicenseContainer = ReadLicenseContainerDocument(_sLicenseContainerPath);
        XmlDocument xdLicenseContainerBackup = ReadLicenseContainerDocument(AIPath);

        XmlElement eLicenseListCurrent = TXmlHelper.SelectSingleNode<XmlElement>(xdLicenseContainer, "//LicenseContainer/LicenseList");
        XmlElement eLicenseListBackup = TXmlHelper.SelectSingleNode<XmlElement>(xdLicenseContainerBackup, "//LicenseContainer/LicenseList");
        
        XmlElement eParent = eLicenseListCurrent.ParentNode as XmlElement;
        if (eParent == null)
          throw new TLicenseException(15, 16, 23);

        // With no licenses in the current container, the backup's whole LicenseList replaces the
        // current one, evaluation and trial entries included. Otherwise only backupable entries
        // are swapped, and the current evaluation and trial entries are kept.
        if (liLCBackup.GetLicenses().Count <= 0)
          RestoreCompleteBackup(eParent, eLicenseListCurrent, eLicenseListBackup);
        else
          RestorePartialBackup(eParent, eLicenseListCurrent, eLicenseListBackup);

        WriteLicenseContainerDocument(xdLicenseContainer, _sLicenseContainerPath);
      }
      catch (Exception e)
      {
        throw new TLicenseException(10, 16, 15, e);
      }
    }

    private void RestorePartialBackup(XmlElement AIParent, XmlElement AILicenseListCurrent, XmlElement AILicenseListBackup)
    {
      RemoveBackupableLicenseTypes(AIParent, AILicenseListCurrent);
      AppendBackupableLicenseTypes(AILicenseListCurrent, AILicenseListBackup);
    }

    /// <summary>
    /// ImportNode is needed because the backup list belongs to another XmlDocument; the imported
    /// list is appended at the end of the root, after Product.
    /// </summary>
    private void RestoreCompleteBackup(XmlElement AIParent, XmlElement AILicenseListRemove, XmlElement AILicenseListImport)
    {
      AIParent.RemoveChild(AILicenseListRemove);
      AIParent.AppendChild(AIParent.OwnerDocument.ImportNode(AILicenseListImport, true));
    }

    /// <summary>
    /// The ToList snapshot lets elements be removed during the loop, since removing from the live
    /// ChildNodes list while enumerating it would skip nodes.
    /// </summary>
    private void RemoveBackupableLicenseTypes(XmlElement AIParent, XmlElement AILicenseList)
    {
      foreach (XmlElement eLicense in AILicenseList.ChildNodes.OfType<XmlElement>().ToList())
      {
        if (IsBackupableLicenseType(eLicense))
          AILicenseList.RemoveChild(eLicense);
      }
    }

    /// <summary>
    /// AIParent receives the imported elements and is the current LicenseList here, while
    /// AILicenseList is the backup list being read.
    /// </summary>
    private void AppendBackupableLicenseTypes(XmlElement AIParent, XmlElement AILicenseList)
    {
      foreach (XmlElement eLicense in AILicenseList.ChildNodes.OfType<XmlElement>().ToList())
      {
        if (IsBackupableLicenseType(eLicense))
          AIParent.AppendChild(AIParent.OwnerDocument.ImportNode(eLicense, true));
      }
    }

    /// <summary>
    /// Only evaluation and trial licenses are excluded. An element with an empty Stream, or one
    /// whose payload is not a TLicense, counts as backupable. A Stream that cannot be decoded or
    /// deserialized throws.
    /// </summary>
    private bool IsBackupableLicenseType(XmlElement AILicenseElement)
    {
      string sLicenseStreamSerialized = TXmlHelper.SelectAsString<XmlAttribute>(AILicenseElement, "@Stream", string.Empty);
      if (string.IsNullOrEmpty(sLicenseStreamSerialized))
        return true;

      TLicense liLicenseBackup = DeserializeFromBase64String(sLicenseStreamSerialized) as TLicense;
      if (liLicenseBackup == null)
        return true;

      if (liLicenseBackup is TLicenseEvaluation)
        return false;

      if (liLicenseBackup is TLicenseTrial)
        return false;

      return true;
    }

    /// <summary>
    /// Reading also rewrites the file through the private overload; the snapshot used by HasChanged
    /// is then replaced.
    /// </summary>
    public TLicenseContainer GetLicenseContainer()
    {
      AssertIsInitialized();
      TLicenseContainer lcContainer = GetLicenseContainer(_sLicenseContainerPath);
      _lastAcquiredContainerState = new TLicenseContainerState(lcContainer);
      return lcContainer;
    }

    public bool HasChanged()
    {
      AssertIsInitialized();

      if (_lastAcquiredContainerState == null)
        return true;  // We dont know last state - so lets assume it has changed and we need to load new state

      // This read also rewrites the file, but the old snapshot is kept, so repeated calls keep
      // comparing with the state from the last GetLicenseContainer call.
      TLicenseContainer lcContainer = GetLicenseContainer(_sLicenseContainerPath);
      TLicenseContainerState lcCurrentContainerState = new TLicenseContainerState(lcContainer);
      return lcCurrentContainerState.IsDifferentFrom(_lastAcquiredContainerState);
    }

    public bool IsInitialized()
    {
      return IsInitializedInternal();
    }
  }
}
