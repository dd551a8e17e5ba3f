/*
 * Records a property that was removed together with its chosen value and the value's screen text.
 * It can be built from the parts directly or from a live TProperty.
 */
using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic
{
  /// <summary>
  /// Klasse TDeletedProperty.
  /// </summary>
  public class TDeletedProperty
  {
		public TMDProperty MDProperty;
		public TMDPropertyValue MDPropertyValue;
		public string PropertyValueShortTextScreen;

		public TDeletedProperty(TMDProperty aMDProperty, TMDPropertyValue aMDPropertyValue, string aPropertyValueShortTextScreen)
		{
			MDProperty = aMDProperty;
			MDPropertyValue = aMDPropertyValue;
			PropertyValueShortTextScreen = aPropertyValueShortTextScreen;
		}

		public TDeletedProperty(TProperty aProperty, TVariable[] aVariableList)
		{
			MDProperty = aProperty.MDProperty;
			MDPropertyValue = aProperty.SelectedMDPropertyValue;
			// The screen text is rendered now from the given variables, so it keeps the text as it
			// was when the property was removed.
			PropertyValueShortTextScreen = aProperty.GetValueScreenText(aVariableList);
		}
  }
}
