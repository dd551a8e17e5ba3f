/*
 * Turns a multi-line string into atoms by splitting at CRLF: each text piece becomes a span and
 * each CRLF becomes a break.
 */
namespace BELNORO.MasterData.Logic
{
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public class TLongTextEditable : TLongTextObject
    {
        public List<TLongTextAtom> AtomList = new List<TLongTextAtom>();

        public TLongTextEditable(string aMultilineString)
        {
            // For "a\r\n\r\nb" the result is span "a", break, break (the empty piece is skipped),
            // then span "b". A trailing CRLF ends the list with a break, null or empty input
            // leaves the list empty, and a lone "\n" is not split.
            while ((aMultilineString != null) && (aMultilineString != string.Empty))
            {
                int lCRLF = aMultilineString.IndexOf("\r\n");
                if (lCRLF < 0)
                {
                    AtomList.Add(new TLongTextSpan(aMultilineString));
                    return;
                }

                string lSpan = aMultilineString.Substring(0, lCRLF);
                if (lSpan != string.Empty)
                {
                    AtomList.Add(new TLongTextSpan(lSpan));
                }

                AtomList.Add(new TLongTextBreak());

                aMultilineString = aMultilineString.Substring(lCRLF + 2);
            }
        }

        /// <summary>
        /// Returns the stored list itself, so changes to the result also change this object.
        /// </summary>
        public override List<TLongTextAtom> GetAsAtomList()
        {
            return AtomList;
        }
    }
}
