/*
 * Serializable pair of a path-entry type and an array of values. The params constructor stores the
 * passed array reference, and the parameterless constructor leaves both fields at their defaults.
 */
using System;

namespace BELNORO.MasterData.Logic
{
  [Serializable()]
  public class TPathEntry
  {
    private TPathEntryType _Type;

    public TPathEntry()
    {
    }
    public TPathEntry(TPathEntryType aPathEntryType, params object[] aValues)
    {
      _Type = aPathEntryType;
      _Values = aValues;
    }

    public TPathEntryType Type
    {
      get
      {
        return _Type;
      }
    }

    public object[] Values
    {
      get { return _Values; }
      set { _Values = value; }
    }
    private object[] _Values;
  }
}
