/*
 * Writes a user's list of item templates as a GAEB DA XML 3.1 document into a caller-supplied
 * XmlTextWriter. The constructor flattens the template groups into a single list. Export then
 * starts a chain of private writers, each opening an element, calling the writers for its children
 * and closing it again: GAEB, GAEBInfo, Award, BoQ, BoQBody, Itemlist, then one Item per template
 * with its STLB-Bau data and its text. The writer and two counters live in fields shared by every
 * step, so the methods only work while Export runs and must be called in this nesting order.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace BELNORO.MasterData.Logic
{
    /// <summary>
    /// Diese Klasse setzt die Liste wird die ein Anwender zum Erstellen seiner Favoriten nutzt, in ein 
    /// GAEB-XML zu exportieren.
    /// </summary>
    public class TItemTemplateListSave
    {
        /// <summary>
        /// Flat list of all templates, filled once in the constructor; it drives both the Item loop
        /// and the product name in GAEBInfo.
        /// </summary>
        private List<TItemTemplate> _TemplateList;
        /// <summary>
        /// Set at the start of Export and cleared after a successful run, so the private writers
        /// only work inside Export.
        /// </summary>
        private XmlTextWriter _XmlTextWriter;
        private TBaupreiseinstellungen _PriceSettings;

        /// <summary>
        /// Source for the "idN" values of the ID attributes; it starts at 1 and is never reset, so
        /// a second Export on the same instance keeps counting.
        /// </summary>
        private int _GAEBIDCounter = 1;
        /// <summary>
        /// Running item number written as RNoPart; it is pre-incremented, so the first item gets
        /// "1", and it is also not reset between Export calls.
        /// </summary>
        private int _ItemCounter = 0;

        /// <summary>
        /// Die Liste der exportierenden Positionen wird im Konstruktor der Klasse gesetzt.
        /// </summary>
        /// <param name="aItemTemplateList">Positionsliste.</param>
        public TItemTemplateListSave(TItemTemplateList aItemTemplateList, TBaupreiseinstellungen aPriceSettings)
        {
            // Groups from the template list's Values are copied one after another in the order
            // that collection enumerates them, and that order becomes the item order in the XML.
            this._TemplateList = new List<TItemTemplate>();
            foreach(List<TItemTemplate> lList in aItemTemplateList.ItemTemplates.Values) {
                foreach (TItemTemplate lTemplate in lList)
                    this._TemplateList.Add(lTemplate);
            }
            this._PriceSettings = aPriceSettings;
        }

        /// <summary>
        /// Hier erfolgt der Export in das vorgegebene Writer-Objekt.
        /// </summary>
        /// <param name="aXmlTextWriter">XML-Writer in den Exportiert wird.</param>
        public bool Export(XmlTextWriter aXmlTextWriter)
        {
            // Any exception while writing turns into a false return, and whatever already reached
            // the writer stays there.
            try {
                this._XmlTextWriter = aXmlTextWriter;
                this._XmlTextWriter.WriteStartDocument();

                this.ExportGAEB();

                this._XmlTextWriter.WriteEndDocument();
                this._XmlTextWriter.Flush();
                this._XmlTextWriter = null;

                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        private void ExportGAEB()
        {
            // Every GAEB element is written with the GAEB DA XML 2004-07 namespace. Only the
            // STLBBauExtension and Descriptor elements use a separate STLB-Bau namespace.
            this._XmlTextWriter.WriteStartElement("GAEB", "http://www.gaeb.de/GAEB_DA_XML/200407");

            this.ExportGAEBInfo();
            this.ExportAward();

            this._XmlTextWriter.WriteEndElement();
        }

        private void ExportGAEBInfo() {
            this._XmlTextWriter.WriteStartElement("GAEBInfo", "http://www.gaeb.de/GAEB_DA_XML/200407");

            this._XmlTextWriter.WriteElementString("Version", "http://www.gaeb.de/GAEB_DA_XML/200407", "3.1");
            this._XmlTextWriter.WriteElementString("VersDate", "http://www.gaeb.de/GAEB_DA_XML/200407", "2004-07");
            this._XmlTextWriter.WriteElementString("Date", "http://www.gaeb.de/GAEB_DA_XML/200407", DateTime.Now.ToString("yyyy-MM-dd"));
            // The product label takes the version of the first template only. For example, month 4
            // and year 2020 give "Produkt 4 2020", and an empty list gives just "Produkt".
            string lProduct = this._TemplateList.Count == 0 ? "Produkt" : "Produkt " + this._TemplateList[0].VersionMonth + " " + this._TemplateList[0].VersionYear;
            this._XmlTextWriter.WriteElementString("ProgSystem", "http://www.gaeb.de/GAEB_DA_XML/200407", lProduct);
            this._XmlTextWriter.WriteElementString("ProgName", "http://www.gaeb.de/GAEB_DA_XML/200407", lProduct);

            this._XmlTextWriter.WriteEndElement();
        }

        private void ExportAward() {
            this._XmlTextWriter.WriteStartElement("Award", "http://www.gaeb.de/GAEB_DA_XML/200407");

            this._XmlTextWriter.WriteElementString("DP", "http://www.gaeb.de/GAEB_DA_XML/200407", "83");
            
            this.ExportBoQ();

            this._XmlTextWriter.WriteEndElement();
        }

        private void ExportBoQ()
        {
            this._XmlTextWriter.WriteStartElement("BoQ", "http://www.gaeb.de/GAEB_DA_XML/200407");
            // The BoQ takes the first ID from the counter ("id1" on a fresh instance), so items
            // start at "id2".
            this._XmlTextWriter.WriteAttributeString("ID", this.GetNewGAEBID());

            this.ExportBoQInfo();
            this.ExportBoQBody();

            this._XmlTextWriter.WriteEndElement();
        }

        private void ExportBoQInfo() {
            this._XmlTextWriter.WriteStartElement("BoQInfo", "http://www.gaeb.de/GAEB_DA_XML/200407");

            this._XmlTextWriter.WriteElementString("Name", "http://www.gaeb.de/GAEB_DA_XML/200407", "Favoritenliste");
            this._XmlTextWriter.WriteElementString("LblBoQ", "http://www.gaeb.de/GAEB_DA_XML/200407", "Favoritenliste");
            this._XmlTextWriter.WriteElementString("OutlCompl", "http://www.gaeb.de/GAEB_DA_XML/200407", "AllTxt");
            this.ExportBoQBkdn();

            this._XmlTextWriter.WriteEndElement();
        }

        private void ExportBoQBkdn() {
            this._XmlTextWriter.WriteStartElement("BoQBkdn", "http://www.gaeb.de/GAEB_DA_XML/200407");

            this._XmlTextWriter.WriteElementString("Type", "http://www.gaeb.de/GAEB_DA_XML/200407", "Item");
            this._XmlTextWriter.WriteElementString("Length", "http://www.gaeb.de/GAEB_DA_XML/200407", "3");
            this._XmlTextWriter.WriteElementString("Num", "http://www.gaeb.de/GAEB_DA_XML/200407", "Yes");
            
            this._XmlTextWriter.WriteEndElement();
        }

        private void ExportBoQBody() {
            this._XmlTextWriter.WriteStartElement("BoQBody", "http://www.gaeb.de/GAEB_DA_XML/200407");

            this.ExportItemlist();

            this._XmlTextWriter.WriteEndElement();
        }

        private void ExportItemlist() {
            this._XmlTextWriter.WriteStartElement("Itemlist", "http://www.gaeb.de/GAEB_DA_XML/200407");

            // One Item per template, in list order; an empty list still yields an empty Itemlist
            // element.
            foreach (TItemTemplate lTemplate in this._TemplateList) {
                this.ExportItem(lTemplate);
            }

            this._XmlTextWriter.WriteEndElement();
        }

        private void ExportItem(TItemTemplate aItemTemplate) {
            this._XmlTextWriter.WriteStartElement("Item", "http://www.gaeb.de/GAEB_DA_XML/200407");
            this._XmlTextWriter.WriteAttributeString("ID", this.GetNewGAEBID());
            // Each item receives two numbers: ID comes from the shared ID counter and RNoPart from
            // the item counter. So the first item gets ID "id2" and RNoPart "1".
            this._XmlTextWriter.WriteAttributeString("RNoPart", (++this._ItemCounter).ToString());

            this.ExportDescription(aItemTemplate);

            this._XmlTextWriter.WriteEndElement();
        }

        private void ExportDescription(TItemTemplate aItemTemplate) {
            this._XmlTextWriter.WriteStartElement("Description", "http://www.gaeb.de/GAEB_DA_XML/200407");

            this.ExportSTLBBau(aItemTemplate);
            this.ExportCompleteText(aItemTemplate);

            this._XmlTextWriter.WriteEndElement();
        }

        private void ExportSTLBBau(TItemTemplate aItemTemplate) {
            _XmlTextWriter.WriteStartElement("STLBBau", "http://www.gaeb.de/GAEB_DA_XML/200407");

            /* Der Export der Id's zu den Merkmalswertkombinationen beschließt auch den 
             * Merkmalskatalog. So ist dann auch der Export noch vollständig möglich, wenn die
             * Merkmalsexportart auf Merkmalskatalog geändert wird. Der entsprechende ReferenzKatalog
             * kann ja noch existieren.
             */
            this.ExportSTLBBauCtlg(aItemTemplate);
            this.ExportSTLBBauID(aItemTemplate);
            this.ExportSTLBBauExtension(aItemTemplate);

            this._XmlTextWriter.WriteEndElement();
        }

        private void ExportSTLBBauCtlg(TItemTemplate aItemTemplate) {
            _XmlTextWriter.WriteStartElement("STLBBauCtlg", "http://www.gaeb.de/GAEB_DA_XML/200407");

            _XmlTextWriter.WriteElementString("CtlgName", aItemTemplate.MDGroupInfo.CatalogName);
            // Version is formatted as four-digit year and two-digit month, e.g. year 2020 and
            // month 4 become "2020-04".
            _XmlTextWriter.WriteElementString("VersDate", aItemTemplate.VersionYear.ToString("0000") + "-" + aItemTemplate.VersionMonth.ToString("00"));
            // WCtg is left out entirely when the template has no work category short text.
            if (aItemTemplate.WorkCategoryShortText != null)
                _XmlTextWriter.WriteElementString("WCtg", aItemTemplate.WorkCategoryShortText);
            _XmlTextWriter.WriteElementString("Group", aItemTemplate.MDGroupInfo.ID.ToString());

            _XmlTextWriter.WriteEndElement();
        }
        private void ExportSTLBBauID(TItemTemplate aItemTemplate)
        {
            // Writes one STLBBauID element per key of PropertyValueList, in that dictionary's key
            // order.
            foreach (TPropertyValueInfo lValueInfo in aItemTemplate.PropertyValueList.Keys) {
                _XmlTextWriter.WriteStartElement("STLBBauID", "http://www.gaeb.de/GAEB_DA_XML/200407");

                _XmlTextWriter.WriteElementString("ArtChrIdent", "http://www.gaeb.de/GAEB_DA_XML/200407", lValueInfo.ID.ToString());
                // Only characteristic IDs of 0 or more carry an index and a value ID. An ID of -1
                // yields an element holding just ArtChrIdent "-1".
                if (lValueInfo.ID > -1)
                {
                    _XmlTextWriter.WriteElementString("ArtChIdx", "http://www.gaeb.de/GAEB_DA_XML/200407", lValueInfo.Index.ToString());
                    _XmlTextWriter.WriteElementString("ChVIdent", "http://www.gaeb.de/GAEB_DA_XML/200407", lValueInfo.ValueID.ToString());
                }
                // OutlTextPart is written only for values marked as part of the short text;
                // otherwise the element is omitted, not set to "No".
                if (lValueInfo.IsShortTextPart)
                    _XmlTextWriter.WriteElementString("OutlTextPart", "http://www.gaeb.de/GAEB_DA_XML/200407", "Yes");

                _XmlTextWriter.WriteEndElement();
            }
        }

        private void ExportDescriptor(BELNORO.MasterData.Types.TMDDescriptorInfo[] aDescriptorInfoList)
        {
            if (aDescriptorInfoList == null) return;

            foreach (BELNORO.MasterData.Types.TMDDescriptorInfo lInfo in aDescriptorInfoList)
            {
                // Each caption becomes an empty Descriptor element with the STLBBau prefix. The
                // caller places these inside its STLBBauExtension element.
                _XmlTextWriter.WriteStartElement("STLBBau", "Descriptor", "http://www.belnoro.de/STLB-Bau");
                _XmlTextWriter.WriteAttributeString("Caption", lInfo.Caption);
                _XmlTextWriter.WriteEndElement();
            }
        }

        private void ExportSTLBBauExtension(TItemTemplate aItemTemplate)
        {
            // The extension element carries BELNORO-specific item data. Its attributes must all be
            // written before the Descriptor children, because an XmlWriter rejects attributes once
            // element content has started.
            _XmlTextWriter.WriteStartElement("STLBBau", "STLBBauExtension", "http://www.belnoro.de/STLB-Bau");

            // IsComplete appears only for valid templates, while IsValid is always written as
            // "Yes" or "No".
            if (aItemTemplate.IsValid)
                this.CreateBooleanAttribute("IsComplete", aItemTemplate.IsComplete);

            this.CreateBooleanAttribute("IsValid", aItemTemplate.IsValid);

            // Null captions are skipped by CreateStringAttribute, so WCtgCaption or GroupCaption
            // can be missing.
            this.CreateStringAttribute("WCtgCaption", aItemTemplate.WorkCategoryLongText);
            this.CreateStringAttribute("GroupCaption", aItemTemplate.MDGroupInfo.Caption);

            // Alle Fremdbezeichner der Positionsstammdatenobjekte holen.
            List<BELNORO.MasterData.Types.TMDDescriptorInfo> lDescriptorList = new List<BELNORO.MasterData.Types.TMDDescriptorInfo>();
            // Captions come from the keys of DescriptorList. Whether two infos with equal captions
            // count as the same for Contains depends on TMDDescriptorInfo's equality.
            foreach (string lDescriptor in aItemTemplate.DescriptorList.Keys)
            {
                BELNORO.MasterData.Types.TMDDescriptorInfo lInfo = new BELNORO.MasterData.Types.TMDDescriptorInfo();
                lInfo.Caption = lDescriptor;

                if (!lDescriptorList.Contains(lInfo))
                    lDescriptorList.Add(lInfo);
            }
            this.ExportDescriptor(lDescriptorList.ToArray());

            // Written after the Descriptor elements, so it is the last child of the extension.
            _XmlTextWriter.WriteElementString("DIN276_2006_Caption", "http://www.belnoro.de/STLB-Bau", aItemTemplate.DIN276_2006_Caption);

            _XmlTextWriter.WriteEndElement();
        }

        private void ExportCompleteText(TItemTemplate aItemTemplate) {
            _XmlTextWriter.WriteStartElement("CompleteText", "http://www.gaeb.de/GAEB_DA_XML/200407");
            /*
             * Eigenschaften der Bieter bzw. des Auftraggebers müssen explizit durch den Benutzer
             * angefordert werden. Die entsprechenden Angaben werden als eigene Zeilen exportiert.
             */
            bool lHasTLA = false;
            // The two flags only record whether at least one bidder or owner complex property
            // exists, so each of ComplTSA and ComplTSB is written at most once per item.
            bool lHasTLB = false;
            if(aItemTemplate.LongTextList != null) {
                foreach (TLongTextObject lLongTextPart in aItemTemplate.LongTextList.Parts)
                    if (lLongTextPart is TLongTextComplexProperty)
                    {
                        TLongTextComplexProperty lTLProp = (TLongTextComplexProperty)lLongTextPart;
                        if (lTLProp.Kind == TLongTextComplexProperty.enumKind.Bidder)
                            lHasTLB = true;
                        if (lTLProp.Kind == TLongTextComplexProperty.enumKind.Owner)
                            lHasTLA = true;
                    }

                /*
                 * Damit die Attribute unabhängig von der Reihenfolge in der die komplexen Eigenschaften 
                 * exportiert werden *vor* DetailTxt stehen müssen wir diese hier extra exportieren.
                */
                if (lHasTLA)
                    _XmlTextWriter.WriteElementString("ComplTSA", "http://www.gaeb.de/GAEB_DA_XML/200407", "Yes");
                if (lHasTLB)
                    _XmlTextWriter.WriteElementString("ComplTSB", "http://www.gaeb.de/GAEB_DA_XML/200407", "Yes");
            }

            // DetailTxt comes before OutlineText inside CompleteText. The ComplTS flags above must
            // already be written at this point.
            this.ExportDetailTxt(aItemTemplate);
            this.ExportOutlineText(aItemTemplate);

            _XmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// Only complex properties from the long text are exported, as TextComplement elements; all
        /// other parts are skipped here.
        /// </summary>
        private void ExportDetailTxt(TItemTemplate aItemTemplate) {
            _XmlTextWriter.WriteStartElement("DetailTxt", "http://www.gaeb.de/GAEB_DA_XML/200407");

            if (aItemTemplate.LongTextList != null) {
                // The counter restarts for every item and is passed by reference, so complements
                // are labelled 1, 2, 3 in long text order.
                int lTextComplementCounter = 0;
                foreach (TLongTextObject lLongTextPart in aItemTemplate.LongTextList.Parts)
                    if (lLongTextPart is TLongTextComplexProperty)
                        this.ExportTextComplement((TLongTextComplexProperty)lLongTextPart, "http://www.gaeb.de/GAEB_DA_XML/200407", ref lTextComplementCounter);
            }

            _XmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// Builds one TextComplement from its attributes, an optional numeric value and a
        /// ComplBody. The MarkLbl is taken from the caller's counter after incrementing it.
        /// </summary>
        private void ExportTextComplement(TLongTextComplexProperty aLTComplexObject, string aNamespace, ref int textComplementCounter) {
            _XmlTextWriter.WriteStartElement("TextComplement", aNamespace);

            textComplementCounter = textComplementCounter + 1;
            _XmlTextWriter.WriteAttributeString("MarkLbl", textComplementCounter.ToString());
            // Unknown kinds get no Kind attribute; other kinds are written by enum name, e.g.
            // "Bidder" or "Owner".
            if (aLTComplexObject.Kind != TLongTextComplexProperty.enumKind.Unknown)
                _XmlTextWriter.WriteAttributeString("Kind", aLTComplexObject.Kind.ToString());
            // An empty property is flagged with Empty="Yes" but still gets a ComplBody, possibly
            // without children.
            if (aLTComplexObject.IsEmpty)
                _XmlTextWriter.WriteAttributeString("Empty", "Yes");
            // Reads PropertyInfo.ID directly, so every complex property must have a PropertyInfo.
            _XmlTextWriter.WriteAttributeString("ArtChrIdent", aLTComplexObject.PropertyInfo.ID.ToString());

            //Falls es sich um ein numerisches Merkmal handelt, tragen wir noch den numerischen Wert ein.
            if (aLTComplexObject is TLongTextNumeric) {
                TLongTextNumeric lNumeric = (aLTComplexObject as TLongTextNumeric);

                _XmlTextWriter.WriteStartElement("ComplBodyDec", aNamespace);
                // XmlConvert formats the number independently of the current culture, so 2.5 is
                // written as "2.5" even on a German system.
                _XmlTextWriter.WriteAttributeString("Value", System.Xml.XmlConvert.ToString(lNumeric.NumericValue));
                _XmlTextWriter.WriteEndElement();
            }

            _XmlTextWriter.WriteStartElement("ComplBody", aNamespace);
            // Each body atom is written as its own child element; null entries in the atom list
            // produce nothing.
            foreach (TLongTextAtom lLongTextAtom in aLTComplexObject.GetBodyAsAtomList()) {
                this.ExportLongTextAtom(lLongTextAtom, aNamespace);
            }
            _XmlTextWriter.WriteEndElement();

            _XmlTextWriter.WriteEndElement();

        }

        /// <summary>
        /// The atom itself supplies both the element name and its text, so this method only relays
        /// them.
        /// </summary>
        private void ExportLongTextAtom(TLongTextAtom aLongTextAtom, string aNamespace) {
            if (aLongTextAtom != null)
                _XmlTextWriter.WriteElementString(aLongTextAtom.XmlEntityName, aNamespace, aLongTextAtom.XmlEntityContent);
        }

        private void ExportOutlineText(TItemTemplate aItemTemplate) {
            _XmlTextWriter.WriteStartElement("OutlineText", "http://www.gaeb.de/GAEB_DA_XML/200407");
            // OutlineText and OutlTxt are always written. When ShortText is null they stay empty,
            // and TextOutlTxt is omitted.
            _XmlTextWriter.WriteStartElement("OutlTxt", "http://www.gaeb.de/GAEB_DA_XML/200407");

            String lShortText = aItemTemplate.ShortText;
            if (lShortText != null) {
                _XmlTextWriter.WriteStartElement("TextOutlTxt", "http://www.gaeb.de/GAEB_DA_XML/200407");
                // The whole short text goes into a single span element, with no further splitting
                // or markup.
                _XmlTextWriter.WriteElementString("span", "http://www.gaeb.de/GAEB_DA_XML/200407", lShortText);
                _XmlTextWriter.WriteEndElement();
            }

            _XmlTextWriter.WriteEndElement();
            _XmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// Erleichtert das Erstellen von booleschen Attributen.
        /// (schreibt der Normsyntax wg. "Yes" oder "No")
        /// </summary>
        /// <param name="aName">Name des Attributes.</param>
        /// <param name="aValue">Wert des Attributes.</param>
        private void CreateBooleanAttribute(string aName, bool aValue)
        {
            if (aValue)
                _XmlTextWriter.WriteAttributeString(aName, "Yes");
            else
                _XmlTextWriter.WriteAttributeString(aName, "No");
        }
        /// <summary>
        /// A null value means no attribute at all, in contrast to the boolean helper, which always
        /// writes one.
        /// </summary>
        private void CreateStringAttribute(string aName, string aValue) {
            if (aValue != null)
                _XmlTextWriter.WriteAttributeString(aName, aValue);
        }
        /// <summary>
        /// Returns the current number before incrementing it, so consecutive calls on a fresh
        /// instance yield "id1", "id2", "id3".
        /// </summary>
        private string GetNewGAEBID() {
            string ret = "id" + this._GAEBIDCounter.ToString();
            this._GAEBIDCounter++;
            return ret;
        }
    }
}
