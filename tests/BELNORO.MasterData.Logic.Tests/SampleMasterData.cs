/*
 * Builds the sample STLB-Bau master data as an object graph and writes it with BinaryFormatter
 * into the two files the logic loads. BuildProductInfo wraps one catalog holding groups 100 and
 * 200 from BuildWall and BuildCeiling. BuildTree links those two groups under one root node and
 * assigns them to two packets. Write saves the product info and the tree into a folder. Property
 * and Value are shorthands that fix shared conventions, such as which property is numeric and how
 * sort values are set.
 */
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using BELNORO.MasterData.Logic;
using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic.Tests
{
  /// <summary>
  /// Builds the sample STLB-Bau master data shipped in BELNORO.MasterData.Logic/MasterData/. Remake the files with
  /// REMAKE_MASTERDATA=$PWD/BELNORO.MasterData.Logic/MasterData dotnet test tests/BELNORO.MasterData.Logic.Tests
  /// Group 100 (Mauerwerk, demo packet 1): text complement -5, required 10 (1002 excludes 30), numeric 20 with
  /// variable Wand.Dicke, required 30; variable Menge = Wand.Dicke*100. Group 200 (Decke, packet 2, not demo).
  /// </summary>
  public static class SampleMasterData
  {
    /// <summary>
    /// The same name serves as product ID, main catalog name, key in CatalogList and catalog of
    /// each tree group.
    /// </summary>
    public const string Catalog = "STLB-Bau";

    public static TMDProductInfo BuildProductInfo()
    {
      TMDCatalog catalog = new TMDCatalog((int)EDBType.TE, Catalog);
      // The Hashtable is keyed by the group number as a boxed int, 100 and 200.
      catalog.GroupList = new Hashtable { { 100, BuildWall() }, { 200, BuildCeiling() } };
      TMDProductInfo productInfo = new TMDProductInfo
      {
        ProductID = Catalog, Caption = "STLB-Bau Beispielstammdaten", VersionMonth = 10, VersionYear = 2023,
        Interface = TInterfaceType.BauCheck, Currency = "EUR", MainCatalogName = Catalog
      };
      // Registered under the same name as MainCatalogName, so the main catalog can be found in
      // CatalogList.
      productInfo.CatalogList[Catalog] = catalog;
      return productInfo;
    }

    public static TMDGroup BuildWall()
    {
      TMDPropertyValue ziegel = Value(1002, "Ziegel", "Mauerwerk aus Ziegeln");
      // The exclusion flags run parallel to MDPropertyList, whose four entries are -5, 10, 20 and
      // 30. Setting index 3 makes the Ziegel value exclude property 30.
      ziegel.Exclusions = new TMDExclusions(4);
      ziegel.Exclusions.ExcludedMDProperties[3] = true;
      TMDPropertyValue thin = Value(2001, "11,5 cm", "Wanddicke 11,5 cm");
      // The thickness in metres (0.115 or 0.24) becomes the value of Wand.Dicke, because property
      // 20 gets VariableIndex 1, the second entry of VariableList.
      thin.VariableValue = 0.115;
      TMDPropertyValue thick = Value(2002, "24 cm", "Wanddicke 24 cm");
      thick.VariableValue = 0.24;
      return new TMDGroup("T", 100)
      {
        Caption = "Innenwand, Mauerwerk", WorkCategoryShortText = "012", WorkCategoryLongText = "Mauerarbeiten",
        MDPropertyList = new[]
        {
          new TMDProperty(-5, 0) { Type = "TE_Ausschreibender", Caption = "Hersteller", LongTextCaption = "Hersteller:", SortValueView = 4, SortValueLongText = 4 },
          Property(10, "Baustoff", true, 1, Value(1001, "Kalksandstein", "Mauerwerk aus Kalksandstein"), ziegel),
          Property(20, "Wanddicke", true, 2, thin, thick),
          Property(30, "Oberfläche", true, 3, Value(3001, "Sichtmauerwerk", "als Sichtmauerwerk"), Value(3002, "verputzt", "zum Verputzen"))
        },
        VariableList = new[]
        {
          new TMDVariable("Menge") { Type = "Menge", Unit = "m2", Formula = new TMDFormula { Parts = new object[] { "Wand.Dicke*100" }, InputVariables = new[] { 1 } } },
          new TMDVariable("Wand.Dicke") { Type = "Eingabe", Unit = "m" }
        }
      };
    }

    /// <summary>
    /// Group 200 has a single required property with two values and no variables.
    /// </summary>
    public static TMDGroup BuildCeiling()
    {
      return new TMDGroup("T", 200)
      {
        Caption = "Decke, Stahlbeton", WorkCategoryShortText = "013", WorkCategoryLongText = "Betonarbeiten",
        MDPropertyList = new[] { Property(10, "Festigkeit", true, 1, Value(1101, "C20/25", "Beton C20/25"), Value(1102, "C30/37", "Beton C30/37")) }
      };
    }

    /// <summary>
    /// The ChildNodeList, ParentNodeList and packet GroupList entries are indexes into the tree's
    /// lists, not group numbers. The demo packet 1 holds tree group 0 (wall, 100), and packet 2
    /// holds tree group 1 (ceiling, 200).
    /// </summary>
    public static TMDTree BuildTree()
    {
      return new TMDTree
      {
        NodeList = new[] { new TMDTreeNode(1) { Caption = "STLB-Bau", ChildNodeList = new[] { new TMDTreeChildPointer(true, 0), new TMDTreeChildPointer(true, 1) } } },
        GroupList = new[]
        {
          new TMDTreeGroup(Catalog, "T", 100) { ParentNodeList = new[] { 0 }, AncestorNodeList = new[] { 0 } },
          new TMDTreeGroup(Catalog, "T", 200) { ParentNodeList = new[] { 0 }, AncestorNodeList = new[] { 0 } }
        },
        PacketList = new[]
        {
          new TMDTreePacket(1, "Mauerarbeiten (Demo)") { IsDemo = true, GroupList = new[] { 0 } },
          new TMDTreePacket(2, "Betonarbeiten") { GroupList = new[] { 1 } }
        },
        IndexOfRootNode = 0
      };
    }

    /// <summary>
    /// Creates the folder if needed and writes both files under the names from TConstants,
    /// replacing any existing files.
    /// </summary>
    public static void Write(string aFolder)
    {
      Directory.CreateDirectory(aFolder);
      Save(Path.Combine(aFolder, TConstants.FileNameProductInfo), BuildProductInfo());
      Save(Path.Combine(aFolder, TConstants.FileNameSearchTree), BuildTree());
    }

    /// <summary>
    /// File.Create truncates an existing file. The using block closes the stream even when
    /// Serialize throws.
    /// </summary>
    private static void Save(string aFileName, object aGraph)
    {
      using (FileStream stream = File.Create(aFileName))
        new BinaryFormatter().Serialize(stream, aGraph);
    }

    /// <summary>
    /// Only property 20 becomes "Numerisch" and is bound to variable 1; every other property gets
    /// "Normal" and VariableIndex -1. Both sort values take aSort.
    /// </summary>
    private static TMDProperty Property(int aID, string aCaption, bool aIsRequired, int aSort, params TMDPropertyValue[] aValues)
    {
      return new TMDProperty(aID, 0)
      {
        Type = aID == 20 ? "Numerisch" : "Normal", Caption = aCaption, IsRequired = aIsRequired, VariableIndex = aID == 20 ? 1 : -1,
        SortValueView = aSort, SortValueLongText = aSort, MDPropertyValueList = aValues
      };
    }

    /// <summary>
    /// The short text is used for both item and screen. SortValueAuto is the last digit of the ID,
    /// so 1002 gives 2.
    /// </summary>
    private static TMDPropertyValue Value(int aID, string aShortText, string aLongText)
    {
      return new TMDPropertyValue(aID) { ShortTextItem = aShortText, ShortTextScreen = aShortText, LongText = aLongText, SortValueAuto = aID % 10 };
    }
  }
}
