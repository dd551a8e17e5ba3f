/*
 * Long text for a numeric property: a caption from the selected value's long text, the variable's
 * value in quotes, and a tail with the unit followed by a comma. Kind is always Owner.
 */
namespace BELNORO.MasterData.Logic
{
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public class TLongTextNumeric : TLongTextComplexProperty
    {
        private double _NumericValue;

        public double NumericValue
        {
            get { return _NumericValue; }
        }

        public TLongTextNumeric(TProperty aProperty, TVariable[] aVariableList)
            : base(aProperty)
        {
            // VariableIndex selects the entry in aVariableList; the same entry also supplies the
            // unit for the tail.
            _NumericValue = aVariableList[aProperty.MDProperty.VariableIndex].Value;

            Caption = new TLongTextSpan(aProperty.SelectedMDPropertyValue.LongText);

            Body.Add(new TLongTextSpan("'"));
            // double.ToString uses the current culture, so 2.5 becomes "2,5" under a culture that
            // uses a decimal comma.
            Body.Add(new TLongTextSpan(NumericValue.ToString()));
            Body.Add(new TLongTextSpan("'"));

            Tail = new List<TLongTextAtom>();
            Tail.Add(new TLongTextSpan(" " + aVariableList[aProperty.MDProperty.VariableIndex].MDVariable.Unit + ", "));
            Kind = TLongTextComplexProperty.enumKind.Owner;
        }
    }
}
