using System;
using System.Collections.Generic;

using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic
{
  [Serializable()]
  public class TLongTextList
  {
    public List<TLongTextObject> Parts = new List<TLongTextObject>();

    /// <summary>
    ///   Konstruiert eine Langtextliste anhand der selektierten Eigenschaften.
    /// </summary>
    /// <param name = "aGroup">Die Gruppe, deren Selektion für den kompletten Langtext herangezogen wird.</param>
    public TLongTextList(TGroup aGroup)
    {
      GetLongText(aGroup, null);
    }

    public List<TLongTextAtom> GetAsAtomList()
    {
      List<TLongTextAtom> result = new List<TLongTextAtom>();

      foreach (TLongTextObject longTextObject in Parts)
      {
        result.AddRange(longTextObject.GetAsAtomList());
      }
      // Spans are joined across part boundaries, so the last span of one part and the first span
      // of the next become one atom.
      JoinSpans(result);

      return result;
    }

    /// <summary>
    ///   Konstruiert eine Langtextliste anhand einer Referenzgruppe und der selektierten Eigenschaften.
    /// </summary>
    /// <param name = "aGroup">Die Gruppe, deren spezifische selektierte Eigenschaften für den vervollständigenden Anteil auf dem Langtext herangezogen werden.</param>
    /// <param name = "aRefGroup">Die Referenzgruppe, deren komplette selektierte
    ///   Eigenschaften und Werte für die Vervollständigung herangezogen werden.</param>
    public TLongTextList(TGroup aGroup, TGroup aRefGroup)
    {
      GetLongText(aGroup, aRefGroup);
    }

    public int Count
    {
      get { return Parts.Count; }
    }

    private void AddPart(TProperty aSelectedProperty, TVariable[] aVariableList)
    {
      // Properties without master data, and hidden or invisible ones, add nothing.
      if (aSelectedProperty.MDProperty == null)
      {
        return;
      }
      if (aSelectedProperty.IsHidden)
      {
        return;
      }
      if (!aSelectedProperty.IsVisible)
      {
        return;
      }
      // Complements and numeric properties start on a new line, except as the first part, so the
      // text never begins with a break.
      if (aSelectedProperty.MDProperty.IsTextComplement)
      {
        if (Parts.Count > 0)
        {
          Parts.Add(new TLongTextBreak());
        }
        Parts.Add(new TLongTextComplement(aSelectedProperty));
        return;
      }
      if (aSelectedProperty.MDProperty.Type == TPropertyType.Numeric)
      {
        if (Parts.Count > 0)
        {
          Parts.Add(new TLongTextBreak());
        }
        Parts.Add(new TLongTextNumeric(aSelectedProperty, aVariableList));
        return;
      }

      //normale Eigenschaft:
      string longText = aSelectedProperty.SelectedMDPropertyValue.LongText;
      // A value without long text is kept only when it asks for a line break. Otherwise it adds
      // nothing.
      if (longText == null)
      {
        bool LineBreak = aSelectedProperty.SelectedMDPropertyValue.LineBreak;
        if (!LineBreak)
        {
          return;
        }
      }

      int lastPartIndex = Parts.Count;
      // Text following a complement always starts on a new line, whatever the value's own
      // LineBreak says.
      bool lastPartIsComplement = (lastPartIndex > 0) && (Parts[lastPartIndex - 1] is TLongTextComplement);
      bool lineBreak = lastPartIsComplement || aSelectedProperty.SelectedMDPropertyValue.LineBreak;
      Parts.Add(new TLongTextSimpleProperty(aSelectedProperty, lineBreak, longText));
    }

    private void AddNotLicensedPart()
    {
      Parts.Add(new TLongTextSpan("Der Langtext wird nicht übergeben, da für diese Leistungsbeschreibung keine Lizenz installiert ist."));
    }

    private void GetLongText(TGroup aGroup, TGroup aRefGroup)
    {
      // Without a licence no property text is produced. Only a TLG group that is not missing gets
      // the notice, and all others stay empty.
      if (aGroup.IsLicensed)
      {
        if (aRefGroup == null)
        {
          TProperty[] selectedPropertyList = aGroup.GetSelectedPropertyList(TPropertySortLongText.Instance);
          if (selectedPropertyList != null)
          {
            // Quantity-unit properties are excluded here, because AddPart does not check for them.
            foreach (TProperty selectedProperty in selectedPropertyList)
            {
              // Belegungstyp Abrechnungseinheit niemals berücksichtigen
              if (selectedProperty.MDProperty.Type != TPropertyType.QuantityUnitPropertyType)
              {
                // Hinweis: AddPart selbst programmiert so, dass hier nur ausgewählte nicht ausgeblendete Eigenschaften aufgenommen werden. 
                //          Wenn das mal geändert wird, unbedingt den Code auch hier ändern.
                AddPart(selectedProperty, aGroup.VariableList);
              }
            }
          }
        }
        else
        {
          // es ist eine Referenzgruppe angegeben worden --> dies ist für Produkttexterweiterungsleistungen

          List<TProperty> extendedProperties = new List<TProperty>();

          // Wenn die Gruppen unterschiedlich viele Eigenschaften haben, wird sofort abgebrochen
          if (aGroup.MDPropertyCount != aRefGroup.MDPropertyCount)
          {
            // With different counts the list stays empty and no sentence end is added.
            return;
          }

          // Alle Gruppeneigenschaften nach besonderen Eigenschaften , derer Wert durch Vervollständigung bestimmt wird, durchlaufen
          for (int lPropertyIndex = 0; lPropertyIndex < aGroup.MDPropertyCount; lPropertyIndex++)
          {
            // Properties are compared by position, so both groups must list them in the same
            // order. A property selected in aGroup but unselected or hidden in the reference group
            // is always taken as an extension.
            TProperty refProduktInfoProperty = aRefGroup.PropertyList[lPropertyIndex];
            TProperty produktInfoProperty = aGroup.PropertyList[lPropertyIndex];

            // Beleungstyp Abrechnungseinheit niemals berücksichtigen
            if (refProduktInfoProperty.MDProperty.Type != TPropertyType.QuantityUnitPropertyType)
            {
              // darauf achten, dass die Komponenten auf welcher Seite auch immer ausgeblendet oder nicht ausgeblendet sind nicht 
              // als vervollständigungskandidat in Betracht kommen  
              if (produktInfoProperty.IsSelected && !produktInfoProperty.IsHidden)
              {
                // ist Langtextvervollständigungsmerkmal
                if (refProduktInfoProperty.IsSelected && !refProduktInfoProperty.IsHidden)
                {
                  if (refProduktInfoProperty.MDProperty.IsTextComplement)
                  {
                    if (refProduktInfoProperty.LongTextBody == produktInfoProperty.LongTextBody)
                    {
                      // ist gleich --> nicht weiter beachten
                      continue;
                    }
                  }
                  else
                  {
                    // numerischer Wert
                    if (refProduktInfoProperty.MDProperty.Type == TPropertyType.Numeric)
                    {
                      TVariable refVariable = aRefGroup.VariableList[refProduktInfoProperty.MDProperty.VariableIndex];
                      TVariable produktInfoVariable = aGroup.VariableList[produktInfoProperty.MDProperty.VariableIndex];

                      if (refVariable.Value == produktInfoVariable.Value)
                      {
                        // ist gleich --> nicht weiter beachten
                        continue;
                      }
                    }
                    // normale Eigenschaft
                    else
                    {
                      if (refProduktInfoProperty.SelectedMDPropertyValue.LongText == produktInfoProperty.SelectedMDPropertyValue.LongText)
                      {
                        // ist gleich --> nicht weiter beachten
                        continue;
                      }
                    }
                  }
                }

                // wenn man bis hier kommt, ist die Eigenschaft bei aGroup anders als bei aRefGroup oder nicht bei aRefGroup vorhanden
                // --> merken
                extendedProperties.Add(produktInfoProperty);
              }
            }
          }

          // merkten Eigenschaften nach der Sortierung auf dem Langtext sortieren
          extendedProperties.Sort(TPropertySortLongText.Instance);

          // zum Schluss nach und nach alle Eigenschaften auf dem Langtext eintragen
          foreach (TProperty extendedProperty in extendedProperties)
          {
            // The extensions were sorted with the same comparer as the single-group path, so they
            // appear in long-text order rather than property-list order.
            AddPart(extendedProperty, aGroup.VariableList);
          }
        }
      }
      else
      {
        // Nur wenn T-Gruppen nicht übermittelt werden. O-Gruppen dürfen T-Gruppen generieren.
        if (aGroup.GroupType == TGroupType.TLG && !aGroup.IsMissing)
        {
          AddNotLicensedPart();
        }
      }
      this.FinishLongTextSentence();
    }

    public static void JoinSpans(List<TLongTextObject> aLongTextObjectList)
    {
      if (aLongTextObjectList != null)
      {
        // Runs backwards so that RemoveAt only shifts entries already visited. Spans "a", "b", "c"
        // merge at i=2 into "bc", then at i=1 into "abc".
        for (int i = aLongTextObjectList.Count - 1; i > 0; i--)
        {
          TLongTextObject LongTextObjectPrev = aLongTextObjectList[i - 1];
          TLongTextObject LongTextObject = aLongTextObjectList[i];
          if ((LongTextObjectPrev is TLongTextSpan) && (LongTextObject is TLongTextSpan))
          {
            aLongTextObjectList.RemoveAt(i);
            aLongTextObjectList[i - 1] = new TLongTextSpan(((TLongTextSpan)LongTextObjectPrev).XmlEntityContent + ((TLongTextSpan)LongTextObject).XmlEntityContent);
          }
        }
      }
    }

    /// <summary>
    /// Same merge as the other overload. It is needed separately because List&lt;TLongTextAtom&gt;
    /// does not convert to List&lt;TLongTextObject&gt;.
    /// </summary>
    public static void JoinSpans(List<TLongTextAtom> aLongTextObjectList)
    {
      if (aLongTextObjectList != null)
      {
        for (int i = aLongTextObjectList.Count - 1; i > 0; i--)
        {
          TLongTextObject LongTextObjectPrev = aLongTextObjectList[i - 1];
          TLongTextObject LongTextObject = aLongTextObjectList[i];
          if ((LongTextObjectPrev is TLongTextSpan) && (LongTextObject is TLongTextSpan))
          {
            aLongTextObjectList.RemoveAt(i);
            aLongTextObjectList[i - 1] = new TLongTextSpan(((TLongTextSpan)LongTextObjectPrev).XmlEntityContent + ((TLongTextSpan)LongTextObject).XmlEntityContent);
          }
        }
      }
    }

    /// <summary>
    /// Kümmert sich um etwaigen Satzabschluss mit Punkt.
    /// </summary>
    private void FinishLongTextSentence()
    {
      // Searches backwards for the last part that carries text and ends its sentence. Breaks and
      // plain spans, such as the licence notice, are passed over.
      for (int i = this.Parts.Count - 1; i >= 0; i--)
      {
        TLongTextObject part = this.Parts[i];

        if (part is TLongTextComplexProperty)
        {
          // The trailing punctuation of the last span atom is stripped and a separate "." part is
          // appended. A complex property without any span atom lets the search go on to earlier
          // parts.
          List<TLongTextAtom> atomList = ((TLongTextComplexProperty)part).GetAsAtomListNotJoined();
          for (int atomIndex = atomList.Count - 1; atomIndex >= 0; atomIndex--)
          {
            TLongTextAtom atom = atomList[atomIndex];
            if (atom is TLongTextSpan)
            {
              ((TLongTextSpan)atom).RemoveEndPunctuation();
              this.Parts.Add(new TLongTextSpan("."));
              return;
            }
          }
        }
        else if (part is TLongTextSimpleProperty)
        {
          TLongTextSimpleProperty lSimpleProperty = ((TLongTextSimpleProperty)part);
          // A simple property without a span, such as a pure line break, does not end the search.
          if (lSimpleProperty.Span != null)
          {
            lSimpleProperty.Span = TLongTextSpan.SetEndPunctuation(lSimpleProperty.Span);
            return;
          }
        }

      }
    }

    public static string AtomListToString(List<TLongTextAtom> aAtomList)
    {
      string result = string.Empty;
      foreach (TLongTextAtom atom in aAtomList)
      {
        // Breaks become CRLF, so span "a", break, span "b" gives "a\r\nb".
        if (atom is TLongTextBreak)
        {
          result += "\r\n";
        }
        else
        {
          result += atom.XmlEntityContent;
        }
      }
      return result;
    }

    /// <summary>
    /// Transformiert alle TLongTextSimpleProperty-Objekte in Atome und fasst alle
    /// nebeneinanderstehenden Spans zusammen.
    /// </summary>
    public void AtomizeSimpleProperties()
    {
      // The result is built in a new list because Parts is being enumerated here and must not
      // change during the loop.
      List<TLongTextObject> resultLongTextList = new List<TLongTextObject>();
      foreach (TLongTextObject part in Parts)
      {
        if (part is TLongTextSimpleProperty)
        {
          List<TLongTextAtom> atomList = part.GetAsAtomList();
          foreach (TLongTextAtom atom in atomList)
          {
            resultLongTextList.Add(atom);
          }
        }
        else
        {
          resultLongTextList.Add(part);
        }
      }
      Parts.Clear();
      Parts.AddRange(resultLongTextList);
      JoinSpans(Parts);
    }
  }
}
