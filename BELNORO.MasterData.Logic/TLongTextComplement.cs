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
            if (aProperty.MDProperty.Type == "TE_Bieter")
            {
                Kind = TLongTextComplexProperty.enumKind.Bidder;
            }
            if (aProperty.MDProperty.Type == "TE_Ausschreibender")
            {
                Kind = TLongTextComplexProperty.enumKind.Owner;
            }

            IsEmpty = aProperty.LongTextBody == "....................................................";

            Caption = new TLongTextSpan(aProperty.MDProperty.LongTextCaption);

            Body.Add(new TLongTextSpan("'"));
            Body.Add(new TLongTextEditable(aProperty.LongTextBody));
            Body.Add(new TLongTextSpan("'"));

            if (aProperty.MDProperty.LongTextTail != null)
            {
                Tail = new List<TLongTextAtom>();

                Tail.Add(new TLongTextBreak());
                Tail.Add(new TLongTextSpan(aProperty.MDProperty.LongTextTail));
            }
        }
    }
}
