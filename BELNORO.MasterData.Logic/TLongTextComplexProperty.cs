/*
 * Property long text made of an optional caption span, a body of nested long-text objects and an
 * optional tail of atoms. It offers flattened views of the body only, of all objects, or of all
 * atoms. Each view is passed through TLongTextList.JoinSpans, except the internal variant, which
 * joins only within the body.
 */
namespace BELNORO.MasterData.Logic
{
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public class TLongTextComplexProperty : TLongTextPropertyBase
    {
        public bool IsEmpty;
        public enum enumKind { Unknown, Owner, Bidder };
        public enumKind Kind;

        public TLongTextSpan Caption;
        /// <summary>
        /// Initialised empty so constructors can append to it directly; Caption and Tail stay null
        /// until they are set.
        /// </summary>
        public List<TLongTextObject> Body = new List<TLongTextObject>();
        public List<TLongTextAtom> Tail;

        public TLongTextComplexProperty(TProperty aProperty)
            : base(aProperty)
        {
        }

        public List<TLongTextAtom> GetBodyAsAtomList()
        {
            var lResult = new List<TLongTextAtom>();

            foreach (var lBodyObject in Body)
            {
                var lAtomList = lBodyObject.GetAsAtomList();

                lResult.AddRange(lAtomList);
            }

            TLongTextList.JoinSpans(lResult);

            return lResult;
        }

        /// <summary>
        /// Unlike the atom views, body objects are added as they are rather than flattened, so
        /// nested editables keep their own atom lists.
        /// </summary>
        public List<TLongTextObject> GetAsLTObjectList()
        {
            var lResult = new List<TLongTextObject>();

            if (Caption != null)
            {
                lResult.Add(Caption);
            }

            lResult.AddRange(Body);

            if (Tail != null)
            {
                foreach (var lTailAtom in Tail)
                {
                    lResult.Add(lTailAtom);
                }
            }
            TLongTextList.JoinSpans(lResult);

            return lResult;
        }

        /// <summary>
        /// Body atoms arrive already joined by GetBodyAsAtomList, but no join is applied across the
        /// caption, body and tail boundaries.
        /// </summary>
        internal List<TLongTextAtom> GetAsAtomListNotJoined()
        {
            var lResult = new List<TLongTextAtom>();

            if (Caption != null)
            {
                lResult.Add(Caption);
            }

            lResult.AddRange(GetBodyAsAtomList());

            if (Tail != null)
            {
                lResult.AddRange(Tail);
            }

            return lResult;
        }

        public override List<TLongTextAtom> GetAsAtomList()
        {
            var lResult = GetAsAtomListNotJoined();

            TLongTextList.JoinSpans(lResult);

            return lResult;
        }
    }
}
