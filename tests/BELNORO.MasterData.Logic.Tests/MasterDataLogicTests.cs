using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Weltetro.Localisation.PriceCalculation;
using BELNORO.MasterData.Logic;
using BELNORO.MasterData.Types;
using nsExpressionEvaluator;
using Xunit;

namespace BELNORO.MasterData.Logic.Tests
{
  /// <summary>The jobs of the master data logic over master data built in code (SampleMasterData).</summary>
  public class MasterDataLogicTests
  {
    // property indexes of the wall group: 0 = text complement -5, 1 = Baustoff (10), 2 = Wanddicke (20, numeric), 3 = Oberfläche (30)
    internal static TGroup Wall(bool aLicensed = true)
    {
      return new TGroup(SampleMasterData.Catalog, SampleMasterData.BuildWall(), TInterfaceType.BauCheck) { IsLicensed = aLicensed };
    }

    internal static TGroup FullWall()
    {
      TGroup group = Wall();
      Assert.True(group.SelectMDPropertyValue(10, 0, 1001));
      Assert.True(group.SelectNumPropertyByValue(2, 0.24));
      Assert.True(group.SelectMDPropertyValue(30, 0, 3002));
      Assert.True(group.SelectMDProperty(-5, 0));
      group.SetTextComplementBody(-5, 0, "Firma Muster");
      return group;
    }

    private static EStatusType[] Statuses(System.Collections.ArrayList aStatusList)
    {
      return aStatusList == null ? new EStatusType[0] : aStatusList.Cast<TStatus>().Select(s => s.Type).ToArray();
    }

    private static string LongText(TGroup aGroup)
    {
      return TLongTextList.AtomListToString(new TLongTextList(aGroup).GetAsAtomList());
    }

    [Fact]
    public void ConfiguredPosition_IsValidAndComplete()
    {
      TGroup group = FullWall();
      Assert.True(group.IsValid);
      Assert.True(group.IsComplete);
      Assert.Empty(Statuses(group.StatusList));
    }

    [Fact]
    public void ExclusionsAndRequiredProperties_DecideIsComplete()
    {
      TGroup group = Wall();
      group.SelectMDPropertyValue(10, 0, 1001);
      group.SelectNumPropertyByValue(2, 0.24);
      Assert.False(group.IsComplete);              // required Oberfläche still open

      TGroup brick = Wall();
      brick.SelectMDPropertyValue(10, 0, 1002);    // Ziegel excludes Oberfläche
      brick.SelectNumPropertyByValue(2, 0.24);
      Assert.True(brick.IsComplete);
      Assert.False(brick.SelectMDPropertyValue(30, 0, 3001));
      Assert.Contains(EStatusType.PropertyValueAlreadyExcluded, Statuses(brick.StatusList));
      Assert.Equal(0, brick.CountNewExcludedProperties(1));   // Baustoff has no exclusions of its own
    }

    [Fact]
    public void CompleteUnique_SelectsRequiredTextComplementAndTheOnlyValueLeft()
    {
      TMDGroup wall = SampleMasterData.BuildWall();
      wall.MDPropertyList[0].IsRequired = true;
      TGroup group = new TGroup(SampleMasterData.Catalog, wall, TInterfaceType.BauCheck);
      group.DisablePropertyValue(3, 0);            // Oberfläche: only "verputzt" is left
      Thread complete = new Thread(() => group.CompleteUnique(false));
      complete.Start();
      while (!complete.Join(100) && (group.StatusList == null || group.StatusList.Count < 1000)) { }   // a loop without end adds a status each round
      bool ended = !complete.IsAlive;
      if (!ended)
        complete.Abort();
      Assert.True(ended);
      Assert.True(group.PropertyList[0].IsSelected);
      Assert.Equal(3002, group.PropertyList[3].SelectedMDPropertyValue.ID);
      Assert.Empty(Statuses(group.StatusList));
    }

    [Fact]
    public void CalculatePrice_MachineSubGroupWithoutQuantityAddsNoParts()
    {
      TMDGroup wall = SampleMasterData.BuildWall();
      wall.MDSubGroupList = new[] { new TMDSubGroup(SampleMasterData.Catalog, "L", 500, 0) };
      TGroup group = new TGroup(SampleMasterData.Catalog, wall, TInterfaceType.BauCheck) { IsLicensedPrice = true };
      group.SubGroupList[0].Score = 100;
      group.SubGroupList[0].Group = new TGroup(SampleMasterData.Catalog, new TMDGroup("L", 500) { Caption = "Bagger", OperationHoursPerWorkDay = 8, WageHoursPerOperationHour = 1 }, TInterfaceType.BauCheck);
      group.CalculatePrice(new TBaupreiseinstellungen(null));
      Assert.Equal(0, group.EFBPrice.Time);
      Assert.Empty(group.PriceInfo.UnitParts);
    }

    [Fact]
    public void WrongValueAndMissingGroup_GiveTheirStatuses()
    {
      TGroup group = Wall();
      Assert.False(group.SelectMDPropertyValue(10, 0, 1009));
      Assert.False(group.IsValid);
      Assert.Contains(EStatusType.MissingPropertyValueID, Statuses(group.StatusList));

      TGroup missing = new TGroup(SampleMasterData.Catalog, new TMDGroup("T", 999), TInterfaceType.BauCheck) { IsMissing = true };
      missing.Reset();
      Assert.False(missing.IsValid);
      Assert.Equal(new[] { EStatusType.MissingGroup }, Statuses(missing.StatusList));
    }

    [Fact]
    public void Texts_ShortLongAndMaterial()
    {
      TGroup group = FullWall();
      Assert.Equal("Kalksandstein 24 cm 0.24 m verputzt", group.GetShortText().Replace(',', '.'));
      string longText = LongText(group);
      Assert.Contains("Mauerwerk aus Kalksandstein", longText);
      Assert.Contains("Firma Muster", longText);
      Assert.Equal("Innenwand, Mauerwerk", group.GenerateMaterialDescription());

      TGroup locked = FullWall();
      locked.IsLicensed = false;
      Assert.Equal(TConstants.NoLicensedLongText, LongText(locked));
    }

    [Fact]
    public void ComputeVariables_SolvesFormulaWithDottedVariableName()
    {
      TGroup group = Wall();
      group.SelectNumPropertyByValue(2, 0.24);
      group.ComputeVariables(new ExpressionEvaluatorClass(), false);
      Assert.True(group.IsValid);
      Assert.Equal(24, group.Quantity, 6);
      Assert.Equal("m2", group.Unit);
      Assert.Equal("Wand.Dicke*100", group.VariableList[0].Expression);
    }

    [Fact]
    public void ItemList_OrdersItemsKeepsIDsAndChecksReferences()
    {
      TItemList list = new TItemList(SampleMasterData.BuildProductInfo());
      TItem reference = list.Add(FullWall(), null, "IDref");
      TItem ceiling = list.Add(new TGroup(SampleMasterData.Catalog, SampleMasterData.BuildCeiling(), TInterfaceType.BauCheck), null, "IDceiling");
      list.ConvertToReference(reference);
      TGroup other = Wall();
      other.SelectMDPropertyValue(30, 0, 3001);
      other.SelectMDProperty(-5, 0);
      TItem repeat = list.Add(other, null, reference, "IDrep");
      TItem wrong = list.Add(ceiling.Group.GetNewDuplicate(), null, reference, "IDwrong");
      list.DuplicateItem(list.GetIndexOfItem(ceiling), ceiling.Group.GetNewDuplicate(), null);
      list.SetNewIDs();
      list.CheckItems();

      Assert.Equal(new[] { "IDref", "IDrep", "IDwrong", "IDceiling" }, Enumerable.Range(0, 4).Select(i => list.GetItem(i).ID));
      Assert.Same(repeat, list.GetItemByID("IDrep"));
      Assert.NotNull(list.GetItem(4).ID);
      Assert.Equal("5", list.GetItem(4).RNoPart);
      Assert.Equal(TItemType.Repeat, repeat.ItemType);
      Assert.Equal(new EStatusType[0], Statuses(repeat.StatusList));
      Assert.Equal(new[] { EStatusType.WrongGroupID }, Statuses(wrong.StatusList));

      list.ItemDown(list.GetIndexOfItem(ceiling));
      Assert.Equal(4, list.GetIndexOfItem(ceiling));
      list.ItemUp(4);
      Assert.Equal(3, list.GetIndexOfItem(ceiling));
    }

    private static string Export(TItemList aList, string aVersion)
    {
      StringWriter writer = new StringWriter();
      Assert.True(new TGAEBExport(aList, new TBaupreiseinstellungen(null), aVersion, false, null).Export(new XmlTextWriter(writer), ".", null), aList.ErrorMessage);
      return writer.ToString();
    }

    private static TItemTemplateList Import(string aXml)
    {
      XmlDocument document = new XmlDocument();
      document.LoadXml(aXml);
      TItemTemplateList templates = new TItemTemplateList(null);
      Assert.True(new TGAEBImport(document).Import(templates));
      return templates;
    }

    [Fact]
    public void GAEBExportAndImport_RoundTripAPosition()
    {
      TItemList list = new TItemList(SampleMasterData.BuildProductInfo());
      list.SumSub = false;
      list.Add(FullWall(), null, "IDwall");
      string v30 = Export(list, "3.0");
      string v31 = Export(list, "3.1");
      Assert.Contains("<Version>3.0</Version>", v30);
      Assert.DoesNotContain("ComplBodyDec", v30);
      Assert.Contains("<Version>3.1</Version>", v31);
      Assert.Contains("ComplBodyDec", v31);

      TItemTemplate template = Import(v31).ItemTemplatesInImportOrder.Single();
      Assert.Equal("IDwall", template.GAEBID);
      TGroup group = Wall();
      template.ToGroup(group, true);
      Assert.True(group.IsValid);
      Assert.Equal(LongText(FullWall()), LongText(group));
      Assert.Equal(FullWall().GetPositionString(), group.GetPositionString());
    }

    [Fact]
    public void Favourites_SaveAndReimportKeepEquality()
    {
      TItemTemplateList favourites = new TItemTemplateList(null);
      Assert.NotNull(favourites.AddTemplateItem(FullWall(), 10, 2023));
      TItemTemplate favourite = favourites.ItemTemplatesInImportOrder.Single();
      StringWriter writer = new StringWriter();
      Assert.True(new TItemTemplateListSave(favourites, new TBaupreiseinstellungen(null)).Export(new XmlTextWriter(writer)));
      Assert.Contains("<DP>83</DP>", writer.ToString());

      TItemTemplate reimported = Import(writer.ToString()).ItemTemplatesInImportOrder.Single();
      Assert.True(reimported.Equals(favourite));
      TGroup group = Wall();
      reimported.ToGroup(group, true);
      Assert.Equal(FullWall().GetPositionString(), group.GetPositionString());
      Assert.Contains("Firma Muster", LongText(group));

      TItemTemplate otherValue = new TItemTemplate(favourite.MDGroupInfo);
      foreach (TPropertyValueInfo key in favourite.PropertyValueList.Keys)
        otherValue.AddKey(new TPropertyValueInfo(key.ID, key.Index) { ValueID = key.ID == 30 ? 3001 : key.ValueID, NumericValue = key.NumericValue, IsTextComplement = key.IsTextComplement, LongTextBody = key.LongTextBody });
      Assert.False(otherValue.Equals(favourite));
    }

    [Fact]
    public void Tree_OnlyDemoPacketsAreUnlockedAndFlagsReachTheGroup()
    {
      TMasterData masterData = new TMasterData(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, TMasterData.DefaultMasterDataFolder));
      Assert.True(masterData.Tree.GroupList[0].IsLicensed);
      Assert.False(masterData.Tree.GroupList[1].IsLicensed);
      Assert.Equal(1, masterData.Tree.NodeList[0].LicensedGroups);

      TGroup wall = masterData.CreateGroup(new TMDGroupInfo(SampleMasterData.Catalog, "T", 100));
      Assert.True(wall.IsLicensed);
      Assert.False(wall.IsLicensedPrice);
      Assert.False(masterData.CreateGroup(new TMDGroupInfo(SampleMasterData.Catalog, "T", 200)).IsLicensed);
      Assert.True(masterData.CreateGroup(new TMDGroupInfo(SampleMasterData.Catalog, "T", 300)).IsMissing);
      Assert.Equal(new[] { new[] { 0 } }, masterData.Tree.GetGroupPaths(wall));
    }

    [Fact]
    public void DescriptorNormAndBuildingNormSearch()
    {
      TDescriptorAdministration descriptors = new TDescriptorAdministration(new TMDDescriptorAdministration
      {
        DescriptorList = new[] { new TMDDescriptor("Innenwand"), new TMDDescriptor("Kalksandstein"), new TMDDescriptor("Wandputz") }
      });
      Assert.Equal(new[] { "Innenwand", "Wandputz" }, descriptors.FindDescriptors("wand").Select(d => d.Caption));
      Assert.Equal("Kalksandstein", descriptors.GetDescriptor("Kalksandstein").Caption);

      TNormAdministration norms = new TNormAdministration(new TMDNormAdministration
      {
        NormList = new[] { new TMDNorm("DIN 1053-1") { DocumentCaption = "Mauerwerk" }, new TMDNorm("DIN 18331") { DocumentCaption = "Betonarbeiten" } }
      });
      Assert.Equal("DIN 1053-1", norms.FindNorms("mauer").Single().DocumentNumber);
      Assert.Equal(1, norms.GetIndexOfNorm("DIN 18331"));

      TBaunormenMasterData links = new TBaunormenMasterData(
        "<normLinks><Categories><Category id='C1' caption='Ausführung' /></Categories>" +
        "<TLG_Document tlgId='100'><DocumentRef documentId='D1'><TopicRef topicId='T1' /></DocumentRef></TLG_Document>" +
        "<FeatureValue_Document valueId='1001'><DocumentRef documentId='D1'><TopicRef topicId='T2' /></DocumentRef></FeatureValue_Document>" +
        "<WorkCategory_Document workCategoryId='LB012'><DocumentRef documentId='D1'><TopicRef topicId='T1' /></DocumentRef></WorkCategory_Document>" +
        "<Documents><Document id='D1' number='DIN 1053-1' title='Mauerwerk' issueDate='1996-11' isLatest='true'>" +
        "<Topic id='T1' caption='Ausführung' isDemo='true'><CategoryRef categoryId='C1' /></Topic><Topic id='T2' caption='Baustoffe' /></Document></Documents></normLinks>");
      TBaunormVerlinkung all = links.GetNormenZitateForGroup(100, "012", new List<string> { "1001" });
      TBaunorm norm = all.Baunormen.Single();
      Assert.Equal(new[] { 1053, 1 }, new[] { norm.Sort1, norm.Sort2 });
      Assert.Equal(new[] { "T1", "T2" }, norm.Zitate.Select(z => z.Id));
      Assert.Equal("Ausführung", all.UsedCategories["C1"]);
      Assert.Equal(new[] { "T1" }, links.GetNormenZitateForGroup(100, "012", new List<string> { "1001" }, "C1").Baunormen.Single().Zitate.Select(z => z.Id));
      Assert.Null(links.GetNormenZitateForGroupID(200));
    }

    [Fact]
    public void BuildingNorms_TopicIdsAreUniqueOnlyWithinTheirDocument()
    {
      TBaunormenMasterData links = new TBaunormenMasterData(
        "<normLinks><TLG_Document tlgId='100'><DocumentRef documentId='D1'><TopicRef topicId='T1' /></DocumentRef>" +
        "<DocumentRef documentId='D2'><TopicRef topicId='T1' /></DocumentRef></TLG_Document><Documents>" +
        "<Document id='D1' number='DIN 1053-1' title='Mauerwerk' issueDate='1996-11'><Topic id='T1' caption='Ausführung' /></Document>" +
        "<Document id='D2' number='DIN 18350' title='Putz' issueDate='2019-09'><Topic id='T1' caption='Putzgrund' /></Document></Documents></normLinks>");
      Assert.Equal(new[] { "Ausführung", "Putzgrund" }, links.GetNormenZitateForGroupID(100).Baunormen.Select(n => n.Zitate.Single().Caption));
      Assert.Equal("Ausführung", links.GetTopicById("T1").Caption);
    }

    [Fact]
    public void PositionString_RoundTripWithTextComplement()
    {
      TGroup group = FullWall();
      string position = group.GetPositionString();
      TGroup loaded = Wall();
      Assert.True(loaded.LoadPositionString(position));
      Assert.True(loaded.IsValid);
      Assert.True(loaded.PropertyList[0].IsSelected);
      Assert.Equal(1001, loaded.PropertyList[1].SelectedMDPropertyValue.ID);
      Assert.Equal(0.24, loaded.VariableList[1].Value);
      Assert.Equal(3002, loaded.PropertyList[3].SelectedMDPropertyValue.ID);
      Assert.Equal(position, loaded.GetPositionString());
    }
  
    [Fact]
    public void RegionalPrices_ComeFromThePriceCalculationWithTheMatchingCostPart()
    {
      XDocument basiswerte = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PriceCalculationData.xml"));
      TBaupreiseinstellungen settings = new TBaupreiseinstellungen(basiswerte, 2026, 6);
      Assert.True(settings.UseRegionaleBaupreise);
      Assert.Equal("DE", settings.Basiswerte.Deutschland.ID);
      settings.Basiswerte.RegionID = "R3";
      Assert.Equal("BY-R3", settings.Basiswerte.GetChainedIdForCurrentRegion());
      Assert.StartsWith("Nürnberger Land", settings.Basiswerte.GetCurrentSettingBez());

      List<TMDPriceinfoCostPart> parts = new List<TMDPriceinfoCostPart> { new TMDPriceinfoCostPart("Mauern", 1.5m, "h", 10m) };
      Func<CostPartType, double> expected = type =>
      {
        PriceCalculations calculation = new PriceCalculations();
        calculation.Initialise(basiswerte);
        calculation.AddCostPart(type, null, "Mauern", 1.5m, 10m, "h");
        calculation.Calculate("DE", null, "R3", "MAU", new DateTime(2026, 6, 1), "", true);
        return Convert.ToDouble(calculation.PricePart(type).Mid);
      };
      Assert.Equal(expected(CostPartType.Wage), settings.GetCalculatedLohnPrice(parts, "MAU", TRB_BasiswerteType.mittel));
      Assert.Equal(expected(CostPartType.Material), settings.GetCalculatedMaterialPrice(parts, "MAU", TRB_BasiswerteType.mittel));
      Assert.Equal(expected(CostPartType.Equipment), settings.GetCalculatedGeraetePrice(parts, "MAU", TRB_BasiswerteType.mittel));
      Assert.Equal(expected(CostPartType.Other), settings.GetCalculatedSonstigePrice(parts, "MAU", TRB_BasiswerteType.mittel));
      Assert.True(settings.GetKalkulationslohn("MAU", TRB_BasiswerteType.von) > 0);
    }
  }
}
