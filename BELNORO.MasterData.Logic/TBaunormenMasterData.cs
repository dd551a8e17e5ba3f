/*
 * Parses a standards-link XML string once and answers lookups of standards and their topic
 * citations by work category, feature value or group id. The constructor maps each of those keys
 * to its DocumentRef elements, builds a category id-to-caption map, and pools every Document with
 * its Topic children. Later queries only read this state: each query gathers DocumentRef elements
 * and passes them to GetNormenzitateFromDocumentRefs, which returns copies filtered by an optional
 * category id.
 */
namespace BELNORO.MasterData.Logic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.Xml.Linq;

    public class TBaunormenMasterData
    {
        /// <summary>
        /// Maps category id to caption; used both to report the categories in use and to decide
        /// which category ids count for filtering.
        /// </summary>
        private Dictionary<string, string> _CategorieIds;
        private Dictionary<int, IEnumerable<XElement>> _TLG_Documents;
        private Dictionary<string, IEnumerable<XElement>> _FeatureValue_Documents;
        private Dictionary<string, IEnumerable<XElement>> _Wctg_Documents;
        /// <summary>
        /// Pool of all standards keyed by document id; query results hold copies, never these
        /// instances.
        /// </summary>
        private Dictionary<string, TBaunorm> _Documents;
        /// <summary>
        /// Keyed by topic id alone across all documents; when two documents share a topic id, the
        /// first one read is kept.
        /// </summary>
        private Dictionary<string, TBaunormZitat> _Topics;

        public TBaunormenMasterData(string xmlDocumentString)
        {
            if (string.IsNullOrEmpty(xmlDocumentString))
            {
                throw new ArgumentNullException("xmlDocumentString");
            }
            var lNormLinks = XDocument.Parse(xmlDocumentString);

            // ToDictionary throws ArgumentException on a duplicate key, and every Category element
            // needs both id and caption attributes; the key attributes of the three mappings below
            // are required the same way.
            _CategorieIds = lNormLinks.Descendants("Category")
                .ToDictionary((XElement x) => x.Attribute("id").Value, (XElement x) => x.Attribute("caption").Value);

            _TLG_Documents = lNormLinks.Descendants("TLG_Document")
                .ToDictionary((XElement x) => Convert.ToInt32(x.Attribute("tlgId").Value), (XElement x) => x.Elements("DocumentRef"));

            _FeatureValue_Documents = lNormLinks.Descendants("FeatureValue_Document")
                .ToDictionary((XElement x) => x.Attribute("valueId").Value, (XElement x) => x.Elements("DocumentRef"));

            _Wctg_Documents = lNormLinks.Descendants("WorkCategory_Document")
                .ToDictionary((XElement x) => x.Attribute("workCategoryId").Value, (XElement x) => x.Elements("DocumentRef"));

            ReadAllDocumentsAndZitatePoolFromXML(lNormLinks);
        }

        public TBaunormVerlinkung GetNormenZitateForWorkCategory(string workcategoryShortText, string useFilterId = null)
        {
            // Keys are stored with an "LB" prefix, so the short text "012" is looked up as
            // "LB012".
            var workcatgoryId = "LB" + workcategoryShortText;

            if (!_Wctg_Documents.ContainsKey(workcatgoryId))
            {
                // An unknown key gives null rather than an empty result; the two single-key
                // lookups below behave the same way.
                return null;
            }
            return GetNormenzitateFromDocumentRefs(_Wctg_Documents[workcatgoryId], useFilterId);
        }

        public TBaunormVerlinkung GetNormenZitateForFeatureValueId(string featureValueId, string useFilterId = null)
        {
            if (!_FeatureValue_Documents.ContainsKey(featureValueId))
            {
                return null;
            }
            return GetNormenzitateFromDocumentRefs(_FeatureValue_Documents[featureValueId], useFilterId);
        }

        public TBaunormVerlinkung GetNormenZitateForGroupID(int tlgId, string useFilterId = null)
        {
            if (!_TLG_Documents.ContainsKey(tlgId))
            {
                return null;
            }
            return GetNormenzitateFromDocumentRefs(_TLG_Documents[tlgId], useFilterId);
        }

        /// <summary>
        /// Unlike the single-key lookups, this never returns null: missing keys are skipped, and
        /// with no matches the result holds empty lists.
        /// </summary>
        public TBaunormVerlinkung GetNormenZitateForGroup(int tlgId, string workcategoryShortText,
            List<string> featureValueIds, string useFilterId = null)
        {
            // Refs from all three sources are concatenated, so a document reached through several
            // of them ends up in one merged result entry.
            var documentRefs = new List<XElement>();

            if (_TLG_Documents.ContainsKey(tlgId))
            {
                documentRefs.AddRange(_TLG_Documents[tlgId]);
            }

            var workCatId = "LB" + workcategoryShortText;
            if (_Wctg_Documents.ContainsKey(workCatId))
            {
                documentRefs.AddRange(_Wctg_Documents[workCatId]);
            }

            if (featureValueIds != null)
            {
                foreach (var featureId in featureValueIds)
                {
                    if (_FeatureValue_Documents.ContainsKey(featureId))
                    {
                        documentRefs.AddRange(_FeatureValue_Documents[featureId]);
                    }
                }
            }
            return GetNormenzitateFromDocumentRefs(documentRefs, useFilterId);
        }

        /// <summary>
        /// Returns the pooled instance itself, not a copy, or null for an empty or unknown id.
        /// </summary>
        public TBaunormZitat GetTopicById(string topicId)
        {
            if (String.IsNullOrEmpty(topicId)) return null;
            if (!_Topics.ContainsKey(topicId)) return null;
            return _Topics[topicId];
        }
        //// Liest alle NormenLinks + Dokumente + Topics ein
        //// Format:
        //// (1) normLinks/Documents/Document (= Baunorm) --> id ist eindeutig (auch in allen Documents/Document sub nodes) !
        //// (2) normLinks/Documents/Document/Topic (= BaunormZitat) --> id ist nur id innerhalb von einer Baunorm
        //// Verwendung:
        //// (1) In: apr_document/DocumentRef (referenziert Baunorm) --> DomocumentId kann benutzt werden für Lookup in Documents/Document
        //// (2) In: Documents/Document/Topic/DocumentRef (und eine innerhalb von DocumentId, innerhalb der Documents/Document Id) --> 'topic/DocumentRef' kann benutz werden für Lookup in Documents/Document/Topic 
        private void ReadAllDocumentsAndZitatePoolFromXML(XDocument normLinks)
        {
            // Both pools are created before the early return, so they are empty rather than null
            // when the XML has no Documents element.
            _Documents = new Dictionary<string, TBaunorm>();
            _Topics = new Dictionary<string, TBaunormZitat>();

            // Only the first Documents element is read. When none exists, FirstOrDefault yields
            // null and the null-conditional chain returns null.
            var lDocuments = normLinks.Descendants("Documents")?.FirstOrDefault()?.Elements("Document");
            if (lDocuments == null) return;

            foreach (var lNorm in lDocuments)
            {
                // The id, number, title and issueDate attributes are required. The isLatest
                // attribute is optional and counts as false when absent.
                var lBaunorm = new TBaunorm(lNorm.Attribute("id").Value, lNorm.Attribute("number").Value, lNorm.Attribute("title").Value, 
                    lNorm.Attribute("issueDate").Value, ((lNorm.Attribute("isLatest") != null) && XmlConvert.ToBoolean(lNorm.Attribute("isLatest").Value)));

                foreach (var ldoc in lNorm.Elements("Topic"))
                {
                    // Only the topic id is required. A missing caption, url, index or page becomes
                    // an empty string, and a missing isDemo means false.
                    var lDocZitat = new TBaunormZitat(ldoc.Attribute("id").Value, 
                        ldoc.Attribute("caption") == null ? "" : ldoc.Attribute("caption").Value, 
                        ldoc.Attribute("url") == null ? "" : ldoc.Attribute("url").Value, 
                        ldoc.Attribute("index") == null ? "" : ldoc.Attribute("index").Value, 
                        ldoc.Attribute("page") == null ? "" : ldoc.Attribute("page").Value,
                        ((ldoc.Attribute("isDemo") != null) && XmlConvert.ToBoolean(ldoc.Attribute("isDemo").Value)),
                        lBaunorm.IsLatest);

                    // Descendants finds CategoryRef elements at any depth below the Topic; a topic
                    // without any gets an empty sequence, not null.
                    lDocZitat.CategorieIds = ldoc.Descendants("CategoryRef").Select((XElement cr) => cr.Attribute("categoryId").Value);

                    lBaunorm.AddZitat(lDocZitat);
                    // A topic id already pooled from an earlier document is not added again, but
                    // this standard still keeps its own topic in Zitate.
                    if (!_Topics.ContainsKey(lDocZitat.Id)) _Topics.Add(lDocZitat.Id, lDocZitat);
                }
                _Documents.Add(lBaunorm.Id, lBaunorm);
            }
        }

        /// <summary>
        /// Resolves each DocumentRef to its pooled standard and each TopicRef child to a topic
        /// within that standard, and copies the topics that pass the filter into one result entry
        /// per document. A topic passes if it has at least one category known in _CategorieIds and
        /// either there is no filter or one of its known categories equals the filter ignoring
        /// case. With no filter, a topic without categories also passes. Refs to unknown documents
        /// or topics are ignored.
        /// </summary>
        private TBaunormVerlinkung GetNormenzitateFromDocumentRefs(IEnumerable<XElement> documentRefs, string useFilterId = null)
        {
            var lResult = new TBaunormVerlinkung();

            lResult.Baunormen = new List<TBaunorm>();
            lResult.UsedCategories = new Dictionary<string, string>();

            foreach (var docRef in documentRefs)
            {
                string lDocumentId = docRef.Attribute("documentId").Value;

                TBaunorm lResultBauNorm = null;

                //// 'Lookup posts' (via DocumentRef attribute 'DocumentID') für Normenzitate im Bau-Dokumentensatz 

                if (_Documents.ContainsKey(lDocumentId))
                {
                    TBaunorm lBaunorm = _Documents[lDocumentId];

                    // Reuses an entry that an earlier ref to the same document already added, so
                    // topics from several refs accumulate in one copy.
                    lResultBauNorm = lResult.Baunormen.FirstOrDefault((TBaunorm n) => n.Id == lDocumentId);

                    if (lResultBauNorm == null)
                    {
                        lResultBauNorm = new TBaunorm(lBaunorm.Id, lBaunorm.Number, lBaunorm.Titel, lBaunorm.IssueDate, lBaunorm.IsLatest);

                        // For a Number such as "X 4108-2", Sort1 becomes 4108 and Sort2 becomes 2;
                        // if there are no digits, both stay -1.
                        var mc = Regex.Matches(lResultBauNorm.Number, @"\d+");
                        if (mc.Count > 0) lResultBauNorm.Sort1 = Convert.ToInt32(mc[0].Value);
                        if (mc.Count > 1) lResultBauNorm.Sort2 = Convert.ToInt32(mc[1].Value);                            
                    }

                    foreach (var lTopicRef in docRef.Elements("TopicRef"))
                    {
                        // Topic ids are unique only within a standard, so the search runs over
                        // this standard's Zitate rather than the global _Topics pool.
                        TBaunormZitat lPoolZitat = lBaunorm.Zitate.FirstOrDefault(z => z.Id == lTopicRef.Attribute("topicId").Value);

                        if (lPoolZitat != null)
                        {
                            bool OKForFilter = false;
                            if (lPoolZitat.CategorieIds == null || lPoolZitat.CategorieIds.Count() == 0)
                            {
                                if (useFilterId == null)
                                    OKForFilter = true;
                            }
                            // Categories are recorded for every topic that is found, even one the
                            // filter then rejects, so UsedCategories can list more categories than
                            // the returned topics carry.
                            foreach (var categoryId in lPoolZitat.CategorieIds)
                            {
                                if (_CategorieIds.ContainsKey(categoryId))
                                {
                                    var categoryName = _CategorieIds[categoryId];
                                    if (!lResult.UsedCategories.ContainsKey(categoryId))
                                    {
                                        lResult.UsedCategories.Add(categoryId, categoryName);
                                    }
                                    if (useFilterId == null || useFilterId.ToUpper() == categoryId.ToUpper())
                                    {
                                        OKForFilter = true;
                                    }
                                }
                            }
                            if (OKForFilter)
                            {
                                // Skips a topic already copied into this entry; the copies get no
                                // category ids.
                                if (lResultBauNorm.Zitate.FirstOrDefault(z => z.Id == lPoolZitat.Id) == null)
                                {
                                    lResultBauNorm.AddZitat(new TBaunormZitat(lPoolZitat.Id, lPoolZitat.Caption, lPoolZitat.Url, lPoolZitat.ZitatIndex, lPoolZitat.ZitatPage, lPoolZitat.IsDemo, lBaunorm.IsLatest));
                                }
                            }
                        }
                    }

                    // füge lResultBauNorm zur Verlinkung hinzu, aber nur wenn Normenzitate vorhanden sind
                    // .. und wenn die lResultBauNorm noch nicht in der Liste ist
                    if (lResultBauNorm.Zitate.Count() > 0)
                    {
                        // The entry may already be in the list from an earlier ref to the same
                        // document, so this check keeps it from being added twice; entries without
                        // topics are never added.
                        if (lResult.Baunormen.FirstOrDefault((TBaunorm n) => n.Id == lResultBauNorm.Id) == null)
                        {
                            lResult.Baunormen.Add(lResultBauNorm);
                        }

                    }
                }
            }
            return lResult;
        }
    }
}
