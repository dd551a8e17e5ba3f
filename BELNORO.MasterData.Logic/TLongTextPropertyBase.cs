/*
 * Common base for property long texts; it records which property (id and index) a text came from
 * and, when a value is selected, that value's id.
 */
namespace BELNORO.MasterData.Logic
{
    using System;

    [Serializable()]
    public abstract class TLongTextPropertyBase : TLongTextObject
    {
        private TPropertyInfo _PropertyInfo;

        public TPropertyInfo PropertyInfo
        {
            get { return _PropertyInfo; }
        }

        private Nullable<int> _SelectedPropertyValueId;

        public Nullable<int> SelectedPropertyValueId
        {
            get { return _SelectedPropertyValueId; }
        }

        public TLongTextPropertyBase(TProperty aProperty)
        {
            _PropertyInfo = new TPropertyInfo(aProperty.PropertyID, aProperty.PropertyIndex);
            // With no selected value, the id stays null rather than a default such as 0.
            if (aProperty.SelectedMDPropertyValue == null)
            {
                _SelectedPropertyValueId = null;
            }
            else
            {
                _SelectedPropertyValueId = aProperty.SelectedMDPropertyValue.ID;
            }
        }
    }
}
