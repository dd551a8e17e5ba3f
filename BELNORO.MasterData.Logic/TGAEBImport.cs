/*
 * Turns a GAEB XML bill of quantities into entries of a caller-supplied item template list, and
 * records every position it cannot turn into a template as an error entry in that list. The
 * constructor binds the XPath prefixes once, and every later query goes through that shared
 * namespace manager. Import(list) must be called next: it stores the list and copies the BoQ name,
 * then the private Import logs markup items and performance descriptions as errors and walks every
 * Item and Remark. Each position with an STLBBau catalog reference becomes one template, plus one
 * more per linear alternative under SubDescr. Property keys, descriptors, text complements, dates
 * and reference types are read from the surrounding XML.
 */
using System;
using System.Xml;

using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic {
    /// <summary>
    /// Converts a GAEB document into item templates
    /// </summary>
    public class TGAEBImport {
        /// <summary>
        /// Contains the item templates after import
        /// </summary>
        private TItemTemplateList _ItemTemplateList;

        /// <summary>
        /// The input GAEB document
        /// </summary>
        private XmlDocument _GAEBDocument;

        /// <summary>
        /// Shared by every SelectNodes/SelectSingleNode call in the class; it holds the GAEB prefix
        /// for the document's own namespace and the STLBBau prefix for the extension elements.
        /// </summary>
        private XmlNamespaceManager _NSManager;

        /// <summary>
        /// Creates an instance of the class and prepares for converting the given GAEB document to item templates.
        /// </summary>
        /// <param name="aGAEBDocument">The GAEB document in LV$ format</param>
        public TGAEBImport(XmlDocument aGAEBDocument) {
            // The document is kept as given; the manager below is built on its NameTable, so both
            // must belong to the same document.
            _GAEBDocument = aGAEBDocument;

            _NSManager = new XmlNamespaceManager(_GAEBDocument.NameTable);
            // Both branches bind GAEB to the same URI as the document element's namespace, so the
            // GAEB-prefixed queries match whatever namespace the root declares.
            if (_GAEBDocument.DocumentElement.NamespaceURI != "http://www.gaeb.de/GAEB_DA_XML/200407") {
                _NSManager.AddNamespace("GAEB", _GAEBDocument.DocumentElement.NamespaceURI);
            } else {
                _NSManager.AddNamespace("GAEB", "http://www.gaeb.de/GAEB_DA_XML/200407");
            }
            // Extension elements and attributes are read through this second prefix, never through
            // GAEB.
            _NSManager.AddNamespace("STLBBau", "http://www.belnoro.de/STLB-Bau");
        }

        /// <summary>
        /// Init conversion and imports data into a clean item template list (_ItemTemplateList) given from outside.
        /// </summary>
        /// <param name="aItemTemplateList">Item template list empty but initialized</param>
        /// <returns>true if import succeeds</returns>
        public bool Import(TItemTemplateList aItemTemplateList) {
            // The list is expected to be initialized and empty; all templates and error entries of
            // this run are added to it.
            _ItemTemplateList = aItemTemplateList;

            // Only the first BoQInfo/Name in the document is used; without one, the list keeps its
            // current Name.
            XmlNode xnBoQInfoName = _GAEBDocument.SelectSingleNode("//GAEB:BoQInfo/GAEB:Name", _NSManager);
            if (xnBoQInfoName != null) {
                _ItemTemplateList.Name = xnBoQInfoName.InnerText;
            }

            // The return value of the private overload becomes the result: false only for a null
            // list, otherwise true.
            return Import();
        }

        /// <summary>
        /// Converts the GAEB document into an item template list
        /// </summary>
        /// <returns>true if import succeeds</returns>
        private bool Import() {
            // Loop through all positions
            if (_ItemTemplateList == null) {
                // Guards against a null list before any ErrorList access below.
                return false;
            }

            // suppress MarkupItem
            XmlNodeList xnlstMarkupItems = _GAEBDocument.SelectNodes("//GAEB:MarkupItem", _NSManager);
            // Markup items and performance descriptions are not turned into templates; each one
            // with a valid ID is only listed as an error entry carrying its short and long text.
            foreach (XmlNode xnMarkupItem in xnlstMarkupItems) {
                // GetAttribute returns an empty string when ID is absent, which IsIDValid rejects,
                // so such elements are skipped silently.
                string MarkupItemID = ((XmlElement)xnMarkupItem).GetAttribute("ID");
                if (IsIDValid(MarkupItemID)) {
                    _ItemTemplateList.ErrorList.ItemTemplateError.Add(new TItemTemplateListError("Zuschlagsposition", ReadShortText(xnMarkupItem), ReadLongTextAsString(xnMarkupItem), null));
                }
            }

            // suppress PerfDescr
            XmlNodeList xnlstPerfDescr = _GAEBDocument.SelectNodes("//GAEB:PerfDescr", _NSManager);
            // Same handling as the markup items above, with a different error label.
            foreach (XmlNode xnPerfDescr in xnlstPerfDescr) {
                string PerfDescrID = ((XmlElement)xnPerfDescr).GetAttribute("ID");
                if (IsIDValid(PerfDescrID)) {
                    _ItemTemplateList.ErrorList.ItemTemplateError.Add(new TItemTemplateListError("Ausfuehrungsbeschreibung", ReadShortText(xnPerfDescr), ReadLongTextAsString(xnPerfDescr), null));
                }
            }

            // The union selects Remark and Item elements at any depth, returned in document order,
            // so templates are added in the order they appear in the file.
            XmlNodeList nlstPositions = _GAEBDocument.SelectNodes("//GAEB:Remark|//GAEB:Item", _NSManager);
            foreach (XmlNode xnPosition in nlstPositions) {
                // Every position is processed, whatever its ID; errors are collected in the list
                // and do not stop the loop.
                ImportItemOrRemark(xnPosition);
            }

            return true;
        }

        /// <summary>
        /// Import from Item or Remark, both contain six node down to STLBBau
        /// </summary>
        /// <param name="xnItemOrRemark">XmlNode of either an item or a remark</param>
        private void ImportItemOrRemark(XmlNode xnItemOrRemark) {
            // Get Position-ID
            // This ID is mandatory and unique only within this boQBody but is used as reference
            string ItemID = ((XmlElement)xnItemOrRemark).GetAttribute("ID");
            // An ID that fails the letter-or-underscore check is dropped to null, and the template
            // is still created, just without a GAEBID.
            if (!IsIDValid(ItemID)) {
                ItemID = null;  // no matter the value we import the element.
            }

            // SumDescr: Zusammenfassung von Alternativpositionen als Alternative
            bool bItemIsSummarizedAlternative = false;
            // Only direct SumDescr children count; one or more of them marks the main template as
            // a summarized alternative.
            XmlNodeList xlistItemSummarizedAlternative = xnItemOrRemark.SelectNodes("GAEB:SumDescr", _NSManager);
            if (xlistItemSummarizedAlternative != null && xlistItemSummarizedAlternative.Count > 0) {
                bItemIsSummarizedAlternative = true;
            }

            // RefPerfNo: Wahlposition mit Referenz auf einen anderen Artikel
            bool bRefPerfNo = false;
            // Same rule for direct RefPerfNo children; this flag, too, goes only to the main
            // template and not to the SubDescr alternatives.
            XmlNodeList xlistRefPerfNo = xnItemOrRemark.SelectNodes("GAEB:RefPerfNo", _NSManager);
            if (xlistRefPerfNo != null && xlistRefPerfNo.Count > 0) {
                bRefPerfNo = true;
            }

            // Referenz zu STLB Bau Katalog Element 
            XmlNode xnSTLBBauItems = xnItemOrRemark.SelectSingleNode("GAEB:Description/GAEB:STLBBau", _NSManager);
            // Without a Description/STLBBau child the position is logged as free text. With one
            // that GetGroupInfo rejects for a missing catalog, name or group, it is skipped
            // without any error entry.
            if (xnSTLBBauItems != null) {
                // Converting the Group text inside GetGroupInfo can throw, which ends the whole
                // import.
                TMDGroupInfo aMDGroupInfo = GetGroupInfo(xnSTLBBauItems);
                if (aMDGroupInfo != null) {
                    // The main template gets the position's ID, its SumDescr and RefPerfNo flags,
                    // and IsSubDescr false.
                    ImportITemOrRemarkAsTItemTemplate(aMDGroupInfo, xnItemOrRemark, ItemID, xnSTLBBauItems, bItemIsSummarizedAlternative, false, bRefPerfNo);
                }
            } else {
                _ItemTemplateList.ErrorList.ItemTemplateError.Add(new TItemTemplateListError("Freier Text", ReadShortText(xnItemOrRemark), ReadLongTextAsString(xnItemOrRemark), null));
            }

            // Lineare Alternativen zum Artikel:
            // Alternativen zum Artikel können über STLB-Elemente in SubDescr definert sein. Siehe 4.11.3 in GAEB_DA_XML_3_1_05_ENG.doc 
            XmlNodeList xnSubDescrSTLBBauItems = xnItemOrRemark.SelectNodes("GAEB:SubDescr/GAEB:Description/GAEB:STLBBau", _NSManager);
            // Each STLBBau under SubDescr/Description yields an extra template with a null ID and
            // IsSubDescr true. Example: an item with two such alternatives adds three templates in
            // total.
            if (xnSubDescrSTLBBauItems != null) {
                foreach (XmlNode xnSubDescrSTLBBauItem in xnSubDescrSTLBBauItems) {
                    TMDGroupInfo aMDGroupInfo = GetGroupInfo(xnSubDescrSTLBBauItem);
                    if (aMDGroupInfo != null) {
                        ImportITemOrRemarkAsTItemTemplate(aMDGroupInfo, xnItemOrRemark, null, xnSubDescrSTLBBauItem, false, true, false);
                    }
                }
            }
        }

        /// <summary>
        /// Imports a remark element (=freier Text in GAEB) into the ItemTemplateList
        /// </summary>
        /// <param name="aMDGroupInfo">MDGruop as read from xml-page</param>
        /// <param name="xnItemOrRemark">The base xnm node as item or remark</param>
        /// <param name="sItemID">the TemplateID to use</param>
        /// <param name="xnSTLBBau">The xml-STLBBau node in xml</param>
        /// <param name="aIsSumDescr">true if a summarized alternative</param>
        /// <param name="aIsSubDescr">true if is a linear alternative to item</param>
        /// <param name="aIsRefPerfNo">true if is a reference to an alternative item</param>
        private void ImportITemOrRemarkAsTItemTemplate(TMDGroupInfo aMDGroupInfo, XmlNode xnItemOrRemark, string sItemID, XmlNode xnSTLBBau, bool aIsSumDescr, bool aIsSubDescr, bool aIsRefPerfNo) {
            // Create a new entry
            // * Based on the STLB_GAEB Katalog
            // * Based on the GAEB Katalog
            // * Based on the CAT_MD Katalog
            // * Based on a default value (e.g. Mauer is noch nicht genau spezifiziert
            TItemTemplate aItemTemplate = ImportSTLBBauAsItemTemplate(aMDGroupInfo, xnSTLBBau);

            // The WCtg text always sets the short work category. It fills LVName only when the
            // extension's WCtgCaption did not already set it.
            XmlNode xnWCtg = xnSTLBBau.SelectSingleNode("GAEB:STLBBauCtlg/GAEB:WCtg", _NSManager);
            if (xnWCtg != null) {
                aItemTemplate.WorkCategoryShortText = xnWCtg.InnerText;
                if (aItemTemplate.LVName == null) {
                    aItemTemplate.LVName = xnWCtg.InnerText;
                }
            }

            // Versiondate früher als 1995 kann sich nicht auswirken, da der TPriceCalculationObject-Adapter die ältesten Daten auf 1995 zurückdatiert
            XmlNode xnVersDate = xnSTLBBau.SelectSingleNode("GAEB:STLBBauCtlg/GAEB:VersDate", _NSManager);
            // Defaults apply when VersDate is missing or has no hyphen. Example: "2012-07-01"
            // splits into three parts and gives year 2012 and month 7. A part that int.TryParse
            // rejects becomes 0, because TryParse writes 0 on failure.
            int iYear = 2000;
            int iMonth = 1;
            if (xnVersDate != null) {
                string VersDate = xnVersDate.InnerText;
                string[] parts = VersDate.Split('-');
                if (parts != null && parts.Length > 1) {
                    int.TryParse(parts[0], out iYear);
                    int.TryParse(parts[1], out iMonth);
                }
            }

            // Get Long text as string
            XmlNode xnDetailText = xnSTLBBau.SelectSingleNode("../GAEB:CompleteText/GAEB:DetailTxt", _NSManager);
            // The DetailTxt sibling of STLBBau (under the same Description) feeds both the text
            // complements and the imported long text. The long text is read from the parent node,
            // so it is the first DetailTxt found there.
            if (xnDetailText != null) {
                ImportTextComplementBody(xnDetailText, aItemTemplate);
                aItemTemplate.ImportetdLongText = ReadLongTextAsString(xnSTLBBau.ParentNode);
            }

            // Get Link-Name
            XmlNodeList xlistOutlineText = xnSTLBBau.SelectNodes("..//GAEB:OutlineText/GAEB:OutlTxt/GAEB:TextOutlTxt//GAEB:span", _NSManager);
            // Spans are joined with one space between them. Example: spans "Mauerwerk" and "KS"
            // give "Mauerwerk KS". With no spans, ShortText becomes an empty string.
            if (xlistOutlineText != null) {
                string OutlTxt = string.Empty;
                foreach (XmlNode xnSpan in xlistOutlineText) {
                    if (OutlTxt != string.Empty) {
                        OutlTxt += " ";
                    }
                    OutlTxt += xnSpan.InnerText;
                }
                aItemTemplate.ShortText = OutlTxt;
            }

            // Initialize GAEB-ID
            aItemTemplate.GAEBID = sItemID;

            // Write the data
            if (!_ItemTemplateList.AddTemplateItem(aMDGroupInfo, aItemTemplate, iMonth, iYear)) {
                // A false result from AddTemplateItem is recorded as a duplicate-favourite error,
                // and processing continues with the next step.
                _ItemTemplateList.ErrorList.ItemTemplateError.Add(new TItemTemplateListError("Favorit doppelt vorhanden", aItemTemplate.ShortText, ReadLongTextAsString(xnSTLBBau.ParentNode), null));
            }

            // Differentiation
            // * Item with df data
            // * Summarized alternative GAEB:SumDescr
            // * Linear alternative   GAEB:SubDescr
            // * Wahlposition mit Referenz auf einen anderen Artikel GAEB:RefPerfNo
            aItemTemplate.IsSumDescr = aIsSumDescr;
            // These flags and the item type are set after AddTemplateItem has been called, so that
            // call sees the values the template held before these assignments.
            aItemTemplate.IsSubDescr = aIsSubDescr;
            aItemTemplate.IsRefPerfNo = aIsRefPerfNo;

            // A RefRNo with a valid IDRef takes precedence and makes the template a repeat of the
            // referenced ID. The cast works because the XPath selects an attribute node.
            XmlAttribute aAttr = (XmlAttribute)xnItemOrRemark.SelectSingleNode("GAEB:RefRNo/@IDRef", _NSManager);
            if (aAttr != null && IsIDValid(aAttr.Value)) {
                aItemTemplate.RefGAEBID = aAttr.Value;
                aItemTemplate.ItemType = TItemType.Repeat;
            } else {
                XmlElement xeRefDescr = (XmlElement)xnItemOrRemark.SelectSingleNode("GAEB:RefDescr", _NSManager);
                // Only the exact inner text "Ref" makes a Reference; any other RefDescr leaves
                // ItemType unchanged.
                if (xeRefDescr != null && xeRefDescr.InnerText == "Ref") {
                    aItemTemplate.ItemType = TItemType.Reference;
                }
            }
        }

        /// <summary>
        /// Import the missing fields from TextComplement.
        /// Why? The GAEB-format does not have enumeration fields with an enumeration textual values.
        /// Candidates: DIN276_2006, KB, KT  
        /// </summary>
        /// <param name="axnDetailText">The GECA Element with CompleteText values</param>              
        /// <param name="aItemTemplate"></param>
        private void ImportTextComplementBody(XmlNode axnDetailText, TItemTemplate aItemTemplate) {
            // Complement elements without Body
            XmlNodeList xlistTextComplement = axnDetailText.SelectNodes("GAEB:TextComplement", _NSManager);
            // Only complements without a ComplBodyDec/ComplBodyInt are handled here; the numeric
            // bodies are read in SelectProperties through their Value attribute.
            if (xlistTextComplement != null) {
                foreach (XmlElement xeTextComplement in xlistTextComplement) {
                    // Complement elements with Body
                    XmlNode xnComplBody = xeTextComplement.SelectSingleNode("GAEB:ComplBodyDec | GAEB:ComplBodyInt", _NSManager);
                    if (xnComplBody == null) {
                        string csArtChrIdent = xeTextComplement.GetAttribute("ArtChrIdent");
                        // A missing ArtChrIdent is an empty string and is skipped. A non-numeric
                        // one makes Convert.ToInt32 throw.
                        if (csArtChrIdent.Length > 0) {
                            int intArtChrIdent = Convert.ToInt32(csArtChrIdent);
                            string Text = GetTextComplementBody(xeTextComplement);
                            if (Text.Length > 0 && aItemTemplate != null) {
                                // The text is stored under index 0, and only when it is non-empty
                                // after trimming and quote stripping.
                                aItemTemplate.SetTextComplementBody(intArtChrIdent, 0, Text);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds plain text from the element children of ComplBody: p and div become lines, span
        /// adds its text, and br adds CRLF. Example:
        /// &lt;p&gt;&lt;span&gt;A&lt;/span&gt;&lt;/p&gt;&lt;p&gt;&lt;span&gt;B&lt;/span&gt;&lt;/p&gt;
        /// gives "A\r\nB\r\n", and trimming turns that into "A\r\nB".
        /// </summary>
        private string GetTextComplementBody(XmlElement aTextComplement) {
            string Text = string.Empty;
            bool IsFirst = true;
            XmlNodeList xlistTextComplementBody = aTextComplement.SelectNodes("GAEB:ComplBody/GAEB:*", _NSManager);
            if (xlistTextComplementBody != null) {
                foreach (XmlElement xeNode in xlistTextComplementBody) {
                    // Name is the qualified name, so children written with a prefix fall into the
                    // default case and are ignored.
                    switch (xeNode.Name) {
                        case "p":
                            Text += ReadP(xeNode, IsFirst, Text);
                            break;
                        case "div":
                            Text += ReadDiv(xeNode, IsFirst, Text);
                            break;
                        case "span":
                            Text += ReadSpan(xeNode);
                            break;
                        case "br":
                            Text += ReadBr(xeNode);
                            break;
                        default:
                            break;
                    }
                    // Cleared after the first child even if that child was ignored, so a later p
                    // gets a leading break unless the text already ends with CRLF.
                    IsFirst = false;
                }
            }

            // Trim runs first, so quotes are removed only when they are the outermost characters.
            // Example: " 'abc' " becomes "abc". Only one quote is removed at each end.
            Text = Text.Trim();
            if (Text.StartsWith("'")) {
                Text = Text.Remove(0, 1);
            }
            if (Text.EndsWith("'")) {
                Text = Text.Remove(Text.Length - 1, 1);
            }

            return Text;
        }

        /// <summary>
        /// Reads only direct span and br children of the paragraph; nested markup is not visited.
        /// </summary>
        private string ReadP(XmlElement axePart, bool aIsFirst, string aExistingText) {
            string Text = string.Empty;

            // A paragraph that follows loose text starts on a new line. Example: existing "X"
            // followed by a p with span "Y" gives "X\r\nY\r\n".
            if (!aIsFirst && !aExistingText.EndsWith("\r\n")) {
                Text += ReadBr(null);
            }

            XmlNodeList xlistTextComplementBodyPart = axePart.SelectNodes("GAEB:span |GAEB:br", _NSManager);
            if (xlistTextComplementBodyPart != null) {
                foreach (XmlElement xeNode in xlistTextComplementBodyPart) {
                    switch (xeNode.Name) {
                        case "span":
                            Text += ReadSpan(xeNode);
                            break;
                        case "br":
                            Text += ReadBr(xeNode);
                            break;
                        default:
                            break;
                    }
                }
            }

            // Every paragraph ends with a line break; the final trailing break is removed later by
            // Trim in GetTextComplementBody.
            Text += ReadBr(null);

            return Text;
        }

        /// <summary>
        /// A div is treated exactly like a paragraph.
        /// </summary>
        private string ReadDiv(XmlElement axePart, bool aIsFirst, string aExistingText) {
            return ReadP(axePart, aIsFirst, aExistingText);
        }

        private string ReadSpan(XmlElement axePart) {
            return axePart.InnerText;
        }

        /// <summary>
        /// The element is not used, which lets ReadP pass null to get a bare line break.
        /// </summary>
        private string ReadBr(XmlElement axePart) {
            return "\r\n";
        }

        /// <summary>
        /// Returns the text of the first TextOutlTxt at any depth under the node, or a fixed
        /// placeholder when there is none.
        /// </summary>
        private string ReadShortText(XmlNode aPosition) {
            XmlNode node = aPosition.SelectSingleNode(".//GAEB:TextOutlTxt", _NSManager);
            if (node == null) {
                return "ohne Kurztext";
            }
            return node.InnerText;
        }

        /// <summary>
        /// Same pattern for the first DetailTxt descendant, with its own placeholder.
        /// </summary>
        private string ReadLongTextAsString(XmlNode aPosition) {
            XmlNode node = aPosition.SelectSingleNode(".//GAEB:DetailTxt", _NSManager);
            if (node == null) {
                return "ohne Langtext";
            }
            return node.InnerText;
        }

        /// <summary>
        /// Returns null when the catalog node, its name or its group is missing, and callers then
        /// create no template.
        /// </summary>
        private TMDGroupInfo GetGroupInfo(XmlNode aSTLBBau) {
            XmlNode aSTLBBauCtlg = aSTLBBau.SelectSingleNode("GAEB:STLBBauCtlg", _NSManager);
            if (aSTLBBauCtlg == null) {
                return null;
            }

            XmlNode CtlgName = aSTLBBauCtlg.SelectSingleNode("GAEB:CtlgName", _NSManager);
            XmlNode Group = aSTLBBauCtlg.SelectSingleNode("GAEB:Group", _NSManager);
            if (CtlgName == null || Group == null) {
                return null;
            }

            string aCtlgName = CtlgName.InnerText;
            // The group must be an integer; Convert.ToInt32 throws for empty or non-numeric text.
            int aGroupID = Convert.ToInt32(Group.InnerText);

            //r TVI
            string aGroupType = TGroupType.TLG;
            // Group type TLG is the default; only this exact catalog name switches it to BTG.
            if (aCtlgName == "BELNORO-KE2") {
                //r KB
                aGroupType = TGroupType.BTG;
            }

            return new TMDGroupInfo(aCtlgName, aGroupType, aGroupID);
        }

        /// <summary>
        /// Creates a template for the group and fills it from the optional STLBBau extension
        /// (captions, validity, descriptors). It then adds one property key per STLBBauID.
        /// </summary>
        private TItemTemplate ImportSTLBBauAsItemTemplate(TMDGroupInfo aMDGroupInfo, XmlNode aSTLBBau) {
            #region Add an item

            TItemTemplate aItemTemplate = new TItemTemplate(aMDGroupInfo);

            #endregion
            #region STLBBauExtension

            // Read BELNORO specific export Parameters
            XmlNode xnSTLBBauExtension = aSTLBBau.SelectSingleNode("STLBBau:STLBBauExtension", _NSManager);
            if (xnSTLBBauExtension != null) {
                XmlAttributeCollection xacSTLBBauExtension = xnSTLBBauExtension.Attributes;
                XmlNode xnWCtgCaption = xacSTLBBauExtension.GetNamedItem("WCtgCaption");
                if (xnWCtgCaption != null) {
                    // The extension's caption sets LVName before the WCtg step, which then leaves
                    // LVName alone.
                    aItemTemplate.LVName = xnWCtgCaption.Value;
                    aItemTemplate.WorkCategoryLongText = xnWCtgCaption.Value;
                }

                XmlNode xnIsValid = xacSTLBBauExtension.GetNamedItem("IsValid");
                if (xnIsValid != null) {
                    // Only the exact value "Yes" gives true; any other value gives false, and a
                    // missing attribute leaves the template's default.
                    if (xnIsValid.Value == "Yes") {
                        aItemTemplate.IsValid = true;
                    } else {
                        aItemTemplate.IsValid = false;
                    }
                }

                XmlNode xnIsComplete = xacSTLBBauExtension.GetNamedItem("IsComplete");
                if (xnIsComplete != null) {
                    if (xnIsComplete.Value == "Yes") {
                        aItemTemplate.IsComplete = true;
                    } else {
                        aItemTemplate.IsComplete = false;
                    }
                }

                XmlNode xnGroupCaption = xacSTLBBauExtension.GetNamedItem("GroupCaption");
                if (xnGroupCaption != null) {
                    aItemTemplate.MDGroupInfo.Caption = xnGroupCaption.Value;
                }
            }

            XmlNode xnDIN276_2006_Caption = aSTLBBau.SelectSingleNode("STLBBau:STLBBauExtension/STLBBau:DIN276_2006_Caption", _NSManager);
            if (xnDIN276_2006_Caption != null) {
                aItemTemplate.DIN276_2006_Caption = xnDIN276_2006_Caption.InnerText;
            }

            XmlNodeList xnlDescriptors = aSTLBBau.SelectNodes("STLBBau:STLBBauExtension/STLBBau:Descriptor", _NSManager);
            // Each extension descriptor with a Caption attribute is added without a key;
            // descriptors without a Caption are skipped.
            foreach (XmlNode xnDescriptor in xnlDescriptors) {
                if (xnDescriptor != null) {
                    XmlAttributeCollection xacDescriptor = xnDescriptor.Attributes;
                    XmlNode axnCaption = xacDescriptor.GetNamedItem("Caption");
                    if (axnCaption != null) {
                        aItemTemplate.AddDescriptor(null, axnCaption.Value);
                    }
                }
            }

            #endregion
            #region STLBBauID

            // Property keys are added after the extension data, so descriptors from the extension
            // come before those of each STLBBauID.
            SelectProperties(aSTLBBau, aItemTemplate);

            #endregion

            return aItemTemplate;
        }

        /// <summary>
        /// Each STLBBauID child becomes one property key; entries without ArtChrIdent are skipped.
        /// The identifiers must be integers, or Convert.ToInt32 throws.
        /// </summary>
        private void SelectProperties(XmlNode aSTLBBau, TItemTemplate aItemTemplate) {
            XmlNodeList xlistSTLBBauID = aSTLBBau.SelectNodes("GAEB:STLBBauID", _NSManager);
            if (xlistSTLBBauID != null) {
                foreach (XmlElement xeSTLBBauID in xlistSTLBBauID) {
                    // SpecValueID
                    XmlNode xnArtChrIdent = xeSTLBBauID.SelectSingleNode("GAEB:ArtChrIdent", _NSManager);
                    XmlNode xnArtChIdx = xeSTLBBauID.SelectSingleNode("GAEB:ArtChIdx", _NSManager);
                    XmlNode xnChVIdent = xeSTLBBauID.SelectSingleNode("GAEB:ChVIdent", _NSManager);
                    if (xnArtChrIdent != null) {
                        int PropertyID = Convert.ToInt32(xnArtChrIdent.InnerText);
                        int PropertyIndex = 0;
                        int PropertyValueID = 0;

                        // The index is read only for non-negative property IDs. Negative IDs (text
                        // complements, see SelectProperty) always use index 0.
                        if (PropertyID >= 0 && xnArtChIdx != null) {
                            PropertyIndex = Convert.ToInt32(xnArtChIdx.InnerText);
                        }
                        if (xnChVIdent != null) {
                            PropertyValueID = Convert.ToInt32(xnChVIdent.InnerText);
                        }

                        // OutlTextPart even if missing defines that the value is added to the long text
                        XmlNode xnOutlineTextPart = xeSTLBBauID.SelectSingleNode("GAEB:OutlTextPart", _NSManager);

                        // ShortText: Archivecode also contains some lines in ArtChrIdent="-100"
                        // The ArtChIdx="1" contains the longtext lines of the Archivecode
                        // ... if there are no such lines results in 0.00 º
                        double NumericValue = double.NaN;
                        // The ID is inserted as a number into the predicate. Example: -100 gives
                        // [@ArtChrIdent=-100], which XPath compares numerically against the
                        // attribute.
                        XmlNode xnTextComplement = aSTLBBau.SelectSingleNode("../GAEB:CompleteText/GAEB:DetailTxt/GAEB:TextComplement[@ArtChrIdent=" + PropertyID.ToString() + "]", _NSManager);
                        if (xnTextComplement != null) {
                            XmlNode xnComplBody = xnTextComplement.SelectSingleNode("GAEB:ComplBodyDec | GAEB:ComplBodyInt", _NSManager);
                            if (xnComplBody != null) {
                                string sValue = ((XmlElement)xnComplBody).GetAttribute("Value");
                                // NaN remains when there is no matching complement, no numeric
                                // body or an empty Value. A Value that double.TryParse rejects
                                // leaves 0, because TryParse writes 0 on failure.
                                if (sValue.Length > 0 && double.TryParse(sValue, out NumericValue)) {
                                    try {
                                        //r2.8.4 change from Convert.
                                        NumericValue = XmlConvert.ToDouble(sValue);
                                    } catch {
                                        // XmlConvert parses culture-independently and overwrites
                                        // the culture-dependent TryParse result. If it throws, the
                                        // value falls back to NaN.
                                        NumericValue = double.NaN;
                                    }
                                }
                            }
                        }

                        // Add criteria and specification
                        SelectProperty(PropertyID, PropertyIndex, PropertyValueID, NumericValue, xnOutlineTextPart != null, aItemTemplate);

                        // The descriptors of this STLBBauID are added after its key.
                        XmlNodeList xlstSTLBBauIDExtensionDescriptor = xeSTLBBauID.SelectNodes("STLBBau:STLBBauIDExtension/STLBBau:Descriptor", _NSManager);
                        foreach (XmlNode xnDescriptor in xlstSTLBBauIDExtensionDescriptor) {
                            if (xnDescriptor != null) {
                                XmlAttributeCollection xacDescriptor = xnDescriptor.Attributes;
                                // The first attribute is taken whatever its name, unlike the
                                // extension descriptors above, which look up Caption by name.
                                string Caption = xacDescriptor[0].Value;
                                aItemTemplate.AddDescriptor(null, Caption);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wraps one STLBBauID into a TPropertyValueInfo and hands it to the template.
        /// </summary>
        private void SelectProperty(int aPropertyID, int aPropertyIndex, int aPropertyValueID, double aNumericValue, bool aShortTextPart, TItemTemplate aItemTemplate) {
            // Add criteria and specification

            TPropertyValueInfo aPropertyValueInfo = new TPropertyValueInfo(aPropertyID, aPropertyIndex);
            aPropertyValueInfo.ValueID = aPropertyValueID;
            aPropertyValueInfo.NumericValue = aNumericValue;
            // A negative ID marks the key as a text complement. Example: -100 is a text
            // complement, and 12 is an ordinary property.
            aPropertyValueInfo.IsTextComplement = (aPropertyID < 0);
            // True whenever the OutlTextPart element was present, whatever its content.
            aPropertyValueInfo.IsShortTextPart = aShortTextPart;

            aItemTemplate.AddKey(aPropertyValueInfo);
        }

        /// <summary>
        /// Only the first character is checked: "_a1" and "P 1" are valid, while "1a", "" and null
        /// are not.
        /// </summary>
        public static bool IsIDValid(string sID) {
            if (sID != null && sID.Length > 0) {
                char FirstChar = sID[0];
                if (char.IsLetter(FirstChar) || FirstChar == '_') {
                    return true;
                }
            }
            return false;
        }
    }
}
