/*
 * Multi-binding converter that shows one value for several bound objects: the shared value when
 * they all agree, otherwise null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Globalization;

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls
{
    public class TMultiObjectConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] AIValues, Type AITargetType, object AIParameter, CultureInfo AICulture)
        {
            if (AIValues == null)
                return null;
            if (AIValues.Length < 1)
                return null;

            // When the first value is an enum, it is returned at once without comparing the
            // others.
            if (AIValues[0] != null && AIValues[0].GetType().IsEnum)
                return AIValues[0];

            object SObject = AIValues[0];

            // Uses object.Equals, so [5, 5, 5] gives 5, [5, 6] gives null, and all nulls give
            // null.
            foreach (object SItem in AIValues)
                if (!object.Equals(SObject, SItem))
                    return null;

            return SObject;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Writes the edited value back to every source binding.
            object[] SResult = new object[targetTypes.Length];
            for (int i = 0; i < SResult.Length; i++)
                SResult[i] = value;

            return SResult;
        }

        #endregion
    }
}
