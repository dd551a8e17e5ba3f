/*
 * Runs the price calculation end to end. Parameters are loaded from PriceCalculationData.xml,
 * wage, material and equipment cost parts are added, and Calculate is run for a country, state,
 * region, craft and date. Results are read as three-level vectors (min, mid, max). Further tests
 * cover min and max over regions without changing the calculation, the choice of the mid region,
 * errors for unknown keys, round trips through a minimized string, XML and zipped XML, the report,
 * the SVG map, the region tree and lookups. The last test starts a local service process and calls
 * it through the WCF clients from a separate AppDomain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Xml.Linq;
using System.Xml.Serialization;
using Weltetro.Common.Faults;
using Weltetro.Localisation.PriceCalculation;
using Xunit;

public class PriceCalculationsTests
{
    /// <summary>
    /// CodeBase is a URI, and LocalPath turns it into a file path. The data file and the service
    /// executable are looked up next to the test assembly.
    /// </summary>
    static readonly string BinDir = Path.GetDirectoryName(new Uri(typeof(PriceCalculationsTests).Assembly.CodeBase).LocalPath);

    /// <summary>
    /// Each call returns a fresh calculation, so tests share no state.
    /// </summary>
    static PriceCalculations Offline()
    {
        var calc = new PriceCalculations();
        calc.Initialise(XDocument.Load(Path.Combine(BinDir, "PriceCalculationData.xml")));
        return calc;
    }

    /// <summary>
    /// 1.5 h of wage priced at 0, 2 kg of mortar at 10, and 0.5 h of mixer at 4.
    /// </summary>
    static void AddParts(PriceCalculations calc)
    {
        calc.AddCostPart(CostPartType.Wage, "L", "Mauern", 1.5m, 0m, "h");
        calc.AddCostPart(CostPartType.Material, "S", "Mörtel", 2m, 10m, "kg");
        calc.AddCostPart(CostPartType.Equipment, "G", "Mischer", 0.5m, 4m, "h");
    }

    /// <summary>
    /// Adds the three parts to the given calculation, calculates for DE with no state, month 6 of
    /// 2026, and site equipment on, then returns the total unit price.
    /// </summary>
    static M3Vector Price(PriceCalculations calc, string region = "R2", string craft = "MAU")
    {
        AddParts(calc);
        calc.Calculate("DE", null, region, craft, 6, 2026, "Mauerwerk", true);
        return calc.TotalUnitPrice();
    }

    /// <summary>
    /// The vectors are compared as text, so all three levels and the number of decimals must match.
    /// </summary>
    static void AssertEqual(M3Vector expected, M3Vector actual)
    {
        Assert.Equal(expected.ToString(), actual.ToString());
    }

    [Fact]
    public void UnitPriceOfMaterialMatchesTheFormulaWorkedOutByHand()
    {
        // R1: RCM 15 %, m 20 % -> RCM_b_a = 0.5 * (0.15 + 1.05 * 0.20) = 0.18, multiplier (1 - 0.20) / (1 - 0.18);
        // 2 kg at 10 EUR, f_M 0.9/1.0/1.1 -> V_R 8.78/9.76/10.73, C_R 17.56/19.52/21.46, + s_M 10 %.
        // The wage part beside it leaves the material part alone; the total is the sum of both parts.
        var calc = Offline();
        calc.AddCostPart(CostPartType.Material, "S", "Mörtel", 2m, 10m, "kg");
        calc.AddCostPart(CostPartType.Wage, "L", "Mauern", 1.5m, 0m, "h");
        calc.Calculate("DE", "BE", "R1", "MAU", new DateTime(2026, 6, 1), "Mauerwerk", true);
        // 17.56, 19.52 and 21.46 plus 10 % give 19.32 (from 19.316), 21.47 and 23.61 (from
        // 23.606).
        AssertEqual(new M3Vector(19.32m, 21.47m, 23.61m), calc.PricePart(CostPartType.Material));
        // The contribution is the 10 % surcharge: 1.756, 1.952 and 2.146 round to 1.76, 1.95 and
        // 2.15.
        AssertEqual(new M3Vector(1.76m, 1.95m, 2.15m), calc.ContributionPart(CostPartType.Material));
        Assert.True(calc.PricePart(CostPartType.Wage).Mid > 0);
        // The total and the two parts may differ by up to a cent because each is rounded
        // separately.
        Assert.InRange(calc.TotalUnitPrice().Mid - calc.PricePart(CostPartType.Wage).Mid - calc.PricePart(CostPartType.Material).Mid, -0.01m, 0.01m);
        // Compared to one decimal place.
        Assert.Equal(calc.ContributionPartSum().Mid, calc.ContributionPart(CostPartType.Wage).Mid + calc.ContributionPart(CostPartType.Material).Mid, 1);
    }

    [Fact]
    public void WithoutARegionTheCountrysGenericRegionsGiveMinMidAndMax()
    {
        // DE: min R3 (RCM 12 %), mid R1 (15 %), max R2 (18 %) -> RCM_b_a 0.165/0.18/0.195, multiplier 0.8 / (1 - RCM_b_a);
        // 2 kg at 10 EUR, f_M 0.9/1.0/1.1 -> V_R 8.62/9.76/10.93, C_R 17.24/19.52/21.86, + s_M 10 %.
        var calc = Offline();
        calc.AddCostPart(CostPartType.Material, "S", "Mörtel", 2m, 10m, "kg");
        calc.Calculate("DE", null, null, "MAU", new DateTime(2026, 6, 1), "Mauerwerk", true);
        // 17.24, 19.52 and 21.86 plus 10 % give 18.96, 21.47 and 24.05.
        AssertEqual(new M3Vector(18.96m, 21.47m, 24.05m), calc.TotalUnitPrice());
    }

    [Fact]
    public void MinAndMaxOverRegionsUseTheGivenCraftAndLeaveTheCalculationAlone()
    {
        var calc = Offline();
        // The own result is calculated first, with craft ZIM, and min and max are then run with
        // MAU on the same object.
        var own = Price(calc, "R1", "ZIM");
        var regions = new[] { "R1", "R2", "R3" };
        // Reference prices come from a separate fresh calculation for each region.
        var mau = regions.Select(r => Price(Offline(), r, "MAU")).ToList();
        var min = calc.CalculateMinUnitPrice("DE", regions, "MAU", new DateTime(2026, 6, 1), "Mauerwerk", true);
        var max = calc.CalculateMaxUnitPrice("DE", null, regions, "MAU", new DateTime(2026, 6, 1), "Mauerwerk", true);
        Assert.Equal(mau.Min(v => v.Mid), min.Mid);
        Assert.Equal(mau.Max(v => v.Mid), max.Mid);
        // the cost parts of the calculation still hold its own results (R1, ZIM)
        AssertEqual(own, M3Vector.Round(calc.CostParts.Select(p => p.UP_R).Sum(), 2));
    }

    [Fact]
    public void MidRegionIsTheRegionNearestTheMeanRCM()
    {
        // with R4 (BY, 14 %) the mean RCM is 14.75 % in DE and 14.67 % in BY, which no region has
        var region = Offline().CalculationParameters.TRegion;
        // DE mean (15+18+12+14)/4 = 14.75 lies nearest R1 (0.25 away). For BY the mean is
        // (18+12+14)/3 = 14.67, nearest R4 (0.67 away).
        region.DataTable.Rows.Add("R4", "BY", "DE", 14m, 8m, "Fürth", "Landkreis", "Land");
        Assert.Equal("R1", region.RCM_mid_RegionByCountry("DE"));
        Assert.Equal("R4", region.RCM_mid_RegionByState("BY"));
    }

    [Fact]
    public void MissingRegionOrCraftEndsInAnError()
    {
        // An unknown region or craft throws IndexOutOfRangeException, and a calculation that was
        // never initialised throws InvalidOperationException.
        Assert.Throws<IndexOutOfRangeException>(() => Price(Offline(), "R9", "MAU"));
        Assert.Throws<IndexOutOfRangeException>(() => Price(Offline(), "R1", "XXX"));
        Assert.Throws<InvalidOperationException>(() => Price(new PriceCalculations()));
    }

    [Fact]
    public void ExportedParametersGiveTheSamePriceAfterReimport()
    {
        var calc = Offline();
        var expected = Price(calc);
        var parameters = calc.CalculationParameters;

        var fromMinimized = new PriceCalculations();
        // The same price must come out after a round trip through the minimized string and through
        // XML.
        fromMinimized.InitialiseFromMinimizedString(parameters.SerializeToMinimizedString());
        AssertEqual(expected, Price(fromMinimized));

        var fromXml = new PriceCalculations();
        fromXml.Initialise(XDocument.Parse(parameters.SerializeToXML()));
        AssertEqual(expected, Price(fromXml));

        string dir = Path.Combine(Path.GetTempPath(), "p006-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            // Writing twice to the same name must still leave nine XML entries. The archive
            // appears as parameters.zip beside the given name.
            parameters.SerializeToZippedXML(Path.Combine(dir, "parameters.xml"));
            parameters.SerializeToZippedXML(Path.Combine(dir, "parameters.xml"));
            using (var zip = ZipFile.OpenRead(Path.Combine(dir, "parameters.zip")))
            {
                Assert.Equal(9, zip.Entries.Count(e => e.Name.EndsWith(".xml")));
                // A TRegion can be built straight from an entry stream. Its name for R3 carries
                // the region kind in parentheses.
                Assert.Equal("Nürnberger Land (Landkreis)", new TRegion(zip.GetEntry("TRegion.xml").Open()).RegionName("R3"));
            }
        }
        finally { Directory.Delete(dir, true); }
    }

    [Fact]
    public void MinimizedStringKeepsTextWithDotsAndCommasAndEmptyCells()
    {
        var calc = Offline();
        var region = calc.CalculationParameters.TRegion.DataTable;
        // A caption with dots and a comma and an empty cell must survive the minimized-string
        // round trip unchanged.
        region.Rows[2]["Caption"] = "Lauf a.d. Pegnitz, Stadt";
        region.Rows[2]["HomeRent"] = DBNull.Value;
        var back = new PriceCalculations();
        back.InitialiseFromMinimizedString(calc.CalculationParameters.SerializeToMinimizedString());
        // Rows are compared as their cells joined by "|", and DBNull becomes an empty string in
        // the join.
        Func<DataTable, IEnumerable<string>> rows = t => t.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray));
        Assert.Equal(rows(region), rows(back.CalculationParameters.TRegion.DataTable));
    }

    [Fact]
    public void ReportMapAndRegionTreeShowTheCalculation()
    {
        var calc = Offline();
        var total = Price(calc);
        string report = calc.Report(PriceNiveau.Mid);
        Assert.Contains("Einheitspreis", report);
        Assert.Contains(total.Mid.ToString(), report);
        Assert.DoesNotContain("(1-f_(SE,C))", report); // calculated with site equipment: no (1 - f_SE_C) factor

        // The map is coloured from the regional RCMs: the lowest, R3 at 12 %, is green, and the
        // highest, R2 at 18 %, is red.
        var svg = XDocument.Parse(calc.GenerateSVGMap(calc.CalculationParameters.TRegion.RegionalRCMs()));
        var fills = svg.Descendants().Where(x => x.Name.LocalName == "a").ToDictionary(x => (string)x.Attribute("id"), x => (string)x.Attribute("fill"));
        Assert.Equal("rgb(0,255,0)", fills["R3"]);
        Assert.Equal("rgb(255,0,0)", fills["R2"]);
        // equal values (here a single region) take the middle colour
        svg = XDocument.Parse(calc.GenerateSVGMap(new Dictionary<string, decimal> { { "R1", 0.15m } }));
        Assert.Equal("rgb(127,127,0)", (string)svg.Descendants().Single(x => (string)x.Attribute("id") == "R1").Attribute("fill"));

        // The tree holds a single LAND element, DE, with states BE and BY and three REGION
        // elements below them.
        var land = calc.SerializeRegionsToXML().Descendants("LAND").Single();
        Assert.Equal("DE", (string)land.Attribute("ID"));
        Assert.Equal(new[] { "BE", "BY" }, land.Elements("BL").Select(x => (string)x.Attribute("ID")).OrderBy(x => x));
        Assert.Equal(3, land.Descendants("REGION").Count());
    }

    [Fact]
    public void LookupsListRegionsAndStates()
    {
        var calc = Offline();
        Price(calc, "R3");
        Assert.Equal(new[] { "R1", "R2", "R3" }, calc.RegionIdList.OrderBy(x => x));
        Assert.Equal(new[] { "BE", "BY" }, calc.StateIdList.OrderBy(x => x));
        // After a calculation for R3, RegionName returns that region's name.
        Assert.Equal("Nürnberger Land (Landkreis)", calc.RegionName);
        Assert.Equal("BY", calc.StateId("R3"));
        Assert.Equal("DE", calc.CountryIdByStateId("BY"));
    }

    [Fact]
    public void ServiceStandInServesTheTablesThroughTheClient()
    {
        int port;
        // Port 0 lets the system choose a free port. It is read and released so the service can
        // bind to it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        string address = "http://127.0.0.1:" + port + "/";

        // the client reads its endpoint from the config: run it in an AppDomain whose config points at the free port
        var doc = XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
        foreach (var endpoint in doc.Descendants("endpoint"))
            endpoint.SetAttributeValue("address", address + ((string)endpoint.Attribute("contract")).Substring(1));
        string config = Path.Combine(Path.GetTempPath(), "p006-" + port + ".config");
        doc.Save(config);
        // ApplicationBase points at the test output, so the new domain loads the same assemblies.
        var domain = AppDomain.CreateDomain("FDLocalisationClient", null, new AppDomainSetup { ApplicationBase = BinDir, ConfigurationFile = config });

        string exe = Path.Combine(BinDir, "FDLocalisationService", "FDLocalisationService.exe");
        // Under Mono the executable is started through mono, with its path as the first argument.
        bool mono = Type.GetType("Mono.Runtime") != null;
        var start = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + address)
        {
            UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
        };
        using (var host = Process.Start(start))
        {
            try
            {
                // ReadLine blocks until the service prints its first line, so the calls start only
                // once it is listening.
                Assert.StartsWith("FDLocalisation stand-in listening", host.StandardOutput.ReadLine());

                // ServiceCalls derives from MarshalByRefObject, so Run executes in the new domain
                // with its rewritten config, and only the string array comes back.
                var calls = (ServiceCalls)domain.CreateInstanceAndUnwrap(typeof(ServiceCalls).Assembly.FullName, typeof(ServiceCalls).FullName);
                string expected = Price(Offline()).ToString();
                // Both initialisations and the message round trip must give the offline price. The
                // diagnostic client is expected to answer "True True", and GetFDCraft to fault
                // with code ERROR.
                Assert.Equal(new[] { expected, expected, "True True", "ERROR", expected }, calls.Run());
            }
            finally
            {
                // Closing standard input lets the service end. If it has not exited within 10
                // seconds, it is killed, and then the domain and the temporary config are removed.
                host.StandardInput.Close();
                if (!host.WaitForExit(10000))
                    host.Kill();
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }
    }

    public class ServiceCalls : MarshalByRefObject
    {
        public string[] Run()
        {
            var calc = new PriceCalculations();
            calc.Initialise();
            var regional = new PriceCalculations();
            regional.Initialise("DE", "BY", "R2");
            // Stays "none" when no fault is raised, which makes the comparison in the test fail.
            string fault = "none";
            try { new FDLocalisationClient().GetFDCraft("MAU"); }
            catch (FaultException<FDFaultException> e) { fault = e.Detail.ErrorCode.ToString(); }
            var diagnostic = new FDDiagnosticClient();
            // the parameters inside an XML message built as an XDocument (the serializer's default constructor reads the service)
            var message = new XDocument();
            // The parameters are serialized into the XDocument and read back, and the result
            // initialises a third calculation.
            var serializer = new XmlSerializer(typeof(CalculationParameters));
            using (var writer = message.CreateWriter())
                serializer.Serialize(writer, calc.CalculationParameters);
            var fromMessage = new PriceCalculations();
            fromMessage.Initialise((CalculationParameters)serializer.Deserialize(message.CreateReader()));
            // The order must match the expected array in the test.
            return new[] { Price(calc).ToString(), Price(regional).ToString(), diagnostic.IsAlive() + " " + diagnostic.CheckResources(), fault, Price(fromMessage).ToString() };
        }
    }
}
