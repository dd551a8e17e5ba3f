/*
 * Builds the long text of a text-complement property: a caption, the body quoted inside an
 * editable part, and an optional tail that starts on a new line.
 */
namespace BELNORO.MasterData.Logic
{
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public class TLongTextComplement : TLongTextComplexProperty
    {
        public TLongTextComplement(TProperty aProperty)
            : base(aProperty)
        {
            // If the property type is neither bidder nor owner, Kind keeps its default value,
            // Unknown.
            if (aProperty.MDProperty.Type == TPropertyType.TextComplementTypeBidder)
            {
                Kind = TLongTextComplexProperty.enumKind.Bidder;
            }
            if (aProperty.MDProperty.Type == TPropertyType.TextComplementTypeOwner)
            {
                Kind = TLongTextComplexProperty.enumKind.Owner;
            }

            // IsEmpty only records whether the body equals TConstants.EmptyTextComplementBody; the
            // body atoms are added either way.
            IsEmpty = aProperty.LongTextBody == TConstants.EmptyTextComplementBody;

            Caption = new TLongTextSpan(aProperty.MDProperty.LongTextCaption);

            Body.Add(new TLongTextSpan("'"));
            Body.Add(new TLongTextEditable(aProperty.LongTextBody));
            Body.Add(new TLongTextSpan("'"));

            // Without a tail text, Tail stays null, and the flattening methods skip it.
            if (aProperty.MDProperty.LongTextTail != null)
            {
                Tail = new List<TLongTextAtom>();

                Tail.Add(new TLongTextBreak());
                Tail.Add(new TLongTextSpan(aProperty.MDProperty.LongTextTail));
            }
        }
    }
}
