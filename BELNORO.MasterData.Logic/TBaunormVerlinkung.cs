/*
 * Result container pairing the matched standards with an id-to-caption map of the categories seen
 * on their topics.
 */
namespace BELNORO.MasterData.Logic
{
    using System.Collections.Generic;

    public class TBaunormVerlinkung
    {
        public List<TBaunorm> Baunormen { get; set; }
        public Dictionary<string, string> UsedCategories { get; set; }
    }
}
