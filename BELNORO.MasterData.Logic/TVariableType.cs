/*
 * Names the variable types as string constants and classifies them: which types the formula engine
 * computes, and which keep their values when a group is rebuilt.
 */
using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic
{
  public class TVariableType
  {
    #region  Properties

    public const string Menge = "Menge";
    public const string Wert = "Wert";
    public const string TLGMenge = "TLGMenge";
    public const string TL = "TL";
    public const string IFC = "IFC";
    public const string Eingabe = "Eingabe";
    private const string Intern = "Intern";
    private const string IntZwischenVar = "IntZwischenVar";
    public const string IntBSMVar = "IntBSMVar";
    private const string IntAktFakt = "IntAktFakt";
    private const string Ausgabe = "Ausgabe";
    #endregion

    /// <returns>True if variable must be treated by var-engine. Aka Formula relevant.</returns>
    public static bool IsAutoCompute(string aVariableType)
    {
      // Any type not listed here, including Menge, Wert, TL and unknown strings, counts as
      // auto-computed.
      switch (aVariableType)
      {
        case Intern:
        case IntZwischenVar:
        case IntBSMVar:
        case IntAktFakt:
        case Ausgabe:
        case Eingabe:
        case IFC:
        case TLGMenge:
          return false;
        default:
          return true;
      }
    }

    public static bool PreserveByRebuildGroup(string aVariableType)
    {
      // Only IFC, Eingabe and TLGMenge are preserved; every other type returns false.
      if (aVariableType == IFC || aVariableType == Eingabe || aVariableType == TLGMenge)
        return true;
      return false;
    }

  }
}
