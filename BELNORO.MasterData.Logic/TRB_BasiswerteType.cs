using System;

namespace BELNORO.MasterData.Logic
{
  /// <remarks>
  /// Bitte darauf achten das die Reihenfolge für Speichern in XML benutzt wird! 
  /// </remarks>
  [Serializable]
  public enum TRB_BasiswerteType
  {
    /// <summary>
    /// Implicit values: von is 0, mittel 1, bis 2.
    /// </summary>
    von,
    mittel,
    bis
  }
}
