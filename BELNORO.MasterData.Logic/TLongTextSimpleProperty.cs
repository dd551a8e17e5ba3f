/*
 * Plain property text that flattens to an optional break followed by an optional span, in that
 * order.
 */
namespace BELNORO.MasterData.Logic
{
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public class TLongTextSimpleProperty : TLongTextPropertyBase
    {
        private bool _Break;
        private string _Span;

        public TLongTextSimpleProperty(TProperty aProperty, bool aBreak, string aSpan)
            : base(aProperty)
        {
            _Break = aBreak;
            _Span = aSpan;
        }

        public bool Break
        {
            get { return _Break; }
        }

        public string Span
        {
            get { return _Span; }
            // Only code in this assembly can replace the text after construction.
            internal set { _Span = value; }
        }

        /// <summary>
        /// Break true with a null Span gives just a break; Break false with a null Span gives an
        /// empty list.
        /// </summary>
        public override List<TLongTextAtom> GetAsAtomList()
        {
            var lResult = new List<TLongTextAtom>();

            if (Break)
            {
                lResult.Add(new TLongTextBreak());
            }
            if (Span != null)
            {
                lResult.Add(new TLongTextSpan(Span));
            }

            return lResult;
        }
    }
}
