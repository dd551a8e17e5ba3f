/*
 * Runs the master-data check facade from start to finish. It builds GAEB item lists as XML
 * strings, passes them to STLBBauLogic.GAEBIn, and reads back the XDocument from GAEBOut to
 * inspect each item's validity flags, error types and long text. Item, Id and ItemList compose the
 * input, while Out, Ext and Errors find an item in the output by ID and read the extension and
 * error elements below it. A static constructor can rewrite the sample master data before any test
 * runs. Further tests cover per-thread separation of GAEBIn and GAEBOut, null comparisons on
 * TGAEBVersion, import of equal alternatives, and a missing master-data folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BELNORO.MasterData.Logic;
using Xunit;

namespace BELNORO.MasterData.Logic.Tests
{
  /// <summary>The check facade over the shipped sample master data (copied to the test output).</summary>
  public class STLBBauLogicTests
  {
    /// <summary>
    /// G is the namespace of the GAEB elements such as Item, DetailTxt and RefDescr. S is the
    /// namespace of the extension and error elements in the output. A query with the wrong
    /// namespace finds nothing.
    /// </summary>
    private static readonly XNamespace G = "http://www.gaeb.de/GAEB_DA_XML/200407";
    private static readonly XNamespace S = "http://www.belnoro.de/STLB-Bau";

    /// <summary>
    /// Runs once, before any test in the class. When REMAKE_MASTERDATA holds a folder,
    /// SampleMasterData.Write regenerates the files there first. An unset or empty variable leaves
    /// the files as they are.
    /// </summary>
    static STLBBauLogicTests()
    {
      string remake = Environment.GetEnvironmentVariable("REMAKE_MASTERDATA");
      if (!string.IsNullOrEmpty(remake))
        SampleMasterData.Write(remake);
    }

    /// <summary>
    /// aID, aRef, aComplements and aSelections are concatenated unescaped, so each must already be
    /// valid XML. aRef lands directly inside Item before Description, which is where the repeat
    /// test puts its RefRNo. aComplements goes into DetailTxt, and aSelections follows the catalog
    /// header inside STLBBau.
    /// </summary>
    internal static string Item(string aID, int aGroup, string aSelections, string aComplements = "", string aRef = "")
    {
      return "<Item ID=\"" + aID + "\">" + aRef + "<Description><CompleteText><DetailTxt>" + aComplements + "</DetailTxt></CompleteText>" +
             "<STLBBau><STLBBauCtlg><CtlgName>STLB-Bau</CtlgName><Group>" + aGroup + "</Group><VersDate>2023-10</VersDate></STLBBauCtlg>" +
             aSelections + "</STLBBau></Description></Item>";
    }

    /// <summary>
    /// Picks one value of one property with the index fixed at 0; Id(10, 1002), for example,
    /// selects value 1002 of property 10.
    /// </summary>
    internal static string Id(int aProperty, int aValue)
    {
      return "<STLBBauID><ArtChrIdent>" + aProperty + "</ArtChrIdent><ArtChIdx>0</ArtChIdx><ChVIdent>" + aValue + "</ChVIdent></STLBBauID>";
    }

    /// <summary>
    /// Property -5 is selected with no value, and ManufacturerText supplies its owner text.
    /// Thickness supplies the numeric value 0.24 for property 20.
    /// </summary>
    internal const string Manufacturer = "<STLBBauID><ArtChrIdent>-5</ArtChrIdent></STLBBauID>";
    internal const string ManufacturerText = "<TextComplement Kind=\"Owner\" ArtChrIdent=\"-5\"><ComplBody><p><span>Firma Muster</span></p></ComplBody></TextComplement>";
    internal const string Thickness = "<TextComplement ArtChrIdent=\"20\"><ComplBodyDec Value=\"0.24\" /></TextComplement>";

    /// <summary>
    /// The default namespace declared here is inherited by every item, so the input items are in
    /// namespace G.
    /// </summary>
    internal static string ItemList(params string[] aItems)
    {
      return "<Itemlist xmlns=\"http://www.gaeb.de/GAEB_DA_XML/200407\">" + string.Concat(aItems) + "</Itemlist>";
    }

    /// <summary>
    /// Single throws when the ID is missing or appears twice, so each lookup also checks that the
    /// export holds exactly one item with that ID.
    /// </summary>
    private static XElement Out(XDocument aDocument, string aID)
    {
      return aDocument.Descendants(G + "Item").Single(e => (string)e.Attribute("ID") == aID);
    }

    /// <summary>
    /// Returns null when the attribute is absent; First throws when the item has no extension
    /// element at all.
    /// </summary>
    private static string Ext(XElement aItem, string aAttribute)
    {
      return (string)aItem.Descendants(S + "STLBBauExtension").First().Attribute(aAttribute);
    }

    /// <summary>
    /// Type attributes of all Error elements below the item, in document order, or an empty array
    /// when there are none.
    /// </summary>
    private static string[] Errors(XElement aItem)
    {
      return aItem.Descendants(S + "Error").Select(e => (string)e.Attribute("Type")).ToArray();
    }

    [Fact]
    public void GAEBInOut_ChecksEachItemAgainstTheShippedMasterData()
    {
      // Five cases: a complete item in group 100; value 1009, which property 10 lacks; group 1099,
      // which the sample catalog lacks; group 200, whose packet is not a demo packet; and a repeat
      // item that references IDgood.
      STLBBauLogic.GAEBIn(ItemList(
        Item("IDgood", 100, Manufacturer + Id(10, 1002) + Id(20, 2002), ManufacturerText + Thickness),
        Item("IDwrongValue", 100, Id(10, 1009)),
        Item("IDunknownGroup", 100 + 999, Id(10, 1001)),
        Item("IDlocked", 200, Id(10, 1101)),
        Item("IDrep", 200, Id(10, 1101), "", "<RefRNo IDRef=\"IDgood\" />")));
      XDocument output = STLBBauLogic.GAEBOut("3.1", false);

      XElement good = Out(output, "IDgood");
      Assert.Equal("Yes", Ext(good, "IsValid"));
      Assert.Equal("Yes", Ext(good, "IsComplete"));
      // The DetailTxt values are joined, so a text spread over several elements is still found.
      string longText = string.Concat(good.Descendants(G + "DetailTxt").Select(e => e.Value));
      Assert.Contains("Mauerwerk aus Ziegeln", longText);
      Assert.Contains("Firma Muster", longText);

      Assert.Equal("No", Ext(Out(output, "IDwrongValue"), "IsValid"));
      Assert.Contains("72", Errors(Out(output, "IDwrongValue")));
      Assert.Contains("70", Errors(Out(output, "IDunknownGroup")));
      // The unlicensed item is recognised by a text anywhere in its exported XML, not by an error
      // type.
      Assert.Contains("nicht lizensiert", Out(output, "IDlocked").ToString());
      Assert.DoesNotContain("nicht lizensiert", good.ToString());
      XElement rep = Out(output, "IDrep");
      Assert.Equal("Rep", (string)rep.Element(G + "RefDescr"));
      Assert.Contains("166", Errors(rep));
      // Built from VersionMonth 10 and VersionYear 2023 of the sample product info.
      Assert.Equal("10/2023", STLBBauLogic.GetMDProductVersionText());
    }

    [Fact]
    public void GAEBInOut_EachCallerExportsItsOwnPositions()
    {
      // a second caller's GAEBIn between this caller's GAEBIn and GAEBOut
      STLBBauLogic.GAEBIn(ItemList(Item("IDmine", 100, Id(10, 1001))));
      XDocument other = null;
      // Join makes the other thread's full import and export happen between this thread's GAEBIn
      // and GAEBOut. Each export must still hold only its own caller's single item, so the facade
      // keeps imported items apart per thread.
      System.Threading.Thread thread = new System.Threading.Thread(() =>
      {
        STLBBauLogic.GAEBIn(ItemList(Item("IDother", 200, Id(10, 1101))));
        other = STLBBauLogic.GAEBOut("3.1", false);
      });
      thread.Start();
      thread.Join();
      XDocument mine = STLBBauLogic.GAEBOut("3.1", false);
      Assert.Equal("IDmine", (string)mine.Descendants(G + "Item").Single().Attribute("ID"));
      Assert.Equal("IDother", (string)other.Descendants(G + "Item").Single().Attribute("ID"));
    }

    [Fact]
    public void GAEBVersion_ComparesWithNull()
    {
      // the == and != operators and Equals take null
      TGAEBVersion none = null;
      Assert.True(none == null);
      Assert.False(none == TGAEBVersion.v_3_0);
      Assert.True(TGAEBVersion.v_3_1 != null);
      Assert.False(TGAEBVersion.v_3_1.Equals(none));
    }

    [Fact]
    public void GAEBImport_EqualAlternativesWithADescriptorAreRemoved()
    {
      // the second, equal alternative stays in the import order only; removing it throws no KeyNotFoundException
      string sub = "<SubDescr><Description><STLBBau><STLBBauCtlg><CtlgName>STLB-Bau</CtlgName><Group>100</Group></STLBBauCtlg>" + Id(10, 1002) +
        "<STLBBauExtension xmlns=\"http://www.belnoro.de/STLB-Bau\"><Descriptor Caption=\"Wand\" /></STLBBauExtension></STLBBau></Description></SubDescr>";
      // Both items get an identical SubDescr alternative that carries a Descriptor, so the two sub
      // descriptions compare equal.
      System.Xml.XmlDocument document = new System.Xml.XmlDocument();
      document.LoadXml(ItemList(Item("IDa", 100, Id(10, 1001)).Replace("</Item>", sub + "</Item>"), Item("IDb", 100, Id(30, 3001)).Replace("</Item>", sub + "</Item>")));
      TItemTemplateList templates = new TItemTemplateList(null);
      new TGAEBImport(document).Import(templates);
      templates.RemoveAllSumSubTemplates();
      // After the sum and sub templates are removed, both main items are still listed in their
      // import order.
      Assert.Equal(new[] { "IDa", "IDb" }, templates.ItemTemplatesInImportOrder.Select(t => t.GAEBID).ToArray());
    }

    [Fact]
    public void MissingMasterDataFolder_EndsInAClearError()
    {
      // The GUID makes the folder name unique under the temp path, so the folder does not exist.
      string folder = Path.Combine(Path.GetTempPath(), "no-master-data-" + Guid.NewGuid());
      DirectoryNotFoundException e = Assert.Throws<DirectoryNotFoundException>(() => new TMasterData(folder));
      // The message names both the folder and the app setting key, which tells the user where the
      // path comes from.
      Assert.Contains(folder, e.Message);
      Assert.Contains(TMasterData.AppSettingMasterDataPath, e.Message);
    }
  }
}
