/*
 * Text atom written as a "span" element, with helpers that normalise the punctuation at its end.
 * The static forms work on any string, and the instance forms rewrite the span's own text.
 */
namespace BELNORO.MasterData.Logic
{
    using System;

    [Serializable()]
    public class TLongTextSpan : TLongTextAtom
    {
        private String Text;

        public TLongTextSpan(string aText)
        {
            Text = aText;
        }

        public override string XmlEntityName
        {
            get { return "span"; }
        }

        public override string XmlEntityContent
        {
            get { return Text; }
        }

        public void SetEndPunctuation()
        {
            Text = SetEndPunctuation(Text);
        }

        /// <summary>
        /// Trailing whitespace is dropped first. "Wand" becomes "Wand.", "Beton, " becomes
        /// "Beton.", "Ende!" and "(x)" stay unchanged because '!' and ')' count as punctuation, and
        /// blank text becomes ".".
        /// </summary>
        public static string SetEndPunctuation(string aText)
        {
            var lResult = aText.TrimEnd();

            if (lResult == string.Empty)
            {
                lResult = ".";
            }
            else
            {
                char lLastChar = lResult[lResult.Length - 1];
                switch (lLastChar)
                {
                    case ',':
                    case ';':
                    case ':':
                        lResult = lResult.Substring(0, lResult.Length - 1) + ".";
                        break;
                    default:
                        if (!char.IsPunctuation(lLastChar))
                        {
                            lResult = lResult + ".";
                        }
                        break;
                }
            }

            return lResult;
        }

        public void RemoveEndPunctuation()
        {
            Text = RemoveEndPunctuation(Text);
        }

        /// <summary>
        /// Removes trailing whitespace, then at most one final character from "!?.,;:": "Ende..."
        /// gives "Ende.." and "a ." gives "a ".
        /// </summary>
        public static string RemoveEndPunctuation(string aText)
        {
            var lResult = aText.TrimEnd();

            if (lResult != string.Empty)
            {
                char lLastChar = lResult[lResult.Length - 1];
                if ("!?.,;:".IndexOf(lLastChar) >= 0)
                {
                    lResult = lResult.Substring(0, lResult.Length - 1);
                }
            }

            return lResult;
        }
    }
}
