/*
 * Callbacks around a TValue: before-set and on-get receive the sender and a value and return an
 * object, while after-set returns nothing.
 */
namespace nsvalviZo.nsFramework.nsCore.nsModelFramework.nsReferenceTypes
{
    public delegate void TAfterSetValue(TValue AISender, object AINewValue);

    public delegate object TBeforeSetValue(TValue AISender, object AINewValue);

    public delegate object TOnGetValue(TValue AISender, object AICurrentValue);
}
