/*
 * Reads a GAEB XML bill of quantities into a flat list of GAEBElement objects and checks the
 * STLB-Bau entries against a GAEB output document. ReadFromGAEBFile loads the file and takes the
 * root's default namespace as the import namespace. It then reads the header, serializes the
 * STLB-Bau items into the GAEBIn string, sets the short-text flag and walks the BoQ body to build
 * items, sub-descriptions, remarks, performance descriptions and markup items. GetGAEBOut hands
 * GAEBIn to STLBBauLogic and returns its output document, and CheckItems matches each STLB element
 * to that document by ID and sets its status flags. ReadFromGAEBFile must therefore run before
 * GetGAEBOut, which throws while GAEBIn is empty, and before CheckItems.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using BELNORO.MasterData.Types;

namespace SBCheck.Model
{
    /// <summary>
    /// This class is represents the GAEB Import File
    /// </summary>
    public class GAEBModel
    {
        #region fields
        /// <summary>
        /// Set on every read from the root's default namespace, and used for all lookups in the
        /// imported file, so elements are only found when they sit in that default namespace.
        /// </summary>
        private XNamespace _GAEBNS_FROM_Import;
        /// <summary>
        /// Fixed namespace that STLB-Bau items are cloned into when GAEBIn is built, whatever
        /// namespace the imported file used.
        /// </summary>
        private XNamespace _GAEBNS_FROM_BELNORO = "http://www.gaeb.de/GAEB_DA_XML/200407";
        /// <summary>
        /// Namespace of the STLBBauExtension and Error elements looked up in the output document
        /// during CheckItems.
        /// </summary>
        private XNamespace _STLBNS = "http://www.belnoro.de/STLB-Bau";
     
        /// <summary>
        /// Serialized Itemlist of the STLB-Bau items; empty until ReadFromGAEBFile reaches
        /// GenerateGAEBInString, and GetGAEBOut refuses to run while it is empty or whitespace.
        /// </summary>
        private string _GAEBIn = string.Empty;
        /// <summary>
        /// True when the BoQInfo's OutlCompl is "OutTxt"; GetLangText then returns null and
        /// GAEBElementLangtextAenderung reports no change.
        /// </summary>
        private bool _KurzTextLV = false;
        /// <summary>
        /// Sort index source; ReadFromGAEBFile does not reset it, so indices keep rising across
        /// repeated reads on one instance.
        /// </summary>
        private int _AddNewCounter = 0;

        private HeaderInfo _HeaderInfo = new HeaderInfo();

        /// <summary>
        /// Filled in document order by ReadBoQBody, with each item's sub-descriptions added right
        /// after the item.
        /// </summary>
        private ObservableCollection<GAEBElement> _GAEBElemente = new ObservableCollection<GAEBElement>();
        /// <summary>
        /// Receives invalid repeat items found by CheckItems; at the end of CheckItems their
        /// PositionIDs are removed from GAEBElemente.
        /// </summary>
        private ObservableCollection<GAEBElementWithError> _NotImportedGAEBElemente = new ObservableCollection<GAEBElementWithError>();
        #endregion

        #region construction
        /// <summary>
        /// Default Constructor for GAEBModel
        /// </summary>
        public GAEBModel()
        {
        }
        #endregion

        #region properties
        /// <summary>
        /// The header information of the GAEB file
        /// </summary>
        public HeaderInfo HeaderInfo
        {
            get
            {
                return _HeaderInfo;
            }
            set
            {
                _HeaderInfo = value;
            }
        }

        /// <summary>
        /// The elements read from the GAEB file
        /// </summary>
        public ObservableCollection<GAEBElement> GAEBElemente
        {
            get
            {
                return _GAEBElemente;
            }
        }

        /// <summary>
        /// The elements which could not be imported
        /// </summary>
        public ObservableCollection<GAEBElementWithError> NotImportedGAEBElements
        {
            get
            {
                return _NotImportedGAEBElemente;
            }
        }

        /// <summary>
        /// The generated GAEB input string
        /// </summary>
        public string GAEBIn
        {
            get
            {
                return _GAEBIn;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Reads the given GAEB import file
        /// </summary>
        /// <param name="cancellationTokenSource">The cancellation token source to stop reading.</param>
        /// <param name="fileName">the filename which should be read</param>
        /// <returns></returns>
        public Boolean ReadFromGAEBFile(CancellationTokenSource cancellationTokenSource, String fileName)
        {
            // Null here means only that the XML could not be parsed; other load errors, such as a
            // missing file, propagate to the caller.
            XDocument gaebDoc = LoadXMLFile(fileName);
            if (gaebDoc == null)
            {
                return false;
            }

            // The previous result is cleared only after a successful load, so a file that fails to
            // parse leaves the old data in place.
            _GAEBElemente.Clear();
            _NotImportedGAEBElemente.Clear();
            _GAEBIn = string.Empty;
            // Must be set before the header and body are read, since every lookup below builds its
            // names from this namespace.
            _GAEBNS_FROM_Import = gaebDoc.Root.GetDefaultNamespace();

            _HeaderInfo.ReadFromGAEBFile(gaebDoc, _GAEBNS_FROM_Import);

            // Cancellation is checked only at this point; once past it the rest of the read runs
            // to the end.
            if (cancellationTokenSource.IsCancellationRequested == true)
            {
                return false;
            }

            GenerateGAEBInString(gaebDoc);
            // The flag must be set before ReadPositionen, because GetLangText checks it for every
            // element read there.
            _KurzTextLV = IsKurzTextLV(gaebDoc);

            ReadPositionen(gaebDoc);
            return true;
        }

        /// <summary>
        /// Returns GAEB output format 
        /// </summary>
        /// <returns></returns>
        public XDocument GetGAEBOut()
        {
            // GAEBIn is empty before any read and is reset at the start of each successful read.
            if (String.IsNullOrWhiteSpace(_GAEBIn))
            {
                throw new InvalidOperationException("GAEBIn");
            }
            // The input string is handed to STLBBauLogic first, then the output document is
            // requested from the same class.
            BELNORO.MasterData.Logic.STLBBauLogic.GAEBIn(_GAEBIn);
            return BELNORO.MasterData.Logic.STLBBauLogic.GAEBOut("3.1", false);
        }

        /// <summary>
        /// Checks the gaeb elements agains a gaeb out format.
        /// </summary>
        /// <param name="document">The document to compare eachtother</param>
        /// <returns></returns>
        public Boolean CheckItems(XDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            // Only elements flagged IstSTLB are checked; free texts, remarks without a catalog and
            // performance descriptions keep their flags as read.
            foreach (GAEBElement loGAEBElement in GAEBElemente)
            {
                if (loGAEBElement.IstSTLB == true)
                {
                    // A repeat item with a wrong group ID has been moved to the not-imported list
                    // and gets no further flags.
                    if (IsRepeatItemInvalid(loGAEBElement, document))
                    {
                        continue;
                    }

                    // When the element is valid, GAEBElementValid has already found its output
                    // item with an STLBBauExtension, so the lookup below is not null for the
                    // checks that follow.
                    loGAEBElement.IstNichtAktuell = !GAEBElementValid(loGAEBElement, document);

                    if (loGAEBElement.IstNichtAktuell == true)
                    {
                        continue;
                    }

                    XElement lStlbBauXElement = GetItemByID(loGAEBElement.PositionID, document);
                    loGAEBElement.IstUnvollstaendig = !GAEBElementVollstaendig(loGAEBElement, lStlbBauXElement);
                    loGAEBElement.HatTextergaenzungen = HasTextergaenzungen(loGAEBElement, lStlbBauXElement);

                    loGAEBElement.IstLangtextAenderung = GAEBElementLangtextAenderung(loGAEBElement, lStlbBauXElement);
                    loGAEBElement.IstKurztextAenderung = GAEBElementKurztextAenderung(loGAEBElement, lStlbBauXElement);
                    // Example: if the output marks ArtChrIdent 12 as decimal but the import
                    // recorded only 7 as numeric, this flag becomes true.
                    loGAEBElement.IstSTLBNumericUnComplete = !GAEBElementNumericSchemaComplete(loGAEBElement, lStlbBauXElement);
                    // Besides returning the flag, this call writes STLB strings into the element's
                    // TextComplementStrings and clears the GAEB strings that matched.
                    loGAEBElement.IstTextComplementUnComplete = GAEBElementCaptionAndTailAenderung(loGAEBElement, lStlbBauXElement);
                }
            }

            // Removal runs after the check loop because removing from GAEBElemente while it is
            // enumerated would break that loop; only the first element with each ID is removed,
            // and a missing one leaves the list unchanged.
            foreach (GAEBElementWithError lErrorElement in _NotImportedGAEBElemente)
            {
                _GAEBElemente.Remove(_GAEBElemente.FirstOrDefault(e => e.PositionID == lErrorElement.PositionID));
            }

            // Always true; any failure shows up as an exception instead.
            return true;
        }
        #endregion

        /// <summary>
        /// True only when the output item exists, its RefDescr is "Rep", and its STLBBauExtension
        /// holds an Error whose Type equals the integer value of WrongGroupID written as text. In
        /// that case a GAEBElementWithError copying OZ, short text, long text and the error message
        /// is added to the not-imported list.
        /// </summary>
        private bool IsRepeatItemInvalid(GAEBElement gaebElement, XDocument gaebOutDoc)
        {
            bool identifiedAsRepeatItemButNotValid = false;
            XElement xItem = GetItemByID(gaebElement.PositionID, gaebOutDoc);
            if (xItem != null)
            {
                // RefDescr is looked up in the item's own default namespace, while the extension
                // and error below use the fixed STLB namespace.
                XElement xRefDescr = xItem.Descendants(xItem.GetDefaultNamespace() + "RefDescr").FirstOrDefault();
                if (xRefDescr == null)
                {
                    return identifiedAsRepeatItemButNotValid;
                }

                if (xRefDescr.Value != "Rep")
                {
                    return identifiedAsRepeatItemButNotValid;
                }

                XElement xStlbBauExtension = xItem.Descendants(_STLBNS + "STLBBauExtension").FirstOrDefault();
                if (xStlbBauExtension == null)
                {
                    return identifiedAsRepeatItemButNotValid;
                }

                XElement xError = xStlbBauExtension.Descendants(_STLBNS + "Error").FirstOrDefault();
                if (xError == null)
                {
                    return identifiedAsRepeatItemButNotValid;
                }

                // The attribute is compared as a string against the enum's numeric value, so for
                // an enum value n it must read exactly n with no padding.
                if (xError.Attribute("Type").Value != ((int)BELNORO.MasterData.Logic.EStatusType.WrongGroupID).ToString())
                {
                    return identifiedAsRepeatItemButNotValid;
                }

                GAEBElementWithError loGaebElementWithError = new GAEBElementWithError(gaebElement.PositionID, gaebElement.Sortindex);
                loGaebElementWithError.OZ = gaebElement.OZ;
                loGaebElementWithError.Kurztext = gaebElement.Kurztext;
                loGaebElementWithError.Langtext = gaebElement.Langtext;
                loGaebElementWithError.ErrorMessage = xError.Attribute("Message").Value;

                this._NotImportedGAEBElemente.Add(loGaebElementWithError);
                identifiedAsRepeatItemButNotValid = true;
            }

            return identifiedAsRepeatItemButNotValid;
        }

        private void GenerateGAEBInString(XDocument gaebDoc)
        {
            // Only items and remarks that carry an STLBBauID go into this list, under an Itemlist
            // root in the fixed namespace.
            XDocument doc = new XDocument();
            doc.Add(new XElement(_GAEBNS_FROM_BELNORO + "Itemlist"));
            foreach (var position in gaebDoc.Descendants(_GAEBNS_FROM_Import + "Item"))
            {
                if (position.Descendants(_GAEBNS_FROM_Import + "STLBBauID").FirstOrDefault() != null)
                {
                    XElement lClonedItem = CloneElement(position, _GAEBNS_FROM_BELNORO);
                    doc.Root.Add(lClonedItem);
                    // An item with sub-descriptions is sent as the item itself with SumDescr set
                    // to "No" and no SubDescr children, followed by one separate Item per
                    // sub-description.
                    if (lClonedItem.Descendants(_GAEBNS_FROM_BELNORO + "SubDescr").FirstOrDefault() != null)
                    {
                        XElement lSumDescr = lClonedItem.Descendants(_GAEBNS_FROM_BELNORO + "SumDescr").FirstOrDefault();
                        if (lSumDescr != null) lSumDescr.Value = "No";
                        // Reverse buffers the matches first, so removing nodes does not disturb
                        // the lazy Descendants enumeration.
                        foreach (XElement sd in lClonedItem.Descendants(_GAEBNS_FROM_BELNORO + "SubDescr").Reverse())
                        {
                            sd.Remove();    // remove all GAEB SubDescr
                        }
                        // Reads from the original position, since the clone's SubDescr elements
                        // were just removed.
                        foreach (XElement sd in position.Descendants(_GAEBNS_FROM_Import + "SubDescr"))
                        {
                            XElement item = new XElement(_GAEBNS_FROM_BELNORO + "Item");
                            item.SetAttributeValue("RNoPart", "1");
                            // Uses the same ID formula as AddSubDescr, so CheckItems can find each
                            // sub-description's output item by its PositionID.
                            item.SetAttributeValue("ID", GetIDfromSubDNo(position.Attribute("ID").Value, sd));
                            item.Add(CloneElement(sd.Descendants(_GAEBNS_FROM_Import + "Description").FirstOrDefault(), _GAEBNS_FROM_BELNORO));
                            doc.Root.Add(item);
                        }
                    }
                }
            }
            // Remarks are appended after all items, so the list holds items (each followed by its
            // sub-items) first and remarks last.
            foreach (XElement remark in gaebDoc.Descendants(_GAEBNS_FROM_Import + "Remark"))
            {
                if (remark.Descendants(_GAEBNS_FROM_Import + "STLBBauID").FirstOrDefault() != null)
                {
                    doc.Root.Add(CloneElement(remark, _GAEBNS_FROM_BELNORO));
                }
            }
            _GAEBIn = doc.ToString();
            doc = null;
        }

        /// <summary>
        /// Rebuilds the element tree with every element renamed into newNamespace under the same
        /// local name. Namespace declaration attributes are dropped so the old xmlns cannot
        /// override the new names, comments are dropped (null content is ignored by the XElement
        /// constructor), and text and other nodes are carried over as they are.
        /// </summary>
        private XElement CloneElement(XElement element, XNamespace newNamespace)
        {
            return new XElement(
                newNamespace + element.Name.LocalName,
                element.Attributes().Where(a => a.IsNamespaceDeclaration == false),
                element.Nodes().Select(n =>
                {
                    if (n is XComment)
                    {
                        return null;
                    }
                    XElement e = n as XElement;
                    if (e != null)
                    {
                        return CloneElement(e, newNamespace);
                    }
                    return n;
                }));
        }

        private string GetIDfromSubDNo(string itemID, XElement subDescr)
        {
            // Example: item ID "A1" with SubDNo "2" gives "idFromSubDNo2FromItemA1";
            // GenerateGAEBInString and AddSubDescr both use this, so the two sides line up.
            return "idFromSubDNo" + subDescr.Element(subDescr.GetDefaultNamespace() + "SubDNo").Value + "FromItem" + itemID;
        }

        private XDocument LoadXMLFile(String fileName)
        {
            XDocument doc = new XDocument();
            try
            {
                // Only XmlException is caught; the empty document created above is replaced on
                // success and never returned otherwise.
                doc = XDocument.Load(fileName);
            }
            catch (XmlException)
            {
                return null;
            }
            return doc;
        }

        private bool IsKurzTextLV(XDocument gaebDoc)
        {
            // Looks only at the first BoQInfo that is a direct child of a BoQ under Award; without
            // one the file counts as a full-text list.
            XElement xBoqInfo = gaebDoc.Root.Descendants(_GAEBNS_FROM_Import + "Award").Descendants(_GAEBNS_FROM_Import + "BoQ").Elements(_GAEBNS_FROM_Import + "BoQInfo").FirstOrDefault();
            if (xBoqInfo != null)
            {
                XElement xOutlCompl = xBoqInfo.Descendants(_GAEBNS_FROM_Import + "OutlCompl").FirstOrDefault();
                if (xOutlCompl != null)
                {
                    return xOutlCompl.Value == "OutTxt";
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first element, where the id matches the item ID.
        /// <para>Enumerates the Document until found, recursivly </para>
        /// </summary>
        /// <param name="id">The item ID to look for</param>
        /// <param name="document">the document to search</param>
        /// <returns>the first element with the Attribute ID matching the item ID; otherwise null</returns>
        private XElement GetItemByID(String id, XDocument document)
        {
            // Scans every element of the document at any depth and matches any element type with
            // that ID, not only Item; CheckItems calls it several times per element.
            return document.Descendants().Where(xe => xe.Attribute("ID") != null && xe.Attribute("ID").Value == id).FirstOrDefault();
        }

        /// <summary>
        /// False when the item or its STLBBauExtension is missing; otherwise true unless IsValid
        /// reads exactly "No".
        /// </summary>
        private bool GAEBElementValid(GAEBElement gaebElement, XDocument document)
        {
            bool valid = false;
            XElement item = GetItemByID(gaebElement.PositionID, document);
            if (item != null)
            {
                XElement stlbBauExtension = item.Descendants(_STLBNS + "STLBBauExtension").FirstOrDefault();
                if (stlbBauExtension != null)
                {
                    valid = stlbBauExtension.Attribute("IsValid").Value != "No";
                }
            }
            return valid;
        }

        /// <summary>
        /// Same pattern as GAEBElementValid but reads IsComplete; a null output element counts as
        /// incomplete.
        /// </summary>
        private bool GAEBElementVollstaendig(GAEBElement gaebElement, XElement stlbBauXElement)
        {
            bool tmpRetVal = false;
            if (stlbBauXElement != null)
            {
                XElement stlbBauExtension = stlbBauXElement.Descendants(_STLBNS + "STLBBauExtension").FirstOrDefault();
                if (stlbBauExtension != null)
                {
                    tmpRetVal = stlbBauExtension.Attribute("IsComplete").Value != "No";
                }
            }
            return tmpRetVal;
        }

        /// <summary>
        /// Stores the output's short text on the element and reports a change when the two texts
        /// differ after removing all spaces, so "a b" and "ab" count as equal.
        /// GetKurztextVonDescription returns an empty string rather than null, so the Replace on
        /// the output side always has a value.
        /// </summary>
        private bool GAEBElementKurztextAenderung(GAEBElement gaebElement, XElement stlbBauXElement)
        {
            bool tmpRetVal = false;
            string tmpGAEBKurztext = gaebElement.Kurztext;
            String stlbKurztext = null;
            if (stlbBauXElement != null)
            {
                stlbKurztext = GetKurztextVonDescription(stlbBauXElement.Elements(stlbBauXElement.GetDefaultNamespace() + "Description").FirstOrDefault());
                gaebElement.STLBKurztext = stlbKurztext;
                tmpRetVal = tmpGAEBKurztext.Replace(" ", "") != stlbKurztext.Replace(" ", "");
            }
            return tmpRetVal;
        }

        /// <summary>
        /// Compares only when the list is not short-text only, the output item has a DetailTxt and
        /// the imported long text is not null. Both sides come from GetLangText and are already
        /// free of spaces, so plain equality is used; when the output's GetLangText returns null
        /// the texts count as different.
        /// </summary>
        private bool GAEBElementLangtextAenderung(GAEBElement gaebElement, XElement stlbBauXElement)
        {
            bool tmpRetVal = false;
            if (_KurzTextLV == false)
            {
                String tmpGAEBLangtext = gaebElement.Langtext;
                String stlbLangtext = null;
                if (stlbBauXElement != null)
                {
                    if (stlbBauXElement.Descendants(stlbBauXElement.GetDefaultNamespace() + "DetailTxt").FirstOrDefault() != null)
                    {
                        if (tmpGAEBLangtext != null)
                        {
                            stlbLangtext = GetLangText(stlbBauXElement);
                            gaebElement.STLBLangtext = stlbLangtext;
                            tmpRetVal = tmpGAEBLangtext != stlbLangtext;
                        }
                    }
                }
            }
            return tmpRetVal;
        }

        private bool GAEBElementNumericSchemaComplete(GAEBElement gaebElement, XElement stlbBauXElement)
        {
            bool retVal = true;

            // Elements never returns null, so the null test never fires; an output item without
            // text complements counts as complete.
            IEnumerable<XElement> lTextComplements = stlbBauXElement.Elements(stlbBauXElement.GetDefaultNamespace() + "Description").Descendants(stlbBauXElement.GetDefaultNamespace() + "TextComplement");
            if ((lTextComplements == null) || (lTextComplements.Count() == 0))
            {
                return retVal;
            }

            foreach (XElement textComplementElement in lTextComplements)
            {
                // Only complements the output marks with ComplBodyDec are checked, and their
                // ArtChrIdent must be among the numeric ones recorded at import; the first one
                // missing ends the check with false.
                if (textComplementElement.Elements(stlbBauXElement.GetDefaultNamespace() + "ComplBodyDec").Count() != 0)
                {
                    int lArtChrIdent = Convert.ToInt32(textComplementElement.Attribute("ArtChrIdent").Value);
                    if (gaebElement.NumericTextComplementArtChrIdents.Contains(lArtChrIdent) == false)
                    {
                        return false;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Pairs each output text complement with the imported one of the same ArtChrIdent and
        /// compares Kind exactly, then ComplCaption and ComplTail after trimming. A comparison only
        /// runs when the imported value is not blank. At the first difference the STLB value is
        /// stored, IsAllIdentic is cleared and the next complement is checked. Each field that
        /// passes has its GAEB string set to empty, so a later call treats it as blank.
        /// </summary>
        private bool GAEBElementCaptionAndTailAenderung(GAEBElement gaebElement, XElement stlbBauXElement)
        {
            bool retVal = false;
            IEnumerable<XElement> lTextComplements = stlbBauXElement.Elements(stlbBauXElement.GetDefaultNamespace() + "Description").Descendants(stlbBauXElement.GetDefaultNamespace() + "TextComplement");
            if ((lTextComplements == null) || (lTextComplements.Count() == 0))
            {
                return retVal;
            }
            foreach (XElement textComplementElement in lTextComplements)
            {
                XAttribute artChrIdentAttribute = textComplementElement.Attribute("ArtChrIdent");
                if (artChrIdentAttribute == null)
                {
                    continue;
                }
                int lBSMId = Convert.ToInt32(artChrIdentAttribute.Value);

                // Complements without an ArtChrIdent, or with one that has no imported
                // counterpart, are skipped and leave the result unchanged.
                Position_TextComplementStrings lPosition_TextComplementStrings = gaebElement.TextComplementStrings.FirstOrDefault(t => t.ArtChrIdent == lBSMId);
                if (lPosition_TextComplementStrings == null)
                {
                    continue;
                }

                XAttribute lKindAttribute = textComplementElement.Attribute("Kind");
                if (lKindAttribute != null && !String.IsNullOrWhiteSpace(lPosition_TextComplementStrings.GAEBKindString) && (lPosition_TextComplementStrings.GAEBKindString != lKindAttribute.Value))
                {
                    lPosition_TextComplementStrings.STLBKindString = lKindAttribute.Value;
                    lPosition_TextComplementStrings.IsAllIdentic = false;
                    retVal = true;
                    continue;
                }
                else
                {
                    // Also reached when the output has no Kind or the imported value is blank; the
                    // GAEB string is cleared in each of these cases.
                    lPosition_TextComplementStrings.GAEBKindString = String.Empty;
                }

                XElement lComplCaptionElement = textComplementElement.Elements(textComplementElement.GetDefaultNamespace() + "ComplCaption").FirstOrDefault();
                if (lComplCaptionElement != null && !String.IsNullOrWhiteSpace(lPosition_TextComplementStrings.GAEBComplCaptionString) && (lPosition_TextComplementStrings.GAEBComplCaptionString.Trim() != lComplCaptionElement.Value.Trim()))
                {
                    lPosition_TextComplementStrings.STLBComplCaptionString = lComplCaptionElement.Value;
                    lPosition_TextComplementStrings.IsAllIdentic = false;
                    retVal = true;
                    continue;
                }
                else
                {
                    lPosition_TextComplementStrings.GAEBComplCaptionString = String.Empty;
                }

                XElement lComplTailElement = textComplementElement.Elements(textComplementElement.GetDefaultNamespace() + "ComplTail").FirstOrDefault();
                if (lComplTailElement != null && !String.IsNullOrWhiteSpace(lPosition_TextComplementStrings.GAEBComplTailString) && (lPosition_TextComplementStrings.GAEBComplTailString.Trim() != lComplTailElement.Value.Trim()))
                {
                    lPosition_TextComplementStrings.STLBComplTailString = lComplTailElement.Value;
                    lPosition_TextComplementStrings.IsAllIdentic = false;
                    retVal = true;
                    continue;
                }
                else
                {
                    lPosition_TextComplementStrings.GAEBComplTailString = String.Empty;
                }
            }

            return retVal;
        }




        private void ReadPositionen(XDocument gaebDoc)
        {
            // Reads only the first BoQBody that is a direct child of a BoQ under Award; with none,
            // no elements are added.
            ReadBoQBody(gaebDoc.Root.Descendants(_GAEBNS_FROM_Import + "Award").Descendants(_GAEBNS_FROM_Import + "BoQ").Elements(_GAEBNS_FROM_Import + "BoQBody").FirstOrDefault());
        }

        private void ReadBoQBody(XElement bodyElement)
        {
            if (bodyElement == null)
            {
                return;
            }

            // Descendants yields all depths in document order, so items nested in categories are
            // found; SubDescr elements are handled inside AddNewItem instead.
            foreach (XElement posElement in bodyElement.Descendants())
            {
                if (posElement.Name == (_GAEBNS_FROM_Import + "Item"))
                {
                    AddNewItem(posElement);
                }
                else if (posElement.Name == (_GAEBNS_FROM_Import + "Remark"))
                {
                    AddNewRemark(posElement);
                }
                else if (posElement.Name == (_GAEBNS_FROM_Import + "PerfDescr"))
                {
                    AddNewPerfDescr(posElement);
                }
                else if (posElement.Name == (_GAEBNS_FROM_Import + "MarkupItem"))
                {
                    AddNewMarkupItem(posElement);
                }
            }
        }

        private int GetNewSortIndex()
        {
            // Post-increment: the first element gets 0, the next 1, and so on.
            return _AddNewCounter++;
        }

        /// <summary>
        /// Builds a comparison form of the long text from the first DetailTxt. Text values and the
        /// captions and tails of text complements are joined in order, complement body values are
        /// left out, and all spaces are removed. Example: Text "Wall ", caption "thickness ", tail
        /// " cm" gives "Wallthicknesscm". It returns null for short-text lists, when there is no
        /// DetailTxt, or when there is no Text child and every complement has ComplBodyDec.
        /// </summary>
        private string GetLangText(XElement posElement)
        {
            string tmpLongText = string.Empty;
            bool alwaysComplete = true;

            if (_KurzTextLV == true)
            {
                return null;
            }

            // Uses the element's own default namespace, so the same method works on imported
            // elements and on output document elements.
            var ns = posElement.GetDefaultNamespace();

            XElement detailTxt = posElement.Descendants(ns + "DetailTxt").FirstOrDefault();
            if (detailTxt == null)
            {
                return null;
            }

            foreach (XElement textElement in detailTxt.Elements())
            {
                if (textElement.Name == (ns + "Text"))
                {
                    tmpLongText += textElement.Value;
                    alwaysComplete = false;
                }
                else if (textElement.Name == (ns + "TextComplement"))
                {
                    if (textElement.Elements(ns + "ComplBodyDec").FirstOrDefault() == null)
                    {
                        alwaysComplete = false;
                    }

                    XElement complCaption = textElement.Elements(ns + "ComplCaption").FirstOrDefault();
                    if (complCaption != null)
                    {
                        tmpLongText += complCaption.Value;
                    }

                    XElement complTail = textElement.Elements(ns + "ComplTail").FirstOrDefault();
                    if (complTail != null)
                    {
                        tmpLongText += complTail.Value;
                    }
                }

            }

            if (alwaysComplete)
            {
                return null;
            }

            return tmpLongText.Replace(" ", "");
        }

        /// <summary>
        /// Builds an item with its long text, OZ and text complement data, then adds it to the list
        /// before its sub-descriptions so they follow it.
        /// </summary>
        private void AddNewItem(XElement posElement)
        {
            GAEBElement gaebElement = GenerateItemOrRemark(posElement, null);
            gaebElement.Langtext = GetLangText(posElement);
            gaebElement.IstPosition = true;

            gaebElement.OZ = ReverseGenerateOZ(posElement);

            var ns = posElement.GetDefaultNamespace();
            // Descendants never returns null, so the null test never fires; it also reaches
            // DetailTxt elements inside the item's SubDescr children.
            IEnumerable<XElement> textComplements = posElement.Descendants(ns + "DetailTxt")?.Elements(ns + "TextComplement");
            if (textComplements != null)
            {
                foreach (XElement textComplement in textComplements)
                {
                    AddNewGAEBTextComplementString(gaebElement, textComplement);
                    XAttribute artChrIdentAttribute = textComplement.Attribute("ArtChrIdent");
                    if (artChrIdentAttribute != null)
                    {
                        // An ArtChrIdent counts as numeric when the complement holds a decimal or
                        // integer body; GAEBElementNumericSchemaComplete later checks output
                        // complements against these values.
                        if (textComplement.Elements(ns + "ComplBodyDec").Count() != 0 || textComplement.Elements(ns + "ComplBodyInt").Count() != 0)
                        {
                            gaebElement.NumericTextComplementArtChrIdents.Add(Convert.ToInt32(artChrIdentAttribute.Value));
                        }
                    }
                }
            }

            _GAEBElemente.Add(gaebElement);

            foreach (XElement subDescr in posElement.Descendants(_GAEBNS_FROM_Import + "SubDescr"))
            {
                AddSubDescr(posElement, subDescr);
            }

        }

        /// <summary>
        /// Adds a complement record only when it has both ArtChrIdent and MarkLbl; Kind, caption
        /// and tail are optional and stay unset when absent.
        /// </summary>
        private void AddNewGAEBTextComplementString(GAEBElement newGAEBElement, XElement textComplementElement)
        {
            Position_TextComplementStrings liNewPosition_TextComplementStrings = new Position_TextComplementStrings();

            XAttribute tmpAttribute = textComplementElement.Attribute("ArtChrIdent");
            if (tmpAttribute == null)
            {
                return;
            }
            liNewPosition_TextComplementStrings.ArtChrIdent = Convert.ToInt32(tmpAttribute.Value);

            tmpAttribute = textComplementElement.Attribute("MarkLbl");
            if (tmpAttribute == null)
            {
                return;
            }
            liNewPosition_TextComplementStrings.MarkLblString = tmpAttribute.Value;

            tmpAttribute = textComplementElement.Attribute("Kind");
            if (tmpAttribute != null)
            {
                liNewPosition_TextComplementStrings.GAEBKindString = tmpAttribute.Value;
            }

            XElement tmpElement = textComplementElement.Elements(textComplementElement.GetDefaultNamespace() + "ComplCaption").FirstOrDefault();
            if (tmpElement != null)
            {
                liNewPosition_TextComplementStrings.GAEBComplCaptionString = tmpElement.Value;
            }

            tmpElement = textComplementElement.Elements(textComplementElement.GetDefaultNamespace() + "ComplTail").FirstOrDefault();
            if (tmpElement != null)
            {
                liNewPosition_TextComplementStrings.GAEBComplTailString = tmpElement.Value;
            }

            newGAEBElement.TextComplementStrings.Add(liNewPosition_TextComplementStrings);
        }

        private void AddSubDescr(XElement posElement, XElement subDescrElement)
        {
            // Sub-descriptions have no ID of their own, so one is derived from the parent item's
            // ID and the SubDNo.
            GAEBElement gaebElement = GenerateItemOrRemark(subDescrElement, GetIDfromSubDNo(posElement.Attribute("ID").Value, subDescrElement));

            gaebElement.Langtext = GetLangText(subDescrElement);
            gaebElement.IstPosition = true;
            // Example: SubDNo "3" gives OZ "UB 3"; the SubDNo is read in the import namespace here
            // but in the element's default namespace when the ID is built.
            gaebElement.OZ = "UB " + subDescrElement.Element(_GAEBNS_FROM_Import + "SubDNo").Value;
            var ns = subDescrElement.GetDefaultNamespace();
            IEnumerable<XElement> textComplements = subDescrElement.Descendants(ns + "DetailTxt")?.Elements(ns + "TextComplement");
            if (textComplements != null)
            {
                foreach (XElement textComplement in textComplements)
                {
                    AddNewGAEBTextComplementString(gaebElement, textComplement);
                    XAttribute artChrIdentAttribute = textComplement.Attribute("ArtChrIdent");
                    if (artChrIdentAttribute != null)
                    {
                        if (textComplement.Elements(ns + "ComplBodyDec").Count() != 0 || textComplement.Elements(ns + "ComplBodyInt").Count() != 0)
                        {
                            gaebElement.NumericTextComplementArtChrIdents.Add(Convert.ToInt32(artChrIdentAttribute.Value));
                        }
                    }
                }
            }

            _GAEBElemente.Add(gaebElement);
        }

        /// <summary>
        /// Remarks get short and long text and the remark flag, but no OZ and no text complement
        /// data.
        /// </summary>
        private void AddNewRemark(XElement posElement)
        {
            GAEBElement gaebElement = GenerateItemOrRemark(posElement, null);
            gaebElement.Langtext = GetLangText(posElement);
            gaebElement.IstHinweis = true;
            _GAEBElemente.Add(gaebElement);
        }

        /// <summary>
        /// Uses the given id when it is not blank and otherwise the element's ID attribute. The
        /// element is marked IstSTLB only when a Description has a direct STLBBau child with an
        /// STLBBauCtlg whose trimmed CtlgName is "STLB-Bau". It is marked IstFrei when no such
        /// STLBBau exists, so an STLBBau without a catalog gets neither flag.
        /// </summary>
        private GAEBElement GenerateItemOrRemark(XElement posElement, String id)
        {
            string tmpID = id;
            if (String.IsNullOrWhiteSpace(tmpID))
            {
                tmpID = posElement.Attribute("ID").Value;
            }

            GAEBElement gaebElement = new GAEBElement(tmpID,GetNewSortIndex());

            if (posElement.Descendants(_GAEBNS_FROM_Import + "Description").Elements(_GAEBNS_FROM_Import + "STLBBau").FirstOrDefault() != null)
            {
                XElement catalog = posElement.Descendants(_GAEBNS_FROM_Import + "STLBBau").Elements(_GAEBNS_FROM_Import + "STLBBauCtlg").FirstOrDefault();
                if (catalog != null)
                {
                    gaebElement.Katalogname = catalog.Element(_GAEBNS_FROM_Import + "CtlgName") == null ? String.Empty : catalog.Element(_GAEBNS_FROM_Import + "CtlgName").Value;
                    gaebElement.Katalogversion = catalog.Element(_GAEBNS_FROM_Import + "VersDate") == null ? String.Empty : catalog.Element(_GAEBNS_FROM_Import + "VersDate").Value;
                    gaebElement.Katalogname = gaebElement.Katalogname.Trim();
                    gaebElement.IstSTLB = gaebElement.Katalogname == "STLB-Bau";
                }
            }
            else
            {
                gaebElement.IstFrei = true;
            }

            // STLB elements get their text extension flag later from the output document in
            // CheckItems; all others take it from the imported Description here.
            if (!gaebElement.IstSTLB)
            {
                gaebElement.HatTextergaenzungen = HasTextergaenzungen(posElement.Elements(_GAEBNS_FROM_Import + "Description").FirstOrDefault());
            }

            gaebElement.Kurztext = GetKurztextVonDescription(posElement.Elements(_GAEBNS_FROM_Import + "Description").FirstOrDefault());

            return gaebElement;
        }

        private bool HasTextergaenzungen(XElement description)
        {
            if (description == null)
            {
                return false;
            }

            var ns = description.GetDefaultNamespace();
            // True when any CompleteText below the Description has a direct ComplTSA or ComplTSB
            // child.
            var complTSA = description.Descendants(ns + "CompleteText").Elements(ns + "ComplTSA").FirstOrDefault();
            var complTSB = description.Descendants(ns + "CompleteText").Elements(ns + "ComplTSB").FirstOrDefault();
            if (complTSA != null || complTSB != null)
            {
                return true;
            }
            return false;
        }

        private bool HasTextergaenzungen(GAEBElement gaebElement, XElement stlbBauXElement)
        {
            if (stlbBauXElement != null)
            {
                return HasTextergaenzungen(stlbBauXElement.Elements(stlbBauXElement.GetDefaultNamespace() + "Description").FirstOrDefault());
            }
            return false;
        }

        private void AddNewPerfDescr(XElement posElement)
        {
            // First throws when the PerfDescr has no PerfNo; every Description of this block
            // shares that number.
            String perfNoValue = posElement.Descendants(_GAEBNS_FROM_Import + "PerfNo").First().Value;
            foreach (XElement description in posElement.Elements(_GAEBNS_FROM_Import + "Description"))
            {
                // A performance description has no ID, so each Description gets a new GUID; no
                // IstSTLB flag is set, so CheckItems never checks these.
                GAEBElement gaebElement = new GAEBElement(Guid.NewGuid().ToString(),GetNewSortIndex());
                gaebElement.Langtext = GetLangText(description);
                gaebElement.OZ = "AB " + perfNoValue;
                gaebElement.Kurztext = GetKurztextVonDescription(description);
                _GAEBElemente.Add(gaebElement);
            }
        }

        private void AddNewMarkupItem(XElement posElement)
        {
            GAEBElement gaebElement = new GAEBElement(posElement.Attribute("ID").Value, GetNewSortIndex());
            gaebElement.Langtext = GetLangText(posElement);
            gaebElement.OZ = ReverseGenerateOZ(posElement);
            gaebElement.Kurztext = GetKurztextVonDescription(posElement.Elements(_GAEBNS_FROM_Import + "Description").FirstOrDefault());
            _GAEBElemente.Add(gaebElement);
        }

        /// <summary>
        /// Builds the ordinal number from the enclosing categories. The count of Lot and BoQLevel
        /// entries in BoQBkdn gives the number of category levels. Ancestors yields the nearest
        /// category first, so prepending puts the outermost part first, and a missing level is
        /// padded with an empty part. Example with separator S, two levels and one category "01":
        /// "01" plus one padding S, then S and "0010" gives "01SS0010"; an RNoIndex "A" adds "SA".
        /// </summary>
        private string ReverseGenerateOZ(XElement currentPosition)
        {
            string tmpOZ = string.Empty;
            int startLevelCount = 0;

            foreach (XElement bkdnElementReverse in currentPosition.Ancestors(_GAEBNS_FROM_Import + "BoQ").FirstOrDefault().Descendants(_GAEBNS_FROM_Import + "BoQInfo").Descendants(_GAEBNS_FROM_Import + "BoQBkdn"))
            {
                if ((bkdnElementReverse.Element(_GAEBNS_FROM_Import + "Type").Value == "Lot") || (bkdnElementReverse.Element(_GAEBNS_FROM_Import + "Type").Value == "BoQLevel"))
                {
                    startLevelCount++;
                }
            }

            foreach (XElement cg in currentPosition.Ancestors(_GAEBNS_FROM_Import + "BoQCtgy"))
            {
                if (tmpOZ != string.Empty)
                {
                    tmpOZ = GAEBModelRES.OZ_Trennzeichen + tmpOZ;
                }
                tmpOZ = cg.Attribute("RNoPart").Value + tmpOZ;
            }

            // Appends one separator for each level deeper than the element's actual category
            // nesting.
            for (int i = currentPosition.Ancestors(_GAEBNS_FROM_Import + "BoQCtgy").Count(); i < startLevelCount; i++)
            {
                tmpOZ += GAEBModelRES.OZ_Trennzeichen;
            }

            XAttribute rNoPart = currentPosition.Attribute("RNoPart");
            if (rNoPart == null)
            {
                // Without RNoPart only the category part is returned, ending in any padding
                // separators.
                return tmpOZ;
            }
            if (tmpOZ != string.Empty)
            {
                tmpOZ += GAEBModelRES.OZ_Trennzeichen;
            }
            tmpOZ += rNoPart.Value;

            XAttribute rNoIndex = currentPosition.Attribute("RNoIndex");
            if (rNoIndex == null)
            {
                return tmpOZ;
            }
            if (tmpOZ != string.Empty)
            {
                tmpOZ += GAEBModelRES.OZ_Trennzeichen;
            }
            tmpOZ += rNoIndex.Value;

            return tmpOZ;
        }

        /// <summary>
        /// Returns an empty string, not null, when the Description or its OutlTxt is missing;
        /// otherwise it joins all TextOutlTxt parts through the tgML reader and keeps the first
        /// line.
        /// </summary>
        private string GetKurztextVonDescription(XElement descriptionElement)
        {
            string tmpKurztext = string.Empty;

            if (descriptionElement == null)
            {
                return tmpKurztext;
            }

            if (descriptionElement.Descendants(descriptionElement.GetDefaultNamespace() + "OutlTxt").FirstOrDefault() == null)
            {
                return tmpKurztext;
            }

            foreach (XElement tmpElement in descriptionElement.Descendants(descriptionElement.GetDefaultNamespace() + "OutlTxt").Elements(descriptionElement.GetDefaultNamespace() + "TextOutlTxt"))
            {
                tmpKurztext += ReadtgMLTextElement(tmpElement);
            }

            tmpKurztext = GetFirstLineOfText(tmpKurztext);

            return tmpKurztext;
        }

        private string ReadFirstLineFromtgMLText(XElement tgMLTextElement)
        {
            // Returns null for a null element; otherwise the first line of the element's rendered
            // tgML text.
            string tmpText = null;

            if (tgMLTextElement == null)
            {
                return tmpText;
            }

            tmpText = ReadtgMLTextElement(tgMLTextElement);
            tmpText = GetFirstLineOfText(tmpText);

            return tmpText;
        }

        private string GetFirstLineOfText(string text)
        {
            if (text == null)
            {
                return text;
            }
            // The test is > 0, so text that starts with a line break is returned whole; "A" +
            // NewLine + "B" gives "A".
            if (text.IndexOf(Environment.NewLine) > 0)
            {
                return text.Substring(0, text.IndexOf(Environment.NewLine));
            }

            return text;

        }

        /// <summary>
        /// Renders tgML text recursively over direct children only. A p gets a blank line before it
        /// when text already exists and one after it, a div gets a line break before it when text
        /// exists, a span adds its value and a br adds a line break; other children and loose text
        /// nodes are skipped. Example: two paragraphs "A" and "B" give "A", four line breaks, "B",
        /// two line breaks. Returns null only for a null element.
        /// </summary>
        private string ReadtgMLTextElement(XElement tgMLTextElement)
        {
            string tmpText = String.Empty;

            if (tgMLTextElement == null)
            {
                return null;
            }

            foreach (XElement tmpElement in tgMLTextElement.Elements())
            {
                if (tmpElement.Name == (tgMLTextElement.GetDefaultNamespace() + "p"))
                {
                    if (!String.IsNullOrEmpty(tmpText))
                    {
                        tmpText += Environment.NewLine + Environment.NewLine;
                    }
                    tmpText += ReadtgMLTextElement(tmpElement);
                    tmpText += Environment.NewLine + Environment.NewLine;
                }
                else if (tmpElement.Name == tgMLTextElement.GetDefaultNamespace() + "div")
                {
                    if (!String.IsNullOrEmpty(tmpText))
                    {
                        tmpText += Environment.NewLine;
                    }
                    tmpText += ReadtgMLTextElement(tmpElement);
                }
                else if (tmpElement.Name == (tgMLTextElement.GetDefaultNamespace() + "span"))
                {
                    tmpText += tmpElement.Value;
                }
                else if (tmpElement.Name == (tgMLTextElement.GetDefaultNamespace() + "br"))
                {
                    tmpText += Environment.NewLine;
                }
            }

            return tmpText;
        }

    }
}
