// TEMPORARY until part 006 (Weltetro.Localisation.PriceCalculation) builds on main: compiled only while its project is missing.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using BELNORO.MasterData.Types;

namespace Weltetro.Localisation.PriceCalculation
{
  internal class Pending006 { }
}

namespace BELNORO.MasterData.Logic
{
  public class TRB_Basiswerte
  {
    public TRB_Basiswerte(XDocument basiswerte) { throw new NotSupportedException("Part 006 fehlt noch."); }
    public TRB_Land Deutschland { get { return null; } }
    public string CountryID { get; set; }
    public double GetKalkulationslohn(string w, TRB_BasiswerteType t) { return 0; }
    public double GetCalculatetMaterialPrice(List<TMDPriceinfoCostPart> c, string w, int? y, int? m, TRB_BasiswerteType t) { return 0; }
    public double GetCalculatetGeraetePrice(List<TMDPriceinfoCostPart> c, string w, int? y, int? m, TRB_BasiswerteType t) { return 0; }
    public double GetCalculatetLohnPrice(List<TMDPriceinfoCostPart> c, string w, int? y, int? m, TRB_BasiswerteType t) { return 0; }
    public double GetCalculatetSonstigePrice(List<TMDPriceinfoCostPart> c, string w, int? y, int? m, TRB_BasiswerteType t) { return 0; }
    public string GetChainedIdForCurrentRegion() { return null; }
    public string GetCurrentSettingBez() { return null; }
    public TRB_Region GetRegionForID(string id) { return null; }
  }
}
