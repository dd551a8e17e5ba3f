using System;
using System.Collections.Generic;
using System.Xml.Linq;
using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic
{
  /// <summary>
  /// Container für Settings bzgl. Baupreise.
  /// </summary>
  [Serializable()]
  public class TBaupreiseinstellungen
  {
    private TRB_Basiswerte _Basiswerte;
    /// <summary>
    /// Null means no earlier price calculation; both values are passed on unchanged to the
    /// TRB_Basiswerte price methods.
    /// </summary>
    private int? _calculationYear;
    private int? _calculationMonth;

    /// <summary>
    /// Konstruktor, setzt nur Basiswerte.
    /// </summary>
    public TBaupreiseinstellungen(XDocument basiswerte)
    {
      _Basiswerte = null;
      // Without Basiswerte every price getter returns 0, UseRegionaleBaupreise is false and
      // SetDefaultPriceSettings does nothing.
      if (basiswerte == null) return;

      _Basiswerte = new TRB_Basiswerte(basiswerte);

      _calculationYear = null;
      _calculationMonth = null;
    }

    /// <summary>
    /// Konstruktor.
    /// </summary>
    /// <param name="basiswerte">Bundesbasiswerte zur Ermittlung der Baupreise</param>
    /// <param name="calculationYear">Jahr der letzten Baupreisberechnung</param>
    /// <param name="calculationMonth">Monat der letzten Baupreisberechnung</param>
    public TBaupreiseinstellungen(XDocument basiswerte, int calculationYear, int calculationMonth)
      : this(basiswerte)
    {
      // Runs after this(basiswerte), so year and month are set even when basiswerte is null.
      _calculationYear = calculationYear;
      _calculationMonth = calculationMonth;
    }

    /// <summary>
    /// Basiswerte zur Berechnung der Baupreise.
    /// </summary>
    public TRB_Basiswerte Basiswerte
    {
      get { return _Basiswerte; }
    }

    /// <summary>
    /// Regionale Baupreise benutzen?
    /// </summary>
    public bool UseRegionaleBaupreise
    {
      // Only a non-null Basiswerte switches on regional prices; there is no separate flag.
      get { return _Basiswerte != null; }
    }

    /// <summary>
    /// Bundesrepublik Deutschland als Basiswert für die Preisberechnung verwenden.
    /// </summary>
    public void SetDefaultPriceSettings()
    {
      if (_Basiswerte != null)
        _Basiswerte.CountryID = _Basiswerte.Deutschland.ID;
    }

    /// <summary>
    /// Kalkulationslohn für bestimmte Gewerkarten (Kurztext).
    /// </summary>
    /// <param name="workCategoryShortText">Gewerkekurztext (z.B.: Murmatiere, Dachdecker usw.)</param>
    /// <param name="priceTypeVonMittelBis">Wird ein Von- oder Bis-Preis benötigt?</param>
    /// <returns>Kalkulationslohn</returns>
    public double GetKalkulationslohn(string workCategoryShortText, TRB_BasiswerteType priceTypeVonMittelBis)
    {
      // 0 is returned when no Basiswerte are set, not an error.
      double result = 0;
      if (_Basiswerte != null)
        result = _Basiswerte.GetKalkulationslohn(workCategoryShortText, priceTypeVonMittelBis);
      return result;
    }

    /// <summary>
    /// Basierend auf den eingestellten Basiswerten und der Preisinformation sowie einer evtl. vorhandenen letzten Baupreisberechnung
    /// wird der aktuelle Materialpreis zurückgegeben.
    /// </summary>
    /// <param name="costParts">Preiskomponenten des Preisinfos</param>
    /// <param name="workCategoryShortText">Gewerkeeintrag des SLK</param>
    /// <param name="priceTypeVonMittelBis">Wird ein Von- oder Bis-Preis benötigt?</param>
    /// <returns>Materialpreis</returns>
    public double GetCalculatedMaterialPrice(List<TMDPriceinfoCostPart> costParts, string workCategoryShortText, TRB_BasiswerteType priceTypeVonMittelBis)
    {
      double result = 0;
      if (_Basiswerte != null)
        result = _Basiswerte.GetCalculatetMaterialPrice(costParts, workCategoryShortText, this._calculationYear, this._calculationMonth, priceTypeVonMittelBis);
      return result;
    }

    public double GetCalculatedLohnPrice(List<TMDPriceinfoCostPart> costParts, string workCategoryShortText, TRB_BasiswerteType priceTypeVonMittelBis)
    {
      double result = 0;
      if (_Basiswerte != null)
        result = _Basiswerte.GetCalculatetLohnPrice(costParts, workCategoryShortText, this._calculationYear, this._calculationMonth, priceTypeVonMittelBis);
      return result;
    }

    public double GetCalculatedGeraetePrice(List<TMDPriceinfoCostPart> costParts, string workCategoryShortText, TRB_BasiswerteType priceTypeVonMittelBis)
    {
      double result = 0;
      if (_Basiswerte != null)
        result = _Basiswerte.GetCalculatetGeraetePrice(costParts, workCategoryShortText, this._calculationYear, this._calculationMonth, priceTypeVonMittelBis);
      return result;
    }

    public double GetCalculatedSonstigePrice(List<TMDPriceinfoCostPart> costParts, string workCategoryShortText, TRB_BasiswerteType priceTypeVonMittelBis)
    {
      double result = 0;
      if (_Basiswerte != null)
        result = _Basiswerte.GetCalculatetSonstigePrice(costParts, workCategoryShortText, this._calculationYear, this._calculationMonth, priceTypeVonMittelBis);
      return result;
    }

  }
}
