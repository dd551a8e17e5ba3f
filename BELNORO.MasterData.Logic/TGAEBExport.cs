/*
 * Writes a bill of quantities held in a TItemList as a GAEB DA XML document to an XmlTextWriter,
 * and adds STLB-Bau and calculation extension elements in their own prefixed namespaces. A caller
 * constructs the exporter. It may call GetExtraInfoList to collect image entries and fill in their
 * base64 content, and then calls Export. Export descends from the GAEB root through award, bill
 * and item list down to each item's description, long text, text complements and images. Every
 * writing method uses the shared writer field, which is only set while Export runs, together with
 * the version, template flag, price settings and descriptor map fixed at construction. The
 * template flag and the product interface code decide which elements are left out, and the GAEB
 * version decides which catalogs, MarkLbl numbering and numeric complement values appear.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic
{
    /// <summary>
    /// Klasse dient dem Export nach GAEB.
    /// </summary>
    public class TGAEBExport
    {
        /// <summary>
        /// Liste der zu exportierenden Mengen
        /// </summary>
        private TItemList _ItemList = null;

        /// <summary>
        /// For template lists the export leaves out PrjInfo, AwardInfo, the GAEBInfo Time element,
        /// quantities, unit prices and the calculation item extension. It writes DP "83" instead of
        /// "81" and adds descriptors and DIN 276 captions to the STLB-Bau extension.
        /// </summary>
        private bool _bIsTemplateList;

        /// <summary>
        /// Assigned at the start of Export and reset to null after a successful run. Every private
        /// export method writes through it, so none of them can be called outside Export.
        /// </summary>
        private XmlTextWriter _XmlTextWriter = null;

        /// <summary>
        /// Liste aller zu exportierenden Bilder
        /// </summary>
        private SortedList _Images = new SortedList();

        /// <summary>
        /// Passed to GetEFBPrice for the unit price components, and read for the price region
        /// attributes of the base price element.
        /// </summary>
        private TBaupreiseinstellungen _PriceSettings;

        /// <summary>
        /// Running MarkLbl number used from version 3.1 on. It is reset to 0 at the start of every
        /// detail text and incremented by each TextComplement written, including those in STLB-Bau
        /// detail text parts.
        /// </summary>
        private int _TextComplementNumber;

        /// <summary>
        /// Compared with the TGAEBVersion constants both by == and by &gt;=, so it selects
        /// exact-version blocks such as Version/VersDate as well as features that need 3.1 or
        /// later.
        /// </summary>
        private TGAEBVersion _GAEBVersion;

        /// <summary>
        /// Extra descriptor captions per item, keyed by item ID and read only for template lists.
        /// The constructor replaces this initial empty list with its argument, which may be null,
        /// so ExportSTLBBauExtension checks for null before reading it.
        /// </summary>
        private SortedList<string, List<string>> _OwnDescriptors = new SortedList<string, List<string>>();
        /// <summary>
        /// Konstruktor des GAEB-Exports.
        /// </summary>
        /// <param name="aItemList">Liste der zu exportierenden Mengen</param>
        public TGAEBExport(TItemList aItemList, TBaupreiseinstellungen aPriceSettings, String aGAEBVersion, bool aIsTemplateList, SortedList<string, List<string>> aOwnDescriptors)
        {
            // Only stores the inputs; nothing is written until Export is called.
            _ItemList = aItemList;
            _PriceSettings = aPriceSettings;
            // The version string is turned into a TGAEBVersion once here, and every version check
            // in the export reuses this value.
            _GAEBVersion = new TGAEBVersion(aGAEBVersion);
            _bIsTemplateList = aIsTemplateList;
            _OwnDescriptors = aOwnDescriptors;
        }

        /// <summary>
        /// Diese Methode liefert die Liste der zu exportierenden Bilder.
        /// </summary>
        /// <returns>Liste der zu exportierenden Bilder</returns>
        public SortedList GetExtraInfoList()
        {
            // Walks every item and collects image extra infos from the item's group, from each
            // selected, non-hidden property and from that property's selected value. It returns
            // the field itself, not a copy, so the base64 strings the caller stores as values are
            // what the two image writers later output. An image never collected here is looked up
            // as a missing key, and the non-generic SortedList indexer answers that with null.
            for (int i = 0; i < _ItemList.Count; i++)
            {
                TItem item = _ItemList.GetItem(i);

                InsertExtraInfoList(item.Group.ExtraInfoList);
                foreach (TProperty prop in item.Group.PropertyList)
                {
                    // Hidden or unselected properties add no images, although ExportDetailTxt
                    // later looks up images for every property of the selected list.
                    if (prop.IsHidden == false && prop.IsSelected == true)
                    {
                        InsertExtraInfoList(prop.MDProperty.ExtraInfoList);
                        if (prop.SelectedMDPropertyValue != null)
                        {
                            InsertExtraInfoList(prop.SelectedMDPropertyValue.ExtraInfoList);
                        }
                    }
                }
            }

            return _Images;
        }

        private void InsertExtraInfoList(TMDExtraInfo[] aExtraInfoList)
        {
            // A null list adds nothing, so groups, properties and values without extra infos need
            // no check at the call site.
            if (aExtraInfoList == null) return;

            foreach (TMDExtraInfo extraInfo in aExtraInfoList)
            {
                // Only image types are collected. IndexOfKey keeps each extra info once, because
                // SortedList.Add throws on a duplicate key. Keys are ordered by their IComparable
                // implementation, so that comparison is also what decides whether two extra infos
                // count as the same.
                if (TExtraInfoType.IsImageType(extraInfo.Type) && _Images.IndexOfKey(extraInfo) < 0)
                {
                    // The value stays null until the caller stores the encoded image data under
                    // this key.
                    _Images.Add(extraInfo, null);
                }
            }
        }

        /// <summary>
        /// Exportiert die ItemListe in den übergebenen Stream.
        /// </summary>
        /// <param name="aExtraInfoPath">Pfad für Medienobjekte</param>
        /// <returns>Gibt <code>true</code> bei erfolgreicher Operation, <code>false</code> bei Fehlern zurück.</returns>
        public bool Export(XmlTextWriter aXmlTextWriter, string aExtraInfoPath, TGroup btGruppeFuerGlobaleDIN)
        {
            // Any exception thrown while writing is caught here and turned into a false result, so
            // callers must check the return value and ErrorMessage rather than catch.
            try
            {
                // IDs are renewed before any output, because the list ID and the item IDs are
                // written as ID attributes and repeat items refer to them through RefRNo IDRef.
                _ItemList.SetNewIDs();
                _XmlTextWriter = aXmlTextWriter;                

                // WriteStartDocument writes the XML declaration. WriteEndDocument closes any
                // element that is still open after ExportGAEB.
                _XmlTextWriter.WriteStartDocument();
                this.ExportGAEB(aExtraInfoPath, btGruppeFuerGlobaleDIN);
                _XmlTextWriter.WriteEndDocument();
                // Flush pushes buffered output to the underlying stream. The writer is not closed
                // here, so it stays with the caller.
                _XmlTextWriter.Flush();

                // Clearing the field ends the export. A later call must pass a writer again.
                _XmlTextWriter = null;

                return true;
            }
            catch (Exception exc)
            {
                // ExportItemlist may already have inserted empty sum descriptions into the item
                // list when the failure happened, so they are removed here just as on the normal
                // path. The XML written so far stays in the writer, and the full exception text
                // becomes the list's ErrorMessage.
                _ItemList.RemoveEmptySumDescrs();
                _ItemList.ErrorMessage = exc.ToString();
                return false;
            }
        }

        private void ExportGAEB(string aExtraInfoPath, TGroup btGruppeFuerGlobaleDIN)
        {
            // The root uses the GAEB namespace without a prefix, so it becomes the default
            // namespace of all GAEB elements below it. The STLB-Bau and calculation elements use
            // prefixes of their own.
            _XmlTextWriter.WriteStartElement("GAEB", "http://www.gaeb.de/GAEB_DA_XML/200407");
            // Children are written in this order: GAEBInfo, then PrjInfo for non-template lists,
            // then Award.
            this.ExportGAEBInfo();
            if (!_bIsTemplateList)
            {
                this.ExportPrjInfo();
            }
            this.ExportAward(aExtraInfoPath, btGruppeFuerGlobaleDIN);
            _XmlTextWriter.WriteEndElement();
        }

        private void ExportGAEBInfo()
        {
            _XmlTextWriter.WriteStartElement("GAEBInfo", "http://www.gaeb.de/GAEB_DA_XML/200407");
            // Exactly one Version/VersDate pair is written for 3.0 or for 3.1. For any other
            // version value neither element appears.
            if (_GAEBVersion == TGAEBVersion.v_3_0)
            {
                _XmlTextWriter.WriteElementString("Version", "http://www.gaeb.de/GAEB_DA_XML/200407", "3.0");
                _XmlTextWriter.WriteElementString("VersDate", "http://www.gaeb.de/GAEB_DA_XML/200407", "2004-07");
            }
            if (_GAEBVersion == TGAEBVersion.v_3_1)
            {
                _XmlTextWriter.WriteElementString("Version", "http://www.gaeb.de/GAEB_DA_XML/200407", "3.1");
                _XmlTextWriter.WriteElementString("VersDate", "http://www.gaeb.de/GAEB_DA_XML/200407", "2009-12");
            }
            // Date uses the yyyy-MM-dd pattern on the current time. Whether Time follows depends
            // on the template flag.
            _XmlTextWriter.WriteElementString("Date", "http://www.gaeb.de/GAEB_DA_XML/200407", DateTime.Now.ToString("yyyy-MM-dd"));
            if (!_bIsTemplateList)
            {
                _XmlTextWriter.WriteElementString("Time", "http://www.gaeb.de/GAEB_DA_XML/200407", DateTime.Now.ToString("HH:mm:ss"));
                _XmlTextWriter.WriteElementString("ProgSystem", "http://www.gaeb.de/GAEB_DA_XML/200407", _ItemList.ProductInfo.ProductID);
                _XmlTextWriter.WriteElementString("ProgName", "http://www.gaeb.de/GAEB_DA_XML/200407", _ItemList.ProductInfo.ProductID);
            }
            else
            {
                // For templates, ProgSystem and ProgName hold the product ID followed by the
                // version month and year, separated by spaces. Otherwise they hold only the
                // product ID.
                _XmlTextWriter.WriteElementString("ProgSystem", "http://www.gaeb.de/GAEB_DA_XML/200407", _ItemList.ProductInfo.ProductID + " " + _ItemList.ProductInfo.VersionMonth + " " + _ItemList.ProductInfo.VersionYear);
                _XmlTextWriter.WriteElementString("ProgName", "http://www.gaeb.de/GAEB_DA_XML/200407", _ItemList.ProductInfo.ProductID + " " + _ItemList.ProductInfo.VersionMonth + " " + _ItemList.ProductInfo.VersionYear);
            }
            _XmlTextWriter.WriteEndElement();
        }

        private void ExportPrjInfo()
        {
            // Holds the project name, the project label when it is not null, and the currency.
            _XmlTextWriter.WriteStartElement("PrjInfo", "http://www.gaeb.de/GAEB_DA_XML/200407");
            _XmlTextWriter.WriteElementString("NamePrj", "http://www.gaeb.de/GAEB_DA_XML/200407", this._ItemList.NameProject);
            if (_ItemList.ProjectLabel != null)
            {
                _XmlTextWriter.WriteElementString("LblPrj", "http://www.gaeb.de/GAEB_DA_XML/200407", _ItemList.ProjectLabel);
            }
            _XmlTextWriter.WriteElementString("Cur", "http://www.gaeb.de/GAEB_DA_XML/200407", _ItemList.ProductInfo.Currency);
            _XmlTextWriter.WriteEndElement();
        }

        private void ExportAward(string aExtraInfoPath, TGroup btGruppeFuerGlobaleDIN)
        {
            _XmlTextWriter.WriteStartElement("Award", "http://www.gaeb.de/GAEB_DA_XML/200407");
            // DP is "81" for normal lists and "83" for template lists.
            String strType = "81";
            if (_bIsTemplateList) strType = "83";
            _XmlTextWriter.WriteElementString("DP", "http://www.gaeb.de/GAEB_DA_XML/200407", strType);

            // AwardInfo carries only the currency and, like PrjInfo, is left out for templates.
            if (!_bIsTemplateList)
            {
                this.ExportAwardInfo();
            }
            this.ExportBoQ(aExtraInfoPath, btGruppeFuerGlobaleDIN);
            _XmlTextWriter.WriteEndElement();
        }

        private void ExportAwardInfo()
        {
            _XmlTextWriter.WriteStartElement("AwardInfo", "http://www.gaeb.de/GAEB_DA_XML/200407");
            _XmlTextWriter.WriteElementString("Cur", "http://www.gaeb.de/GAEB_DA_XML/200407", _ItemList.ProductInfo.Currency);
            _XmlTextWriter.WriteEndElement();
        }

        private void ExportBoQ(string aExtraInfoPath, TGroup btGruppeFuerGlobaleDIN)
        {
            _XmlTextWriter.WriteStartElement("BoQ", "http://www.gaeb.de/GAEB_DA_XML/200407");
            // The ID attribute must come before BoQInfo and BoQBody, because XmlTextWriter refuses
            // attributes once a child element has been started.
            _XmlTextWriter.WriteAttributeString("ID", _ItemList.ID);

            this.ExportBoQInfo();
            this.ExportBoQBody(aExtraInfoPath, btGruppeFuerGlobaleDIN);

            _XmlTextWriter.WriteEndElement();
        }

        private void ExportBoQInfo()
        {
            _XmlTextWriter.WriteStartElement("BoQInfo", "http://www.gaeb.de/GAEB_DA_XML/200407");
            _XmlTextWriter.WriteElementString("Name", "http://www.gaeb.de/GAEB_DA_XML/200407", _ItemList.Name);
            _XmlTextWriter.WriteElementString("LblBoQ", "http://www.gaeb.de/GAEB_DA_XML/200407", _ItemList.Caption);

            // Scans the items for two facts at once: any non-empty long text and any non-zero
            // middle price. Each flag breaks the loop only when the other is already set, so the
            // scan stops at the first index where both are known. Example: item 0 has long text
            // only and item 1 has a price only, so the loop breaks at item 1 and never visits item
            // 2.
            bool bHasLongText = false;
            bool bHasPrice = false;
            for (int i = 0; i < _ItemList.Count; i++)
            {
                TItem item = _ItemList.GetItem(i);

                // A null or empty long text counts as no long text.
                if (item.GetLongText() != null && item.GetLongText().Count > 0)
                {
                    bHasLongText = true;
                    if (bHasPrice) break;
                }

                if (item.Group.GetPrice(TRB_BasiswerteType.mittel) != 0)
                {
                    bHasPrice = true;
                    if (bHasLongText) break;
                }
            }

            // AllTxt is declared only when long text exists and the interface is neither BT nor
            // KKBT. This matches ExportDescription, which for BT and KKBT writes only the outline
            // text of an item with long text.
            if (bHasLongText && _ItemList.ProductInfo.Interface != "BT" && _ItemList.ProductInfo.Interface != "KKBT")
            {
                _XmlTextWriter.WriteElementString("OutlCompl", "http://www.gaeb.de/GAEB_DA_XML/200407", "AllTxt");
            }
            else
            {
                _XmlTextWriter.WriteElementString("OutlCompl", "http://www.gaeb.de/GAEB_DA_XML/200407", "OutTxt");
            }

            // Inside BoQInfo the order is OutlCompl, the breakdown, the price component labels and
            // then the catalog list.
            this.ExportBoQBkdn();

            // Labels are written only if some item has a price, and ExportEFBBezeichnung further
            // limits them to TE and KE2.
            if (bHasPrice)
            {
                this.ExportEFBBezeichnung();
            }

            // These catalog IDs are the CtlgID values that ExportCtlgAssign writes. The 2006 and
            // 2008 catalogs are declared only from 3.1 on, and ExportCtlgAssign applies the same
            // version test, so an assignment never names a catalog that was not declared.
            this.ExportCtlg("idDIN276_1981", "cost group DIN 276-81", "DIN 276-81");
            this.ExportCtlg("idDIN276_1993", "cost group DIN 276-93", "DIN 276-93");
            if (_GAEBVersion >= TGAEBVersion.v_3_1)
            {
                this.ExportCtlg("idDIN276_2006", "cost group DIN 276-06", "DIN 276-06");
                this.ExportCtlg("idDIN276_2008", "cost group DIN 276-1 2008-12", "DIN 276-1 2008-12");
            }
            _XmlTextWriter.WriteEndElement();
        }

        private void ExportEFBBezeichnung()
        {
            // Only for TE and KE2, the same test ExportUPandUPParts uses before writing UPComp1 to
            // UPComp5 and TimeQu. The five labels line up in order with wages, matters, devices,
            // others and subcontractor in ExportUPandUPParts, and LblTime goes with TimeQu.
            if (_ItemList.ProductInfo.Interface != "TE" && _ItemList.ProductInfo.Interface != "KE2")
            {
                return;
            }

            // NoUPComps states how many component labels follow, so changing the label set means
            // changing this count too.
            _XmlTextWriter.WriteElementString("NoUPComps", "http://www.gaeb.de/GAEB_DA_XML/200407", "5");
            _XmlTextWriter.WriteElementString("LblUPComp1", "http://www.gaeb.de/GAEB_DA_XML/200407", "Löhne");
            _XmlTextWriter.WriteElementString("LblUPComp2", "http://www.gaeb.de/GAEB_DA_XML/200407", "Stoffe");
            _XmlTextWriter.WriteElementString("LblUPComp3", "http://www.gaeb.de/GAEB_DA_XML/200407", "Geräte");
            _XmlTextWriter.WriteElementString("LblUPComp4", "http://www.gaeb.de/GAEB_DA_XML/200407", "Sonstige");
            _XmlTextWriter.WriteElementString("LblUPComp5", "http://www.gaeb.de/GAEB_DA_XML/200407", "Nachunternehmer");
            _XmlTextWriter.WriteElementString("LblTime", "http://www.gaeb.de/GAEB_DA_XML/200407", "Stunden");
        }

        private void ExportBoQBkdn()
        {
            // Declares a single breakdown level of type Item whose length is the length of
            // RNoFormat; a four-character format yields Length 4.
            int nLength = _ItemList.RNoFormat.Length;
            _XmlTextWriter.WriteStartElement("BoQBkdn", "http://www.gaeb.de/GAEB_DA_XML/200407");
            _XmlTextWriter.WriteElementString("Type", "http://www.gaeb.de/GAEB_DA_XML/200407", "Item");
            _XmlTextWriter.WriteElementString("Length", "http://www.gaeb.de/GAEB_DA_XML/200407", nLength.ToString());
            _XmlTextWriter.WriteElementString("Num", "http://www.gaeb.de/GAEB_DA_XML/200407", "Yes");
            _XmlTextWriter.WriteEndElement();
        }

        private void ExportCtlg(string aID, string aType, string aName)
        {
            // Writes one catalog declaration with ID, type and name. ExportBoQInfo calls it once
            // for each DIN 276 edition.
            _XmlTextWriter.WriteStartElement("Ctlg", "http://www.gaeb.de/GAEB_DA_XML/200407");
            _XmlTextWriter.WriteElementString("CtlgID", "http://www.gaeb.de/GAEB_DA_XML/200407", aID);
            _XmlTextWriter.WriteElementString("CtlgType", "http://www.gaeb.de/GAEB_DA_XML/200407", aType);
            _XmlTextWriter.WriteElementString("CtlgName", "http://www.gaeb.de/GAEB_DA_XML/200407", aName);
            _XmlTextWriter.WriteEndElement();
        }

        private void ExportSTLBBauCtlg(string aID, string aType, string aName)
        {
            _XmlTextWriter.WriteStartElement("STLBBau", "Ctlg", "http://www.belnoro.de/STLB-Bau");
            _XmlTextWriter.WriteElementString("CtlgID", "http://www.belnoro.de/STLB-Bau", aID);
            _XmlTextWriter.WriteElementString("CtlgType", "http://www.belnoro.de/STLB-Bau", aType);
            _XmlTextWriter.WriteElementString("CtlgName", "http://www.belnoro.de/STLB-Bau", aName);
            _XmlTextWriter.WriteEndElement();
        }

        private void ExportBoQBody(string aExtraInfoPath, TGroup btGruppeFuerGlobaleDIN)
        {
            // BoQBody wraps a single Itemlist that holds all items and remarks.
            _XmlTextWriter.WriteStartElement("BoQBody", "http://www.gaeb.de/GAEB_DA_XML/200407");

            this.ExportItemlist(aExtraInfoPath, btGruppeFuerGlobaleDIN);

            _XmlTextWriter.WriteEndElement();
        }

        private void ExportItemlist(string aExtraInfoPath, TGroup btGruppeFuerGlobaleDIN)
        {
            _XmlTextWriter.WriteStartElement("Itemlist", "http://www.gaeb.de/GAEB_DA_XML/200407");

            // Tracks whether the previous entry was a sum or sub description, so that a sub
            // description is only treated as orphaned when nothing of that kind comes directly
            // before it.
            bool lastItemWasSubSum = false;
            // The index is advanced at the bottom of the loop instead of in the header, because an
            // insertion keeps it in place.
            for (int i = 0; i < _ItemList.Count; )
            {
                TItem item = _ItemList.GetItem(i);

                // Remarks become Remark elements. All other entries go to ExportItem, which
                // returns without output for sub descriptions while SumSub is on.
                if (item.Group.IsRemark)
                {
                    ExportRemark(item, aExtraInfoPath);
                }
                else
                {
                    ExportItem(i, aExtraInfoPath, btGruppeFuerGlobaleDIN);
                }

                // With SumSub on, a sub description that does not follow a sum or sub description
                // gets an empty sum description inserted at its own index. i is not advanced, so
                // the next pass reads whatever entry now sits at index i. Example: in [D, B],
                // where B is a sub description after the normal item D, InsertEmptySumDescrAt(1)
                // runs at i = 1.
                if (_ItemList.SumSub && item.Group.IsSubDescr && !lastItemWasSubSum)
                {
                    _ItemList.InsertEmptySumDescrAt(i);
                }
                else
                {
                    // Example: [A sum, B sub, C sub] sets the flag to true after A and keeps it
                    // true after B and C, so nothing is inserted and B and C are written inside A
                    // by ExportSumDescr.
                    if (item.Group.IsSumDescr || item.Group.IsSubDescr)
                    {
                        lastItemWasSubSum = true;
                    }
                    else
                    {
                        lastItemWasSubSum = false;
                    }
                    i++;
                }
            }

            // Undoes the insertions made in the loop. Export's catch block calls the same method
            // when writing fails.
            _ItemList.RemoveEmptySumDescrs();
            _XmlTextWriter.WriteEndElement();
        }

        private void ExportItem(int aIndexOfItem, string aExtraInfoPath, TGroup btGruppeFuerGlobaleDIN)
        {
            TItem item = _ItemList.GetItem(aIndexOfItem);
            // Sub descriptions are not written as items of their own while SumSub is on.
            // ExportSumDescr nests them inside the preceding sum description item instead.
            if (_ItemList.SumSub && item.Group.IsSubDescr)
            {
                return;
            }

            _XmlTextWriter.WriteStartElement("Item", "http://www.gaeb.de/GAEB_DA_XML/200407");
            // ID and RNoPart are written before any child element, as XmlTextWriter requires.
            _XmlTextWriter.WriteAttributeString("ID", item.ID);
            _XmlTextWriter.WriteAttributeString("RNoPart", item.RNoPart);

            // Reference items get RefDescr "Ref". Repeat items get "Rep" and, when they point to a
            // reference item, a RefRNo whose IDRef is that item's ID, renewed by SetNewIDs in
            // Export.
            if (item.ItemType == TItemType.Reference)
            {
                _XmlTextWriter.WriteElementString("RefDescr", "http://www.gaeb.de/GAEB_DA_XML/200407", "Ref");
            }
            else if (item.ItemType == TItemType.Repeat)
            {
                _XmlTextWriter.WriteElementString("RefDescr", "http://www.gaeb.de/GAEB_DA_XML/200407", "Rep");

                if (item.ReferenceItem != null)
                {
                    _XmlTextWriter.WriteStartElement("RefRNo", "http://www.gaeb.de/GAEB_DA_XML/200407");
                    _XmlTextWriter.WriteAttributeString("IDRef", item.ReferenceItem.ID);
                    _XmlTextWriter.WriteEndElement();
                }
            }

            // An item whose group ID is below zero is written with its ID, reference data, sum
            // descriptions and extension only. It gets no quantity, unit, catalog assignment,
            // price or description.
            if (item.Group.ID >= 0)
            {
                if (!_bIsTemplateList)
                {
                    // Child order is Qty, QU, CtlgAssign, UP and its components, then Description.
                    // Template lists skip Qty and UP.
                    this.ExportQty(item);
                }
                this.ExportQU(item);
                this.ExportCtlgAssign(item, btGruppeFuerGlobaleDIN);
                if (!_bIsTemplateList)
                {
                    this.ExportUPandUPParts(item);
                }
                this.ExportDescription(item, aExtraInfoPath);
            }

            // With SumSub on, the SumDescr flag and its nested SubDescr elements follow the
            // description. ExportSumDescr returns at once unless this item is a sum description.
            if (_ItemList.SumSub)
            {
                ExportSumDescr(aIndexOfItem, aExtraInfoPath);
            }
            // The calculation extension is written only for non-template lists.
            // ExportItemExtension further requires a KA interface, a licensed group and a subgroup
            // list.
            if (!_bIsTemplateList)
            {
                ExportItemExtension(item);
            }
            _XmlTextWriter.WriteEndElement();
        }

        private void ExportUPandUPParts(TItem aItem)
        {
            // The unit price is the middle base price times the group level: a price of 12.5 at
            // level 1.2 gives 15.0, written as "15.000". KA interfaces and a zero product, for
            // example level 0, write nothing at all, and this also skips every component below.
            double dPrice = aItem.Group.GetPrice(TRB_BasiswerteType.mittel) * aItem.Group.Level;
            if (TInterfaceType.IsKA(_ItemList.ProductInfo.Interface) || dPrice == 0) return;

            // Clone gives a writable copy of the current culture's format, which may be read-only.
            // Setting the decimal separator to "." keeps the output the same under every culture;
            // a German culture would otherwise print "15,000".
            System.Globalization.NumberFormatInfo NumberFormat = System.Globalization.NumberFormatInfo.CurrentInfo.Clone() as System.Globalization.NumberFormatInfo;
            NumberFormat.NumberDecimalDigits = 3;
            NumberFormat.NumberDecimalSeparator = ".";
            NumberFormat.NumberGroupSeparator = "";

            _XmlTextWriter.WriteElementString("UP", "http://www.gaeb.de/GAEB_DA_XML/200407", dPrice.ToString("0.000", NumberFormat));

            // Components are written only for TE and KE2, matching the labels declared in
            // ExportEFBBezeichnung.
            if (_ItemList.ProductInfo.Interface != "TE" && _ItemList.ProductInfo.Interface != "KE2")
            {
                return;
            }

            // A null EFB price writes no components. Each component is written only when it is
            // non-zero, so numbers can be skipped: a price with only wages and devices gives
            // UPComp1 and UPComp3.
            TEFBPrice efbPrice = aItem.Group.GetEFBPrice(_PriceSettings);
            if (efbPrice != null)
            {
                if (efbPrice.GetWages(TRB_BasiswerteType.mittel) != 0)
                {
                    _XmlTextWriter.WriteElementString("UPComp1", "http://www.gaeb.de/GAEB_DA_XML/200407", efbPrice.GetWages(TRB_BasiswerteType.mittel).ToString("0.000", NumberFormat));
                }
                if (efbPrice.GetMatters(TRB_BasiswerteType.mittel) != 0)
                {
                    _XmlTextWriter.WriteElementString("UPComp2", "http://www.gaeb.de/GAEB_DA_XML/200407", efbPrice.GetMatters(TRB_BasiswerteType.mittel).ToString("0.000", NumberFormat));
                }
                if (efbPrice.GetDevices(TRB_BasiswerteType.mittel) != 0)
                {
                    _XmlTextWriter.WriteElementString("UPComp3", "http://www.gaeb.de/GAEB_DA_XML/200407", efbPrice.GetDevices(TRB_BasiswerteType.mittel).ToString("0.000", NumberFormat));
                }
                if (efbPrice.GetOthers(TRB_BasiswerteType.mittel) != 0)
                {
                    _XmlTextWriter.WriteElementString("UPComp4", "http://www.gaeb.de/GAEB_DA_XML/200407", efbPrice.GetOthers(TRB_BasiswerteType.mittel).ToString("0.000", NumberFormat));
                }
                if (efbPrice.Nachunternehmer != 0)
                {
                    _XmlTextWriter.WriteElementString("UPComp5", "http://www.gaeb.de/GAEB_DA_XML/200407", efbPrice.Nachunternehmer.ToString("0.000", NumberFormat));
                }

                // TimeQu uses two decimals, so 1.5 is written as "1.50".
                NumberFormat.NumberDecimalDigits = 2;
                if (efbPrice.Time != 0)
                {
                    _XmlTextWriter.WriteElementString("TimeQu", "http://www.gaeb.de/GAEB_DA_XML/200407", efbPrice.Time.ToString("0.00", NumberFormat));
                }
            }
        }

        private void ExportQty(TItem aItem)
        {
            // Uses the same culture-independent "." format as the unit price, so 2.5 becomes
            // "2.500".
            System.Globalization.NumberFormatInfo NumberFormat = System.Globalization.NumberFormatInfo.CurrentInfo.Clone() as System.Globalization.NumberFormatInfo;
            NumberFormat.NumberDecimalDigits = 3;
            NumberFormat.NumberDecimalSeparator = ".";
            NumberFormat.NumberGroupSeparator = "";

            double quantity = aItem.Group.Quantity;
            // Infinity and NaN would otherwise be formatted as symbol strings, so they are written
            // as 0.000 and Qty always holds a number.
            if (Double.IsInfinity(quantity) || Double.IsNaN(quantity)) quantity = 0.0;

            _XmlTextWriter.WriteElementString("Qty", "http://www.gaeb.de/GAEB_DA_XML/200407", quantity.ToString("0.000", NumberFormat));
        }

        private void ExportQU(TItem aItem)
        {
            // No QU element is written when the unit is null.
            if (aItem.Group.Unit == null) return;
            _XmlTextWriter.WriteElementString("QU", "http://www.gaeb.de/GAEB_DA_XML/200407", aItem.Group.Unit);
        }

        private void ExportCtlgAssign(TItem aItem, TGroup btGruppeFuerGlobaleDIN)
        {
            // Only DIN 276 assignments with a score of at least 100 are written. Types 2006 and
            // 2008 also need version 3.1 or later, because only then does ExportBoQInfo declare
            // their catalogs.
            for (int i = 0; i < aItem.Group.MDDIN276Count; i++)
            {
                TMDDIN276 mdDin276 = aItem.Group.GetMDDIN276(i);

                if (aItem.Group.GetDIN276Score(i) >= 100)
                {
                    if ((!mdDin276.Type.Equals("2006") && !mdDin276.Type.Equals("2008")) || _GAEBVersion >= TGAEBVersion.v_3_1)
                    {
                        _XmlTextWriter.WriteStartElement("CtlgAssign", "http://www.gaeb.de/GAEB_DA_XML/200407");

                        if (mdDin276.Type.Equals("1981"))
                        {
                            _XmlTextWriter.WriteElementString("CtlgID", "http://www.gaeb.de/GAEB_DA_XML/200407", "idDIN276_1981");
                        }
                        if (mdDin276.Type.Equals("1993"))
                        {
                            _XmlTextWriter.WriteElementString("CtlgID", "http://www.gaeb.de/GAEB_DA_XML/200407", "idDIN276_1993");
                        }
                        if (mdDin276.Type.Equals("2006"))
                        {
                            _XmlTextWriter.WriteElementString("CtlgID", "http://www.gaeb.de/GAEB_DA_XML/200407", "idDIN276_2006");
                        }
                        if (mdDin276.Type.Equals("2008"))
                        {
                            // For type 2008 the code may come from the global group. If the item's
                            // group has no global DIN 276 entry of its own, the last 2008 entry of
                            // the global group with a score of at least 100 replaces mdDin276; the
                            // loop has no break, so a later match wins, and with no match the
                            // item's own entry stays. If the group has one, that entry is used
                            // instead. Nothing is replaced when the global group is null or empty.
                            if (btGruppeFuerGlobaleDIN != null && btGruppeFuerGlobaleDIN.MDDIN276Count > 0)
                            {
                                if (aItem.Group.GlobaleDIN276fuerKE2 == null)
                                {
                                    for (int j = 0; j < btGruppeFuerGlobaleDIN.MDDIN276Count; j++)
                                    {
                                        TMDDIN276 globalMdDin276 = btGruppeFuerGlobaleDIN.GetMDDIN276(j);
                                        if (btGruppeFuerGlobaleDIN.GetDIN276Score(j) >= 100 && globalMdDin276.Type == "2008")
                                        {
                                            mdDin276 = globalMdDin276;
                                        }
                                    }
                                }
                                else
                                {
                                    mdDin276 = aItem.Group.GlobaleDIN276fuerKE2;
                                }
                            }
                            _XmlTextWriter.WriteElementString("CtlgID", "http://www.gaeb.de/GAEB_DA_XML/200407", "idDIN276_2008");
                        }
                        // The code is the number of whichever entry was chosen above, so for type
                        // 2008 it may come from the global group.
                        _XmlTextWriter.WriteElementString("CtlgCode", "http://www.gaeb.de/GAEB_DA_XML/200407", mdDin276.Number.ToString());
                        _XmlTextWriter.WriteEndElement();                        
                    }
                }
            }
        }

        private void ExportDescription(TItem aItem, string aExtraInfoPath)
        {
            // The description always starts with the STLBBau block, followed by either
            // CompleteText or OutlineText.
            _XmlTextWriter.WriteStartElement("Description", "http://www.gaeb.de/GAEB_DA_XML/200407");

            this.ExportSTLBBau(aItem, aExtraInfoPath);

            TProperty[] propList = aItem.Group.GetSelectedPropertyList(TPropertySortLongText.Instance);

            // For BT and KKBT, any selected property of numeric type forces CompleteText. Numeric
            // values are the only long text parts ExportLongTextNotReferenceItem writes for these
            // interfaces, and this is how they reach the output. The early return closes
            // Description first.
            if (_ItemList.ProductInfo.Interface == "BT" || _ItemList.ProductInfo.Interface == "KKBT")
            {
                if (propList.FirstOrDefault(p => TPropertyType.IsNumeric(p.MDProperty.Type)) != null)
                {
                    this.ExportCompleteText(aItem);
                    _XmlTextWriter.WriteEndElement();
                    return;
                }
            }

            // Otherwise an item with long text gets CompleteText, except for BT and KKBT, which
            // get only the outline. An item without long text always gets OutlineText.
            if (aItem.GetLongText() != null && aItem.GetLongText().Count > 0)
            {
                if (_ItemList.ProductInfo.Interface == "BT" || _ItemList.ProductInfo.Interface == "KKBT")
                {
                    this.ExportOutlineText(aItem);
                }
                else
                {
                    this.ExportCompleteText(aItem);
                }
            }
            else
            {
                this.ExportOutlineText(aItem);
            }

            _XmlTextWriter.WriteEndElement();
        }

        private void ExportSTLBBau(TItem aItem, string aExtraInfoPath)
        {
            // Child order is catalog data, one STLBBauID per visible property, the extension, and
            // for some interfaces the quantity term.
            _XmlTextWriter.WriteStartElement("STLBBau", "http://www.gaeb.de/GAEB_DA_XML/200407");

            this.ExportSTLBBauCtlg(aItem);
            ExportSTLBBauID(aItem, aExtraInfoPath);
            this.ExportSTLBBauExtension(aItem, aExtraInfoPath);
            this.ExportQtyMathTerm(aItem);
            _XmlTextWriter.WriteEndElement();
        }

        private void ExportSTLBBauCtlg(TItem aItem)
        {
            _XmlTextWriter.WriteStartElement("STLBBauCtlg", "http://www.gaeb.de/GAEB_DA_XML/200407");
            // VersDate pads the product version year to four digits and the month to two, joined
            // by a hyphen. WCtg is skipped when the short work category text is null.
            _XmlTextWriter.WriteElementString("CtlgName", aItem.Group.CatalogName);
            _XmlTextWriter.WriteElementString("VersDate", _ItemList.ProductInfo.VersionYear.ToString("0000") + "-" + _ItemList.ProductInfo.VersionMonth.ToString("00"));
            if (aItem.Group.WorkCategoryShortText != null)
            {
                _XmlTextWriter.WriteElementString("WCtg", aItem.Group.WorkCategoryShortText);
            }
            _XmlTextWriter.WriteElementString("Group", aItem.Group.ID.ToString());
            _XmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// Zu exportierenden Kenndaten in die STLB-Bau Struktur schreiben
        /// </summary>
        /// <param name="aItem">Leistung mit Kenndaten</param>
        /// <param name="aExtraInfoPath">Pfad für Medienobjekte</param>
        private void ExportSTLBBauID(TItem aItem, string aExtraInfoPath)
        {
            // Uses the long text sort order, the same one ExportDescription and ExportCompleteText
            // use, so the STLBBauID entries follow the sequence of the long text.
            TProperty[] propList = aItem.Group.GetSelectedPropertyList(TPropertySortLongText.Instance);
            foreach (TProperty selectedProperty in propList)
            {
                // Only properties that are visible and not hidden produce an STLBBauID.
                if (selectedProperty.IsVisible && !selectedProperty.IsHidden)
                {
                    _XmlTextWriter.WriteStartElement("STLBBauID", "http://www.gaeb.de/GAEB_DA_XML/200407");
                    _XmlTextWriter.WriteElementString("ArtChrIdent", "http://www.gaeb.de/GAEB_DA_XML/200407", selectedProperty.PropertyID.ToString());

                    // A PropertyID of -1 or lower writes only ArtChrIdent, without index or value
                    // identifier.
                    if (selectedProperty.PropertyID > -1)
                    {
                        _XmlTextWriter.WriteElementString("ArtChIdx", "http://www.gaeb.de/GAEB_DA_XML/200407", selectedProperty.PropertyIndex.ToString());
                        _XmlTextWriter.WriteElementString("ChVIdent", "http://www.gaeb.de/GAEB_DA_XML/200407", selectedProperty.PropertyValueID.ToString());
                    }

                    // From version 3.1 on, a property that is part of the short text is flagged
                    // with OutlTextPart. BinarySearch assumes ShortTextPropertyInfos is sorted by
                    // TPropertyInfo's own comparison, and the probe is built from ID and index
                    // only.
                    if (_GAEBVersion >= TGAEBVersion.v_3_1 && aItem.Group.ShortTextPropertyInfos.BinarySearch(new TPropertyInfo(selectedProperty.PropertyID, selectedProperty.PropertyIndex)) >= 0)
                    {
                        _XmlTextWriter.WriteElementString("OutlTextPart", "http://www.gaeb.de/GAEB_DA_XML/200407", "Yes");
                    }

                    // For a missing group the STLBBauID keeps only its identifiers and flags,
                    // without any extensions.
                    if (!aItem.Group.IsMissing)
                    {
                        this.ExportSTLBBauIDExtension(selectedProperty, aExtraInfoPath, aItem.Group);
                        this.ExportSTLBBauIDKAExtension(selectedProperty);
                    }

                    _XmlTextWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Zu exportierenden Extras in die STLB-Bau Struktur schreiben
        /// </summary>
        /// <param name="aSelectedProperty">Aktuell zu exportierendes Kenndatum</param>
        /// <param name="aExtraInfoPath">Pfad für Medienobjekte</param>
        /// <param name="aGroup">Aktuelles Group-Objekt</param>
        private void ExportSTLBBauIDExtension(TProperty aSelectedProperty, string aExtraInfoPath, TGroup aGroup)
        {
            // A property without master data gets no extension element.
            if (aSelectedProperty.MDProperty == null)
            {
                return;
            }

            // All attributes are written before the annotation, extra info and descriptor
            // children, because the writer refuses attributes after a child element has been
            // started.
            _XmlTextWriter.WriteStartElement("STLBBau", "STLBBauIDExtension", "http://www.belnoro.de/STLB-Bau");
            // Unlicensed groups get a fixed placeholder as PropertyCaption and no value caption.
            if (aGroup.IsLicensed)
            {
                _XmlTextWriter.WriteAttributeString("PropertyCaption", aSelectedProperty.MDProperty.Caption);
            }
            else
            {
                _XmlTextWriter.WriteAttributeString("PropertyCaption", "nicht lizensiert");
            }

            // Text complements have no single selected value, so the value caption, value
            // annotation, descriptors and norm numbers are only read for other property types.
            if (!aSelectedProperty.MDProperty.IsTextComplement && aGroup.IsLicensed)
            {
                _XmlTextWriter.WriteAttributeString("PropertyValueCaption", aSelectedProperty.SelectedMDPropertyValue.ShortTextScreen);
            }
            this.CreateBooleanAttribute("IsRequired", aSelectedProperty.MDProperty.IsRequired);

            this.ExportExtraInfoAnnotation(aSelectedProperty.MDProperty.Annotation);
            this.ExportExtraInfos(aSelectedProperty.MDProperty.ExtraInfoList, aExtraInfoPath);

            if (!aSelectedProperty.MDProperty.IsTextComplement)
            {
                this.ExportExtraInfoAnnotation(aSelectedProperty.SelectedMDPropertyValue.Annotation);
                this.ExportExtraInfos(aSelectedProperty.SelectedMDPropertyValue.ExtraInfoList, aExtraInfoPath);
                if (!_bIsTemplateList)
                {
                    // Value descriptors are skipped here for templates. ExportSTLBBauExtension
                    // writes them for templates at group level instead.
                    ExportDescriptor(aSelectedProperty.SelectedMDPropertyValue.DescriptorInfoList);
                }
                ExportDocumentNumber(aSelectedProperty.SelectedMDPropertyValue.NormInfoList);
            }

            // The detail text part is left out for BT and KKBT and for unlicensed groups.
            if (_ItemList.ProductInfo.Interface != "BT" && _ItemList.ProductInfo.Interface != "KKBT" && aGroup.IsLicensed)
            {
                ExportDetailTextPart(aSelectedProperty, aExtraInfoPath, aGroup.VariableList);
            }

            _XmlTextWriter.WriteEndElement();
        }

        private void ExportDescriptor(TMDDescriptorInfo[] aDescriptorInfoList)
        {
            // Writes one Descriptor element with its caption per entry. A null array writes
            // nothing.
            if (aDescriptorInfoList == null)
            {
                return;
            }
            foreach (TMDDescriptorInfo item in aDescriptorInfoList)
            {
                _XmlTextWriter.WriteStartElement("STLBBau", "Descriptor", "http://www.belnoro.de/STLB-Bau");
                _XmlTextWriter.WriteAttributeString("Caption", item.Caption);
                _XmlTextWriter.WriteEndElement();
            }
        }

        private void ExportDocumentNumber(TMDNormInfo[] aNormInfoList)
        {
            // Writes one DocumentNumber element with number and caption per norm entry. A null
            // array writes nothing.
            if (aNormInfoList == null)
            {
                return;
            }
            foreach (TMDNormInfo item in aNormInfoList)
            {
                _XmlTextWriter.WriteStartElement("STLBBau", "DocumentNumber", "http://www.belnoro.de/STLB-Bau");
                _XmlTextWriter.WriteAttributeString("Number", item.DocumentNumber);
                _XmlTextWriter.WriteAttributeString("Caption", item.DocumentCaption);
                _XmlTextWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Zu exportierende Kenndatum-Texte in die STLB-Bau Struktur schreiben
        /// </summary>
        /// <param name="aSelectedProperty">Aktuell zu exportierendes Kenndatum</param>
        /// <param name="aExtraInfoPath">Pfad für Medienobjekte</param>
        /// <param name="aVariableList">Zu verwendende Variablenliste</param>
        private void ExportDetailTextPart(TProperty aSelectedProperty, string aExtraInfoPath, TVariable[] aVariableList)
        {
            // A property without master data gets no text part.
            if (aSelectedProperty.MDProperty == null)
            {
                return;
            }

            // Straight text for value
            if (!aSelectedProperty.MDProperty.IsTextComplement && aSelectedProperty.MDProperty.Type != TPropertyType.Numeric)
            {
                // Quantity unit properties, and values with neither long text nor a line break,
                // produce no DetailTextPart at all, so no empty Text element is written.
                if (aSelectedProperty.MDProperty.Type == TPropertyType.QuantityUnitPropertyType)
                {
                    return;
                }
                else if (aSelectedProperty.SelectedMDPropertyValue.LongText == null && !aSelectedProperty.SelectedMDPropertyValue.LineBreak)
                {
                    return;
                }

                // A br comes before the span when the value asks for a line break, and both may
                // appear in the same Text.
                _XmlTextWriter.WriteStartElement("STLBBau", "DetailTextPart", "http://www.belnoro.de/STLB-Bau");
                _XmlTextWriter.WriteStartElement("STLBBau", "Text", "http://www.belnoro.de/STLB-Bau");
                if (aSelectedProperty.SelectedMDPropertyValue.LineBreak)
                {
                    _XmlTextWriter.WriteStartElement("STLBBau", "br", "http://www.belnoro.de/STLB-Bau");
                    _XmlTextWriter.WriteEndElement();
                }
                if (aSelectedProperty.SelectedMDPropertyValue.LongText != null)
                {
                    _XmlTextWriter.WriteStartElement("STLBBau", "span", "http://www.belnoro.de/STLB-Bau");
                    _XmlTextWriter.WriteString(aSelectedProperty.SelectedMDPropertyValue.LongText);
                    _XmlTextWriter.WriteEndElement();
                }

                // Images of the property and then of its value follow the text inside the same
                // Text element.
                this.ExportTextImageSTLBBau(aSelectedProperty.MDProperty.ExtraInfoList, aExtraInfoPath);
                this.ExportTextImageSTLBBau(aSelectedProperty.SelectedMDPropertyValue.ExtraInfoList, aExtraInfoPath);

                // Closes Text and then DetailTextPart, in the reverse order of opening.
                _XmlTextWriter.WriteEndElement();
                _XmlTextWriter.WriteEndElement();
            }

            // Special handling for textcomplements and numerics
            else
            {
                // Numeric properties are wrapped as TLongTextNumeric together with the group's
                // variables, other complements as TLongTextComplement. Both go through
                // ExportTextComplement in the STLB-Bau namespace, which also advances the shared
                // MarkLbl counter under version 3.1.
                _XmlTextWriter.WriteStartElement("STLBBau", "DetailTextPart", "http://www.belnoro.de/STLB-Bau");

                TLongTextComplexProperty longTextComplexProperty;
                if (aSelectedProperty.MDProperty.Type == TPropertyType.Numeric)
                {
                    longTextComplexProperty = new TLongTextNumeric(aSelectedProperty, aVariableList);
                }
                else
                {
                    longTextComplexProperty = new TLongTextComplement(aSelectedProperty);
                }

                this.ExportTextComplement(longTextComplexProperty, "http://www.belnoro.de/STLB-Bau");

                _XmlTextWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Zu exportierendes Bild in die STLB-Bau Struktur schreiben
        /// </summary>
        /// <param name="aExtraInfoList">Bilderliste</param>
        /// <param name="aExtraInfoPath">Pfad für Medienobjekte</param>
        private void ExportTextImageSTLBBau(TMDExtraInfo[] aExtraInfoList, string aExtraInfoPath)
        {
            // A null list writes nothing.
            if (aExtraInfoList == null)
            {
                return;
            }

            foreach (TMDExtraInfo item in aExtraInfoList)
            {
                // Non-image extra infos are skipped here; ExportExtraInfos writes them as
                // ExtraInfo elements.
                if (TExtraInfoType.IsImageType(item.Type))
                {
                    _XmlTextWriter.WriteStartElement("STLBBau", "Image", "http://www.belnoro.de/STLB-Bau");

                    // GIF and PNG keep their type string as the Type attribute, and JPG is written
                    // as image/jpeg. Any other image type gets no Type attribute.
                    switch (item.Type)
                    {
                        case TExtraInfoType.ImageGIF:
                        case TExtraInfoType.ImagePNG:
                            _XmlTextWriter.WriteAttributeString("Type", item.Type);
                            break;
                        case TExtraInfoType.ImageJPG:
                            _XmlTextWriter.WriteAttributeString("Type", "image/jpeg");
                            break;
                    }

                    if (item.Caption != null)
                    {
                        _XmlTextWriter.WriteAttributeString("Name", item.Caption);
                    }

                    _XmlTextWriter.WriteAttributeString("Encoding", "base64");
                    // The base64 content comes from the list filled through GetExtraInfoList. A
                    // null value, for an image that was not collected or not filled in, leaves an
                    // Image element with attributes only.
                    string base64 = (string)_Images[item];
                    if (base64 != null)
                    {
                        _XmlTextWriter.WriteString(base64);
                    }
                    _XmlTextWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Zu exportierende KalkulationsKenndatenLink-Informationen in die STLB-Bau Struktur schreiben
        /// </summary>
        /// <param name="aSelectedProperty">Aktuell zu exportierendes Kenndatum</param>
        private void ExportSTLBBauIDKAExtension(TProperty aSelectedProperty)
        {
            // Only for KA interfaces, and only for secondary properties with master data, which
            // are marked ForCalculation Yes.
            if (!TInterfaceType.IsKA(_ItemList.ProductInfo.Interface))
            {
                return;
            }
            if ((aSelectedProperty.MDProperty == null) || (!aSelectedProperty.MDProperty.IsSecondary))
            {
                return;
            }

            _XmlTextWriter.WriteStartElement("DBDKA", "STLBBauIDKAExtension", "http://www.belnoro.de/BELNORO-KA");
            _XmlTextWriter.WriteAttributeString("ForCalculation", "Yes");
            _XmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// Zu exportierenden Extras in die STLB-Bau Struktur schreiben
        /// </summary>
        /// <param name="aItem">Leistung mit Extras</param>
        /// <param name="aExtraInfoPath">Pfad für Medienobjekte</param>
        private void ExportSTLBBauExtension(TItem aItem, string aExtraInfoPath)
        {
            // IsComplete is written only for valid groups, IsValid always. Null captions are
            // skipped by CreateStringAttribute.
            _XmlTextWriter.WriteStartElement("STLBBau", "STLBBauExtension", "http://www.belnoro.de/STLB-Bau");

            if (aItem.Group.IsValid)
            {
                this.CreateBooleanAttribute("IsComplete", aItem.Group.IsComplete);
            }
            this.CreateBooleanAttribute("IsValid", aItem.Group.IsValid);

            this.CreateStringAttribute("WCtgCaption", aItem.Group.WorkCategoryLongText);
            this.CreateStringAttribute("GroupCaption", aItem.Group.Caption);

            // All attributes are already written at this point, so the annotation, extra infos,
            // base price, errors and license info follow as child elements.
            this.ExportExtraInfoAnnotation(aItem.Group.Annotation);
            this.ExportExtraInfos(aItem.Group.ExtraInfoList, aExtraInfoPath);

            this.ExportBELNOROPrice(aItem);
            this.ExportError(aItem);
            this.ExportLicenseInfo(aItem);

            // For templates the group descriptors and the caller's own descriptors for this item
            // are merged before writing.
            if (_bIsTemplateList)
            {
                // Copies the group descriptors into a new list, so captions can be appended
                // without changing the group. Each own caption becomes a TMDDescriptorInfo with
                // only Caption set. Contains uses that type's Equals, so whether a caption already
                // present is detected depends on that comparison.
                List<TMDDescriptorInfo> listDescriptors = new List<TMDDescriptorInfo>(aItem.Group.GetUsedGroupDescriptors());
                if (_OwnDescriptors != null)
                {
                    List<String> ownDescriptors = _OwnDescriptors.ContainsKey(aItem.ID) ? _OwnDescriptors[aItem.ID] : null;
                    if (ownDescriptors != null)
                    {
                        foreach (string description in ownDescriptors)
                        {
                            TMDDescriptorInfo info = new TMDDescriptorInfo();
                            info.Caption = description;
                            if (!listDescriptors.Contains(info))
                            {
                                listDescriptors.Add(info);
                            }
                        }
                    }
                }

                // Descriptors of each visible property's selected value come first, then the
                // merged group list. Text complements are skipped because they have no single
                // selected value.
                TProperty[] propList = aItem.Group.GetSelectedPropertyList(TPropertySortLongText.Instance);
                foreach (TProperty property in propList)
                {
                    if (property.IsVisible && !property.IsHidden && !property.MDProperty.IsTextComplement)
                    {
                        this.ExportDescriptor(property.SelectedMDPropertyValue.DescriptorInfoList);
                    }
                }
                this.ExportDescriptor(listDescriptors.ToArray());

                // Each 2006 DIN 276 assignment with a score of at least 100 adds its number and
                // caption joined by a space; number 330 with caption X gives "330 X".
                for (int i = 0; i < aItem.Group.MDDIN276Count; i++)
                {
                    TMDDIN276 mdDin276 = aItem.Group.GetMDDIN276(i);
                    if (aItem.Group.GetDIN276Score(i) >= 100)
                    {
                        if (mdDin276.Type.Equals("2006"))
                        {
                            _XmlTextWriter.WriteElementString("DIN276_2006_Caption", "http://www.belnoro.de/STLB-Bau", mdDin276.Number.ToString() + " " + mdDin276.Caption);
                        }
                    }
                }
            }

            // Non-template lists get the group descriptors from version 3.1 on. Templates have
            // already written them above.
            if (_GAEBVersion >= TGAEBVersion.v_3_1 && !_bIsTemplateList)
            {
                this.ExportDescriptor(aItem.Group.GetUsedGroupDescriptors());
            }
            _XmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes the annotation as a plain-text ExtraInfo whose Caption holds the text. A null
        /// annotation writes nothing.
        /// </summary>
        private void ExportExtraInfoAnnotation(String aAnnotation)
        {
            if (aAnnotation == null)
            {
                return;
            }

            _XmlTextWriter.WriteStartElement("STLBBau", "ExtraInfo", "http://www.belnoro.de/STLB-Bau");
            _XmlTextWriter.WriteAttributeString("Caption", aAnnotation);
            _XmlTextWriter.WriteAttributeString("Type", "text/plain");
            _XmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes non-image extra infos only; images are written inside the text by ExportTextImage
        /// and ExportTextImageSTLBBau.
        /// </summary>
        private void ExportExtraInfos(TMDExtraInfo[] aExtraInfoList, String aExtraInfoPath)
        {
            if (aExtraInfoList == null)
            {
                return;
            }

            foreach (TMDExtraInfo item in aExtraInfoList)
            {
                if (!TExtraInfoType.IsImageType(item.Type))
                {
                    _XmlTextWriter.WriteStartElement("STLBBau", "ExtraInfo", "http://www.belnoro.de/STLB-Bau");
                    _XmlTextWriter.WriteAttributeString("Caption", item.Caption);
                    _XmlTextWriter.WriteAttributeString("Type", "text/plain");

                    // The link is built by plain concatenation, so the path needs a trailing
                    // separator: "media/" with PDF file x.pdf gives "media/application_pdf/x.pdf".
                    // The URL type uses the file name itself as the link, and other types get an
                    // empty Link attribute.
                    if (item.FileName != null)
                    {
                        string link = String.Empty;
                        switch (item.Type)
                        {
                            case TExtraInfoType.ApplicationPDF:
                                link = aExtraInfoPath + @"application_pdf/" + item.FileName;
                                break;
                            case TExtraInfoType.TextHTML:
                                link = aExtraInfoPath + @"text_html/" + item.FileName;
                                break;
                            case TExtraInfoType.URL:
                                link = item.FileName;
                                break;
                        }
                        _XmlTextWriter.WriteAttributeString("Link", link);
                    }
                    _XmlTextWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Writes the unscaled middle base price with the level as a separate attribute;
        /// ExportUPandUPParts multiplies the two. KA interfaces and a zero price write nothing.
        /// </summary>
        private void ExportBELNOROPrice(TItem aItem)
        {
            double price = aItem.Group.GetPrice(TRB_BasiswerteType.mittel);
            if (TInterfaceType.IsKA(_ItemList.ProductInfo.Interface) || price == 0) return;

            _XmlTextWriter.WriteStartElement("STLBBau", "BELNOROPrice", "http://www.belnoro.de/STLB-Bau");
            _XmlTextWriter.WriteAttributeString("GrpID", aItem.Group.ID.ToString());
            _XmlTextWriter.WriteAttributeString("Caption", aItem.Group.Caption);
            // Infinity and NaN become "0". Other values go through XmlConvert, which uses the
            // invariant format, so 12.5 is written as "12.5".
            if (Double.IsInfinity(price) || Double.IsNaN(price))
            {
                _XmlTextWriter.WriteAttributeString("BasisPrice", "0");
            }
            else
            {
                _XmlTextWriter.WriteAttributeString("BasisPrice", XmlConvert.ToString(price));
            }
            _XmlTextWriter.WriteAttributeString("Currency", _ItemList.ProductInfo.Currency);
            _XmlTextWriter.WriteAttributeString("Level", XmlConvert.ToString(aItem.Group.Level));
            // Region attributes are written for a licensed regional price or for BT and KKBT, and
            // only when price settings with base values exist.
            if ((aItem.Group.IsLicensedRegioPrice || _ItemList.ProductInfo.Interface == "BT" || _ItemList.ProductInfo.Interface == "KKBT") && _PriceSettings.Basiswerte != null)
            {
                _XmlTextWriter.WriteAttributeString("PriceRegionId", _PriceSettings.Basiswerte.GetChainedIdForCurrentRegion());
                _XmlTextWriter.WriteAttributeString("PriceRegionCaption", _PriceSettings.Basiswerte.GetCurrentSettingBez());
            }
            _XmlTextWriter.WriteEndElement();
        }

        private void ExportError(TItem aItem)
        {
            // Group statuses come first, then item statuses, each as one Error element. A null
            // list is skipped.
            if (aItem.Group.StatusList != null)
            {
                foreach (TStatus status in aItem.Group.StatusList)
                {
                    ExportStatus(status);
                }
            }
            if (aItem.StatusList != null)
            {
                foreach (TStatus status in aItem.StatusList)
                {
                    ExportStatus(status);
                }
            }
        }

        private void ExportStatus(TStatus aStatus)
        {
            _XmlTextWriter.WriteStartElement("STLBBau", "Error", "http://www.belnoro.de/STLB-Bau");
            _XmlTextWriter.WriteAttributeString("Type", aStatus.GetStatusID.ToString());
            // Replace removes every CR LF followed by two spaces, joining wrapped message lines:
            // "a\r\n  b" becomes "ab".
            _XmlTextWriter.WriteAttributeString("Message", aStatus.Message.Replace("\r\n  ", String.Empty));
            _XmlTextWriter.WriteEndElement();
        }

        private void ExportLicenseInfo(TItem aItem)
        {
            // LicenceInfo is written only when at least one license applies. A text license adds
            // type TE, and a price license adds KA for KA interfaces and BP otherwise.
            if (aItem.Group.IsLicensed || aItem.Group.IsLicensedPrice)
            {
                _XmlTextWriter.WriteStartElement("STLBBau", "LicenceInfo", "http://www.belnoro.de/STLB-Bau");

                if (aItem.Group.IsLicensed)
                {
                    _XmlTextWriter.WriteStartElement("STLBBau", "Licence", "http://www.belnoro.de/STLB-Bau");
                    _XmlTextWriter.WriteAttributeString("LicenceType", "TE");
                    _XmlTextWriter.WriteEndElement();
                }

                if (aItem.Group.IsLicensedPrice)
                {
                    if (TInterfaceType.IsKA(_ItemList.ProductInfo.Interface))
                    {
                        _XmlTextWriter.WriteStartElement("STLBBau", "Licence", "http://www.belnoro.de/STLB-Bau");
                        _XmlTextWriter.WriteAttributeString("LicenceType", "KA");
                        _XmlTextWriter.WriteEndElement();
                    }
                    else
                    {
                        _XmlTextWriter.WriteStartElement("STLBBau", "Licence", "http://www.belnoro.de/STLB-Bau");
                        _XmlTextWriter.WriteAttributeString("LicenceType", "BP");
                        _XmlTextWriter.WriteEndElement();
                    }
                }
                _XmlTextWriter.WriteEndElement();
            }
        }

        private void ExportQtyMathTerm(TItem aItem)
        {
            // Only for BT, KKBT and KE2, and only from the first variable of type TLGMenge. If
            // that variable has no expression, nothing is written and later variables are not
            // checked.
            if (_ItemList.ProductInfo.Interface != "BT" && _ItemList.ProductInfo.Interface != "KKBT" && _ItemList.ProductInfo.Interface != "KE2")
            {
                return;
            }

            if (aItem.Group.VariableList == null)
            {
                return;
            }

            foreach (TVariable var in aItem.Group.VariableList)
            {
                if (var.MDVariable.Type == TVariableType.TLGMenge)
                {
                    if (var.Expression == null)
                    {
                        return;
                    }

                    _XmlTextWriter.WriteStartElement("DBDBT", "QtyMathTerm", "http://www.belnoro.de/BELNORO-BT");
                    _XmlTextWriter.WriteString(var.Expression);
                    _XmlTextWriter.WriteEndElement();
                    return;
                }
            }
        }

        private void ExportRemark(TItem aItem, string aExtraInfoPath)
        {
            // A remark carries only its ID and the description, without quantity, unit or price.
            _XmlTextWriter.WriteStartElement("Remark", "http://www.gaeb.de/GAEB_DA_XML/200407");
            _XmlTextWriter.WriteAttributeString("ID", aItem.ID);
            this.ExportDescription(aItem, aExtraInfoPath);
            _XmlTextWriter.WriteEndElement();
        }

        private void ExportSumDescr(int aIndexOfItem, string aExtraInfoPath)
        {
            TItem item = _ItemList.GetItem(aIndexOfItem);
            // Only sum descriptions get the SumDescr flag and nested sub descriptions.
            if (!item.Group.IsSumDescr)
            {
                return;
            }

            _XmlTextWriter.WriteElementString("SumDescr", "http://www.gaeb.de/GAEB_DA_XML/200407", "Yes");

            // Nests the sub descriptions that directly follow, stopping at the first entry that is
            // not one or at the end of the list. Example: in [A sum, B sub, C sub, D], B and C are
            // written inside A and D ends the run.
            for (int i = aIndexOfItem + 1; i < _ItemList.Count; i++)
            {
                TItem subItem = _ItemList.GetItem(i);

                if (!subItem.Group.IsSubDescr)
                {
                    break;
                }

                ExportSubDescr(subItem, aExtraInfoPath);
            }
        }

        private void ExportSubDescr(TItem aItem, string aExtraInfoPath)
        {
            _XmlTextWriter.WriteStartElement("SubDescr", "http://www.gaeb.de/GAEB_DA_XML/200407");
            // SubDNo is the sub item's RNoPart, followed by its full description.
            _XmlTextWriter.WriteElementString("SubDNo", "http://www.gaeb.de/GAEB_DA_XML/200407", aItem.RNoPart);
            this.ExportDescription(aItem, aExtraInfoPath);
            _XmlTextWriter.WriteEndElement();
        }

        private void ExportItemExtension(TItem aItem)
        {
            // Written only for KA interfaces with a licensed group that has a subgroup list.
            if (!TInterfaceType.IsKA(_ItemList.ProductInfo.Interface))
            {
                return;
            }

            if (!aItem.Group.IsLicensed)
            {
                return;
            }

            if (aItem.Group.SubGroupList == null)
            {
                return;
            }

            _XmlTextWriter.WriteStartElement("DBDKA", "ItemExtension", "http://www.belnoro.de/BELNORO-KA");

            // The ItemExtension element is written even when GetSubGroupGroups returns null.
            // Subgroups are dispatched by type, both KGR_S and KGR_P become SonstigeKosten, and
            // other types produce nothing.
            TGroup[] subGroupList = aItem.Group.GetSubGroupGroups();

            if (subGroupList != null)
            {
                foreach (TGroup subGroup in subGroupList)
                {
                    switch (subGroup.GroupType)
                    {
                        case TGroupType.PRG:
                            this.ExportMaterial(subGroup);
                            break;
                        case TGroupType.KGR_Z:
                            this.ExportZeitwert(subGroup);
                            break;
                        case TGroupType.KGR_ML:
                            this.ExportMaschinelleLeistung(subGroup);
                            break;
                        case TGroupType.KGR_RSV:
                            this.ExportBauhilfsstoff(subGroup);
                            break;
                        case TGroupType.KGR_S:
                        case TGroupType.KGR_P:
                            this.ExportSonstigeKosten(subGroup);
                            break;
                    }
                }
            }

            _XmlTextWriter.WriteEndElement();
        }

        private void ExportMaterial(TGroup aGroup)
        {
            // Numbers are formatted by XmlConvert in the invariant format. The base price is
            // written unscaled, with the level as Niveau.
            _XmlTextWriter.WriteStartElement("DBDKA", "Material", "http://www.belnoro.de/BELNORO-KA");
            _XmlTextWriter.WriteAttributeString("GrpID", aGroup.ID.ToString());
            _XmlTextWriter.WriteAttributeString("GrpBez", aGroup.Caption);
            _XmlTextWriter.WriteAttributeString("Menge", XmlConvert.ToString(aGroup.Quantity));
            _XmlTextWriter.WriteAttributeString("ME", aGroup.Unit);
            _XmlTextWriter.WriteAttributeString("BasisPreis", XmlConvert.ToString(aGroup.GetPrice(TRB_BasiswerteType.mittel)));
            _XmlTextWriter.WriteAttributeString("Niveau", XmlConvert.ToString(aGroup.Level));
            _XmlTextWriter.WriteAttributeString("Waehrung", _ItemList.ProductInfo.Currency);
            _XmlTextWriter.WriteAttributeString("Bez", aGroup.GenerateMaterialDescription());
            _XmlTextWriter.WriteAttributeString("ArtikelNummer", aGroup.GenerateArticelNumber());

            // Uses the view sort order, not the long text order. Only text-forming properties are
            // listed, and their attributes are written only where master data or a selected value
            // exists.
            TProperty[] propList = aGroup.GetSelectedPropertyList(TPropertySortView.Instance);
            foreach (TProperty selectedProperty in propList)
            {
                if (selectedProperty.IsTextForming)
                {
                    _XmlTextWriter.WriteStartElement("DBDKA", "PropertyValue", "http://www.belnoro.de/BELNORO-KA");
                    if (selectedProperty.MDProperty != null)
                    {
                        _XmlTextWriter.WriteAttributeString("PropertyID", selectedProperty.MDProperty.PropertyID.ToString());
                        _XmlTextWriter.WriteAttributeString("PropertyCaption", selectedProperty.MDProperty.Caption);
                    }
                    if (selectedProperty.SelectedMDPropertyValue != null)
                    {
                        _XmlTextWriter.WriteAttributeString("ValueID", selectedProperty.SelectedMDPropertyValue.ID.ToString());
                        _XmlTextWriter.WriteAttributeString("ValueCaption", selectedProperty.SelectedMDPropertyValue.ShortTextScreen);
                    }
                    _XmlTextWriter.WriteEndElement();
                }
            }

            _XmlTextWriter.WriteEndElement();
        }

        private void ExportZeitwert(TGroup aGroup)
        {
            // The quantity is written as the time value and the unit as the time unit.
            _XmlTextWriter.WriteStartElement("DBDKA", "Zeitwert", "http://www.belnoro.de/BELNORO-KA");
            _XmlTextWriter.WriteAttributeString("GrpID", aGroup.ID.ToString());
            _XmlTextWriter.WriteAttributeString("Bez", aGroup.Caption);
            _XmlTextWriter.WriteAttributeString("Zeit", XmlConvert.ToString(aGroup.Quantity));
            _XmlTextWriter.WriteAttributeString("Zeiteinheit", aGroup.Unit);
            _XmlTextWriter.WriteEndElement();
        }

        private void ExportMaschinelleLeistung(TGroup aGroup)
        {
            // Writes the machine's daily figures as they come from the group, and the quantity as
            // its daily output.
            _XmlTextWriter.WriteStartElement("DBDKA", "MaschinelleLeistung", "http://www.belnoro.de/BELNORO-KA");
            _XmlTextWriter.WriteAttributeString("GrpID", aGroup.ID.ToString());
            _XmlTextWriter.WriteAttributeString("Bez", aGroup.Caption);
            _XmlTextWriter.WriteAttributeString("AVR_je_Arbeitstag", XmlConvert.ToString(aGroup.AVRPerWorkDay));
            _XmlTextWriter.WriteAttributeString("BetriebsStd_je_Arbeitstag", XmlConvert.ToString(aGroup.OperationHoursPerWorkDay));
            _XmlTextWriter.WriteAttributeString("Betriebsstoffe_je_Arbeitstag", XmlConvert.ToString(aGroup.MaterialPerWorkDay));
            _XmlTextWriter.WriteAttributeString("LohnStd_je_BetriebsStd", XmlConvert.ToString(aGroup.WageHoursPerOperationHour));
            _XmlTextWriter.WriteAttributeString("Tagesleistung", XmlConvert.ToString(aGroup.Quantity));
            _XmlTextWriter.WriteAttributeString("Waehrung", _ItemList.ProductInfo.Currency);
            _XmlTextWriter.WriteEndElement();
        }

        private void ExportBauhilfsstoff(TGroup aGroup)
        {
            // Same attributes as a material, without description, article number or property
            // values.
            _XmlTextWriter.WriteStartElement("DBDKA", "Bauhilfsstoff", "http://www.belnoro.de/BELNORO-KA");
            _XmlTextWriter.WriteAttributeString("GrpID", aGroup.ID.ToString());
            _XmlTextWriter.WriteAttributeString("Bez", aGroup.Caption);
            _XmlTextWriter.WriteAttributeString("Menge", XmlConvert.ToString(aGroup.Quantity));
            _XmlTextWriter.WriteAttributeString("ME", aGroup.Unit);
            _XmlTextWriter.WriteAttributeString("BasisPreis", XmlConvert.ToString(aGroup.GetPrice(TRB_BasiswerteType.mittel)));
            _XmlTextWriter.WriteAttributeString("Waehrung", _ItemList.ProductInfo.Currency);
            _XmlTextWriter.WriteAttributeString("Niveau", XmlConvert.ToString(aGroup.Level));
            _XmlTextWriter.WriteEndElement();
        }

        private void ExportSonstigeKosten(TGroup aGroup)
        {
            // Writes the quantity, unit, level, unscaled base price and currency of the subgroup.
            _XmlTextWriter.WriteStartElement("DBDKA", "SonstigeKosten", "http://www.belnoro.de/BELNORO-KA");
            _XmlTextWriter.WriteAttributeString("GrpID", aGroup.ID.ToString());
            _XmlTextWriter.WriteAttributeString("Bez", aGroup.Caption);
            _XmlTextWriter.WriteAttributeString("Menge", XmlConvert.ToString(aGroup.Quantity));
            _XmlTextWriter.WriteAttributeString("ME", aGroup.Unit);
            _XmlTextWriter.WriteAttributeString("Niveau", XmlConvert.ToString(aGroup.Level));
            _XmlTextWriter.WriteAttributeString("BasisPreis", XmlConvert.ToString(aGroup.GetPrice(TRB_BasiswerteType.mittel)));
            _XmlTextWriter.WriteAttributeString("Waehrung", _ItemList.ProductInfo.Currency);
            _XmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// Zu exportierenden Langtext der Leistung als GAEB-Langtext in die GAEB-Struktur schreiben
        /// </summary>
        /// <param name="aItem">Leistung mit Kenndaten</param>
        private void ExportCompleteText(TItem aItem)
        {
            // CompleteText starts with the owner and bidder flags when they apply, then holds
            // DetailTxt followed by OutlineText.
            _XmlTextWriter.WriteStartElement("CompleteText", "http://www.gaeb.de/GAEB_DA_XML/200407");

            TProperty[] propList = aItem.Group.GetSelectedPropertyList(TPropertySortLongText.Instance);
            if (propList.Length > 0)
            {
                // ComplTSA is set when any visible property is an owner text complement, ComplTSB
                // when any is a bidder text complement. An empty property list sets neither flag.
                bool bHasAusschreibender = false;
                bool bHasBieter = false;

                foreach (TProperty property in propList)
                {
                    if (property.MDProperty != null)
                    {
                        if (property.MDProperty.Type == TPropertyType.TextComplementTypeOwner && !property.IsHidden && !bHasAusschreibender)
                        {
                            bHasAusschreibender = true;
                        }
                        if (property.MDProperty.Type == TPropertyType.TextComplementTypeBidder && !property.IsHidden && !bHasBieter)
                        {
                            bHasBieter = true;
                        }
                    }
                }

                if (bHasAusschreibender)
                {
                    _XmlTextWriter.WriteElementString("ComplTSA", "http://www.gaeb.de/GAEB_DA_XML/200407", "Yes");
                }
                if (bHasBieter)
                {
                    _XmlTextWriter.WriteElementString("ComplTSB", "http://www.gaeb.de/GAEB_DA_XML/200407", "Yes");
                }
            }

            this.ExportDetailTxt(aItem);
            this.ExportOutlineText(aItem);

            _XmlTextWriter.WriteEndElement();
        }

        private void ExportLongTextNotReferenceItem(TLongTextList longTextList)
        {
            // AtomizeSimpleProperties runs before Parts is read, so the loop sees the list as it
            // is after that step.
            longTextList.AtomizeSimpleProperties();

            bool bIsTextOpen = false;

            // The counter restarts here, so complements in the GAEB detail text are numbered from
            // 1 even though the STLB-Bau parts written earlier for the same item already advanced
            // it.
            _TextComplementNumber = 0;

            foreach (TLongTextObject lto in longTextList.Parts)
            {
                // For BT and KKBT only numeric parts are written; every other part is skipped.
                if ((_ItemList.ProductInfo.Interface != "BT" && _ItemList.ProductInfo.Interface != "KKBT") || lto is TLongTextNumeric)
                {
                    if (lto is TLongTextComplexProperty)
                    {
                        // An open Text run is closed before each complement, so complements sit
                        // beside Text elements rather than inside them. Example: parts [text,
                        // complement, text] give Text, TextComplement, Text.
                        if (bIsTextOpen)
                        {
                            _XmlTextWriter.WriteEndElement(); // Text
                            bIsTextOpen = false;
                        }

                        this.ExportTextComplement((TLongTextComplexProperty)lto, "http://www.gaeb.de/GAEB_DA_XML/200407");
                    }
                    else
                    {
                        List<TLongTextAtom> atoms = lto.GetAsAtomList();

                        foreach (TLongTextAtom atom in atoms)
                        {
                            // A Text element is opened only when an atom needs it, so consecutive
                            // plain parts share one Text.
                            if (!bIsTextOpen)
                            {
                                _XmlTextWriter.WriteStartElement("Text", "http://www.gaeb.de/GAEB_DA_XML/200407");
                                bIsTextOpen = true;
                            }

                            this.ExportLongTextAtom(atom, "http://www.gaeb.de/GAEB_DA_XML/200407");
                        }
                    }
                }
            }

            // Closes the last run, if one is still open.
            if (bIsTextOpen)
            {
                _XmlTextWriter.WriteEndElement(); // Text
            }
        }

        private void ExportLongTextReferenceItem(TItem item)
        {
            // The first list combines the item's group with the referenced item's group. The
            // second holds the item's group alone and is used to find complements missing from the
            // first.
            TLongTextList longTextList = new TLongTextList(item.Group, item.ReferenceItem.Group);
            TLongTextList longTextListElement = new TLongTextList(item.Group);

            bool isTextOpen = false;

            // Restarts MarkLbl numbering, just as for items without a reference.
            _TextComplementNumber = 0;

            foreach (TLongTextObject lto in longTextList.Parts)
            {
                if (lto is TLongTextComplexProperty)
                {
                    if (isTextOpen)
                    {
                        _XmlTextWriter.WriteEndElement(); // Text
                        isTextOpen = false;
                    }

                    this.ExportTextComplement((TLongTextComplexProperty)lto, "http://www.gaeb.de/GAEB_DA_XML/200407");
                }
                else
                {
                    List<TLongTextAtom> atoms = lto.GetAsAtomList();

                    foreach (TLongTextAtom atom in atoms)
                    {
                        if (!isTextOpen)
                        {
                            _XmlTextWriter.WriteStartElement("Text", "http://www.gaeb.de/GAEB_DA_XML/200407");
                            isTextOpen = true;
                        }

                        this.ExportLongTextAtom(atom, "http://www.gaeb.de/GAEB_DA_XML/200407");
                    }
                }
            }

            // Complements of the item's own group that are absent from the combined list, matched
            // by property ID and index, are added afterwards. From version 3.1 on, only numeric
            // ones are added, as empty elements without caption, body or tail text.
            foreach (TLongTextObject lto in longTextListElement.Parts)
            {
                if (lto is TLongTextComplexProperty)
                {
                    TLongTextPropertyBase lProperty = lto as TLongTextPropertyBase;
                    if (longTextList.Parts.FirstOrDefault(p => p is TLongTextPropertyBase && ((TLongTextPropertyBase)p).PropertyInfo.ID == lProperty.PropertyInfo.ID && ((TLongTextPropertyBase)p).PropertyInfo.Index == lProperty.PropertyInfo.Index) == null)
                    {
                        if (lto is TLongTextNumeric && _GAEBVersion >= TGAEBVersion.v_3_1)
                        {
                            if (isTextOpen)
                            {
                                _XmlTextWriter.WriteEndElement(); // Text
                                isTextOpen = false;
                            }

                            this.ExportTextComplement((TLongTextComplexProperty)lto, "http://www.gaeb.de/GAEB_DA_XML/200407", true);
                        }
                    }
                }
            }

            if (isTextOpen)
            {
                _XmlTextWriter.WriteEndElement(); // Text
            }
        }

        private void ExportDetailTxt(TItem aItem)
        {
            _XmlTextWriter.WriteStartElement("DetailTxt", "http://www.gaeb.de/GAEB_DA_XML/200407");

            // Items with a reference item merge its long text; all others use their own group
            // only.
            if (aItem.ReferenceItem == null)
            {
                TLongTextList longTextList = new TLongTextList(aItem.Group);
                this.ExportLongTextNotReferenceItem(longTextList);
            }
            else
            {
                this.ExportLongTextReferenceItem(aItem);
            }

            // Images follow the long text: those of the group first, then those of each property
            // and its selected value. Each image gets its own Text wrapper.
            if (aItem.Group.ExtraInfoList != null)
            {
                ExportTextImage(aItem.Group.ExtraInfoList);
            }

            TProperty[] propList = aItem.Group.GetSelectedPropertyList(TPropertySortLongText.Instance);

            foreach (TProperty property in propList)
            {
                if (property.MDProperty != null && property.MDProperty.ExtraInfoList != null)
                {
                    ExportTextImage(property.MDProperty.ExtraInfoList);
                }
                if (property.SelectedMDPropertyValue != null && property.SelectedMDPropertyValue.ExtraInfoList != null)
                {
                    ExportTextImage(property.SelectedMDPropertyValue.ExtraInfoList);
                }
            }

            _XmlTextWriter.WriteEndElement();
        }
        
        /// <summary>
        /// Zu exportierenden Textlemente in die Text-Structure-Auszeichnungssprache (GEML) schreiben
        /// </summary>
        /// <param name="aLTComplexObject">Kenndatum</param>
        private void ExportTextComplement(TLongTextComplexProperty aLTComplexObject, String aNamespace, bool asEmptyElement = false)
        {
            // Writes the complement in the given namespace, so it serves both the GAEB detail text
            // and the STLB-Bau detail text parts.
            _XmlTextWriter.WriteStartElement("TextComplement", aNamespace);
            // From version 3.1 on, MarkLbl is the running number, so three complements get 1, 2
            // and 3. Before 3.1 it is the property ID, and ArtChrIdent is written only from 3.1
            // on.
            if (_GAEBVersion >= TGAEBVersion.v_3_1)
            {
                _TextComplementNumber++;
                _XmlTextWriter.WriteAttributeString("MarkLbl", _TextComplementNumber.ToString());
            }
            else
            {
                _XmlTextWriter.WriteAttributeString("MarkLbl", aLTComplexObject.PropertyInfo.ID.ToString());
            }
            // Kind is omitted when it is Unknown, and Empty Yes is added for empty complements.
            if (aLTComplexObject.Kind != TLongTextComplexProperty.enumKind.Unknown)
            {
                _XmlTextWriter.WriteAttributeString("Kind", aLTComplexObject.Kind.ToString());
            }

            if (aLTComplexObject.IsEmpty)
            {
                _XmlTextWriter.WriteAttributeString("Empty", "Yes");
            }

            if (_GAEBVersion >= TGAEBVersion.v_3_1)
            {
                _XmlTextWriter.WriteAttributeString("ArtChrIdent", aLTComplexObject.PropertyInfo.ID.ToString());
            }

            _XmlTextWriter.WriteStartElement("ComplCaption", aNamespace);
            // In the STLB-Bau namespace a br starts the caption, except for empty elements.
            if (aNamespace == "http://www.belnoro.de/STLB-Bau" && !asEmptyElement)
            {
                _XmlTextWriter.WriteStartElement("STLBBau", "br", aNamespace);
                _XmlTextWriter.WriteEndElement();
            }

            // Caption, body and tail text are left out for BT and KKBT and for empty elements, but
            // ComplCaption, ComplBody and ComplTail are still written, as empty elements if
            // needed.
            if (_ItemList.ProductInfo.Interface != "BT" && _ItemList.ProductInfo.Interface != "KKBT" && !asEmptyElement)
            {
                this.ExportLongTextAtom(aLTComplexObject.Caption, aNamespace);
            }

            _XmlTextWriter.WriteEndElement(); // ComplCaption

            // From version 3.1 on, numeric complements also carry their value in invariant format
            // in ComplBodyDec, placed between caption and body.
            if (aLTComplexObject is TLongTextNumeric && _GAEBVersion >= TGAEBVersion.v_3_1)
            {
                TLongTextNumeric aLTNumeric = aLTComplexObject as TLongTextNumeric;
                _XmlTextWriter.WriteStartElement("ComplBodyDec", aNamespace);
                _XmlTextWriter.WriteAttributeString("Value", XmlConvert.ToString(aLTNumeric.NumericValue));
                _XmlTextWriter.WriteEndElement();
            }

            _XmlTextWriter.WriteStartElement("ComplBody", aNamespace);
            if (_ItemList.ProductInfo.Interface != "BT" && _ItemList.ProductInfo.Interface != "KKBT" && !asEmptyElement)
            {
                foreach (TLongTextAtom atom in aLTComplexObject.GetBodyAsAtomList())
                {
                    this.ExportLongTextAtom(atom, aNamespace);
                }
            }

            _XmlTextWriter.WriteEndElement();

            _XmlTextWriter.WriteStartElement("ComplTail", aNamespace);
            if (_ItemList.ProductInfo.Interface != "BT" && _ItemList.ProductInfo.Interface != "KKBT" && !asEmptyElement && aLTComplexObject.Tail != null)
            {
                foreach (TLongTextAtom atom in aLTComplexObject.Tail)
                {
                    this.ExportLongTextAtom(atom, aNamespace);
                }
            }
            _XmlTextWriter.WriteEndElement(); // ComplTail

            _XmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// Zu exportierendes Langtext-Atom in die Text-Structure-Auszeichnungssprache (GEML) schreiben
        /// </summary>
        /// <param name="aLongTextAtom">Langtext-Atom</param>
        private void ExportLongTextAtom(TLongTextAtom aLongTextAtom, String aNamespace)
        {
            // A null atom writes nothing. Otherwise the atom supplies both the element name and
            // its content.
            if (aLongTextAtom != null)
            {
                _XmlTextWriter.WriteElementString(aLongTextAtom.XmlEntityName, aNamespace, aLongTextAtom.XmlEntityContent);
            }
        }

        /// <summary>
        /// Zu exportierendes Bild in die GAEB Struktur schreiben
        /// </summary>
        /// <param name="aExtraInfoList">Bilderliste</param>
        private void ExportTextImage(TMDExtraInfo[] aExtraInfoList)
        {
            // Each image is wrapped in its own Text element inside the detail text. Its base64
            // content is looked up in the list filled through GetExtraInfoList.
            if (aExtraInfoList == null)
            {
                return;
            }

            foreach (TMDExtraInfo item in aExtraInfoList)
            {
                if (TExtraInfoType.IsImageType(item.Type))
                {
                    _XmlTextWriter.WriteStartElement("Text", "http://www.gaeb.de/GAEB_DA_XML/200407");
                    _XmlTextWriter.WriteStartElement("Image", "http://www.gaeb.de/GAEB_DA_XML/200407");

                    switch (item.Type)
                    {
                        case TExtraInfoType.ImageGIF:
                        case TExtraInfoType.ImagePNG:
                            // GIF and PNG keep their type string, JPG becomes image/jpeg, and
                            // other image types get no Type attribute.
                            _XmlTextWriter.WriteAttributeString("Type", item.Type);
                            break;
                        case TExtraInfoType.ImageJPG:
                            _XmlTextWriter.WriteAttributeString("Type", "image/jpeg");
                            break;
                    }

                    if (item.Caption != null)
                    {
                        _XmlTextWriter.WriteAttributeString("Name", item.Caption);
                    }

                    _XmlTextWriter.WriteAttributeString("Encoding", "base64");
                    _XmlTextWriter.WriteString((string)_Images[item]);
                    _XmlTextWriter.WriteEndElement();
                    _XmlTextWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Zu exportierende Leistung, als eine GAEB-Kurztextzeile in die GAEB-Struktur schreiben
        /// </summary>
        /// <param name="aItem">Leistung</param>
        private void ExportOutlineText(TItem aItem)
        {
            // OutlTxt is always written. TextOutlTxt with a span holding the short text follows
            // only when the group has a short text.
            _XmlTextWriter.WriteStartElement("OutlineText", "http://www.gaeb.de/GAEB_DA_XML/200407");

            _XmlTextWriter.WriteStartElement("OutlTxt", "http://www.gaeb.de/GAEB_DA_XML/200407");
            string shortText = aItem.Group.GetShortText();

            if (shortText != null)
            {
                _XmlTextWriter.WriteStartElement("TextOutlTxt", "http://www.gaeb.de/GAEB_DA_XML/200407");
                _XmlTextWriter.WriteElementString("span", "http://www.gaeb.de/GAEB_DA_XML/200407", shortText);
                _XmlTextWriter.WriteEndElement();
            }
            _XmlTextWriter.WriteEndElement();

            _XmlTextWriter.WriteEndElement();
        }
        #region Hilfsfunktionen

        /// <summary>
        /// Writes the boolean as "Yes" or "No", the spelling used for every flag in this export.
        /// </summary>
        private void CreateBooleanAttribute(String aName, Boolean aValue)
        {
            if (aValue)
            {
                _XmlTextWriter.WriteAttributeString(aName, "Yes");
            }
            else
            {
                _XmlTextWriter.WriteAttributeString(aName, "No");
            }
        }

        /// <summary>
        /// A null value writes no attribute at all, not an empty one.
        /// </summary>
        private void CreateStringAttribute(String aName, String aValue)
        {
            if (aValue != null)
            {
                _XmlTextWriter.WriteAttributeString(aName, aValue);
            }
        }

        #endregion
    }
}
