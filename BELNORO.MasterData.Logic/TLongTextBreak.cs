/*
 * Line-break atom written as a "br" element with null content.
 */
namespace BELNORO.MasterData.Logic
{
    using System;

    [Serializable()]
    public class TLongTextBreak : TLongTextAtom
    {
        public override string XmlEntityName
        {
            get { return "br"; }
        }

        public override string XmlEntityContent
        {
            get { return null; }
        }
    }
}
