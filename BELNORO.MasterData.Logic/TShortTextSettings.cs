/*
 * Builds the default short-text property list for a group from its selected properties, fetched in
 * long-text order.
 */
using System.Collections.Generic;

namespace BELNORO.MasterData.Logic
{
  public class TShortTextSettings
  {
    /// <summary>
    /// Generiert einen abzuarbeitenden Eigenschaftsbaum
    /// <para>Standardmäßig sind alle ausgewählten Eigenschaften Grund der Standard- Kurztexteinstellungen, außer TextErgänzung- Eigenschaften.</para>
    /// </summary>
    internal static List<TPropertyInfo> GenerateDefault(TGroup aGroup,string productInterface)
    {
      TProperty[] selectedPropertyList = aGroup.GetSelectedPropertyList(TPropertySortLongText.Instance);
      List<TPropertyInfo> result = new List<TPropertyInfo>();
      foreach ( TProperty selectedProperty in selectedPropertyList )
        {
        // A property qualifies only if it is not a text complement and its selected value has a
        // non-empty short-text item.
        if ( ! selectedProperty.MDProperty.IsTextComplement && selectedProperty.SelectedMDPropertyValue.ShortTextItem != null && selectedProperty.SelectedMDPropertyValue.ShortTextItem.Length > 0 )
        {
          result.Add( new TPropertyInfo( selectedProperty.PropertyID, selectedProperty.PropertyIndex ) );
        }
      }
      // This sort uses TPropertyInfo.CompareTo, so the result is ordered by ID, then index, not in
      // the long-text order fetched above.
      result.Sort();
      return result;
    }
  }
}
