/*
 * Base for single long-text pieces that map to one XML element, named by XmlEntityName and holding
 * XmlEntityContent.
 */
namespace BELNORO.MasterData.Logic
{
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public abstract class TLongTextAtom : TLongTextObject
    {
        /// <summary>
        /// An atom flattens to a one-element list containing itself.
        /// </summary>
        public override List<TLongTextAtom> GetAsAtomList()
        {
            var lResult = new List<TLongTextAtom>();

            lResult.Add(this);

            return lResult;
        }

        public abstract string XmlEntityName { get; }

        public abstract string XmlEntityContent { get; }
    }
}
