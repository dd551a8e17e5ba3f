/*
 * Records the outcome of a master-data operation as an EStatusType code plus a German message. The
 * constructor is private, so instances come only from the static factories. Each factory fills the
 * message with the identifiers of the item concerned, usually as [PropertyID|PropertyIndex].
 * GetTypeText separately maps a few codes to fixed user-facing explanations that depend on the
 * group type, and returns null for the rest. Nothing changes after construction, because neither
 * field has a setter.
 */
using System;
using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic
{
	[Serializable]
	public class TStatus
	{
		private EStatusType _Type;
		private String _Message;

		public EStatusType Type
		{
			get
			{
				return _Type;
			}
		}
		/// <summary>
		/// Exposes the enum's underlying integer, for callers that store or transmit a numeric
		/// status code.
		/// </summary>
		public int GetStatusID
		{
			get { return (int)_Type; }
		}
		public String Message
		{
			get
			{
				return _Message;
			}
		}
		/// <summary>
		/// Only MissingGroup, MissingPropertyID, MissingPropertyValueID and the two "already
		/// excluded" codes produce text; every other code returns null, and callers must handle
		/// that. Codes that reach only the default branch include PriceRegionInvalid and
		/// NumericValueOutOfBounds, which this class creates but does not list.
		/// </summary>
		public string GetTypeText(string groupType)
		{
			switch(_Type)
			{
				case EStatusType.MissingGroup:
                    // The wording depends on the group type: TGroupType.BTG gets the text about a
                    // cost element, and any other group type, including null, gets the text about
                    // a position.
                    if (groupType == TGroupType.BTG)
                    {
                        return "Das übergebene Kostenelement ist in dieser Version nicht mehr vorhanden.";
                    }
                    else 
                    {
                        return "Die an STLB-Bau übergebene Position ist in dieser Version nicht mehr vorhanden.";
                    }
				case EStatusType.MissingPropertyID:
                    if (groupType == TGroupType.BTG)
                    {
                        return "Das übergebene Kostenelement wurde fachtechnisch überarbeitet und entspricht nicht mehr dem aktuellen Stand.";
                    }
                    else
                    {
                        return "Die an STLB-Bau übergebene Position wurde fachtechnisch überarbeitet und entspricht nicht mehr dem aktuellen Stand.";
                    }
				// Shares both texts with MissingPropertyID, so callers cannot tell the two codes
				// apart from this text.
				case EStatusType.MissingPropertyValueID:
                    if (groupType == TGroupType.BTG)
                    {
                        return "Das übergebene Kostenelement wurde fachtechnisch überarbeitet und entspricht nicht mehr dem aktuellen Stand.";
                    }
                    else
                    {
                        return "Die an STLB-Bau übergebene Position wurde fachtechnisch überarbeitet und entspricht nicht mehr dem aktuellen Stand.";
                    }
				case EStatusType.MissingVarible:
					return null;
				case EStatusType.MissingDescriptor:
					return null;
				case EStatusType.NotAProperty:
					return null;
				case EStatusType.NotATextComplement:
					return null;
				// Unlike the three codes above, the two exclusion codes ignore groupType and
				// always return the position wording.
				case EStatusType.PropertyAlreadyExcluded:
                    return "Die an STLB-Bau übergebene Position wurde fachtechnisch überarbeitet und entspricht nicht mehr dem aktuellen Stand.";
				case EStatusType.PropertyValueAlreadyExcluded:
                    return "Die an STLB-Bau übergebene Position wurde fachtechnisch überarbeitet und entspricht nicht mehr dem aktuellen Stand.";
				case EStatusType.NoArticleLeft:
					return null;
				case EStatusType.NoValuesLeft:
					return null;
				case EStatusType.AlreadySumDescr:
					return null;
				case EStatusType.AlreadySubDescr:
					return null;
				case EStatusType.FormulaAlreadyAssigned:
					return null;
				case EStatusType.FormulaNotAssigned:
					return null;
				case EStatusType.ExpressionEvaluatorError:
					return null;
				case EStatusType.FormulaLoop:
					return null;
				case EStatusType.SumDescrWithoutSubDescr:
					return null;
				case EStatusType.SubDescrWithoutSumDescr:
					return null;
				case EStatusType.RefItemWithoutRepItems:
					return null;
				case EStatusType.RepItemWithoutRefItem:
					return null;
				case EStatusType.RefRepBadOrder:
					return null;
				case EStatusType.RepItemIdentic:
					return null;
				case EStatusType.WrongCatalog:
					return null;
				case EStatusType.WrongGroupType:
					return null;
				case EStatusType.WrongGroupID:
					return null;
				case EStatusType.RepItemNullText:
					return null;
				case EStatusType.RepItemMissingProperty:
					return null;
				case EStatusType.Exception:
					return null;
				// Catches enum values not listed above, so adding a code to EStatusType silently
				// yields null here.
				default:
					return null;
			}
		}
		
		/// <summary>
		/// Both fields are set only here, which keeps a status unchanged once a factory has
		/// returned it.
		/// </summary>
		private TStatus(EStatusType aType, String aMessage)
		{
			_Type= aType;
			_Message= aMessage;
		}

		public static TStatus NewStatusException(Exception aException)
		{
			// Only the exception's Message is kept; the exception type, stack trace and inner
			// exceptions are dropped. aException must not be null.
			return new TStatus(EStatusType.Exception, aException.Message);
		}

        public static TStatus NewStatusMissingGroup(TGroup aGroup) {
            // The group's identifiers come from aGroup.GetGroupLogIDs() and are appended after the
            // fixed warning text.
            return new TStatus(EStatusType.MissingGroup, String.Format("ACHTUNG: Gruppe konnte nicht in den Stammdaten gefunden werden. {0}", aGroup.GetGroupLogIDs()));
        }

        public static TStatus NewStatusInvalidPriceRegion(string regionId)
        {
            // The message tells the caller to repeat the call without a region, with the unknown
            // region ID in brackets.
            return new TStatus(EStatusType.PriceRegionInvalid, String.Format("Die Region [{0}] konnte nicht gefunden werden. Bitte führen Sie den Aufruf noch einmal ohne Region aus.", regionId));
        }

		/// <summary>
		/// The message reports what was entered and what was stored. Example: property [12|0] given
		/// 150 with bounds 0 and 100 and stored as 100 yields a message naming all of these values.
		/// The numbers are formatted by String.Format with the current culture.
		/// </summary>
		public static TStatus NumericValueOutOfBounds(int aPropertyID, int aPropertyIndex, double aUserValue, double aLowerBound, double aUpperBound, double aNewValue)
		{
			return new TStatus(EStatusType.NumericValueOutOfBounds, String.Format("Der eingegebene Wert den Beschreibungsmerkmals [{0}|{1}] '{2}' liegt außerhalb des Grenzbereichs '{3}' - '{4}' und wurde auf den Wert '{5}' gesetzt.", aPropertyID, aPropertyIndex, aUserValue, aLowerBound, aUpperBound, aNewValue));
		}

		public static TStatus NewStatusNotAProperty(int aPropertyID, int aPropertyIndex)
		{
			// Raised when a value is to be chosen for a property that is a text complement;
			// NewStatusNotATextComplement covers the reverse case.
			return new TStatus(EStatusType.NotAProperty, String.Format("Beschreibungsmerkmal [{0}|{1}] ist eine Textergänzung und kann keine Ausprägung wählen!", aPropertyID, aPropertyIndex));
		}

		public static TStatus NewStatusMissingPropertyID(int aPropertyID, int aPropertyIndex)
		{
			return new TStatus(EStatusType.MissingPropertyID, String.Format("Beschreibungsmerkmal [{0}|{1}] wurde nicht gefunden!", aPropertyID, aPropertyIndex));
		}

		public static TStatus NewStatusNotATextComplement(int aPropertyID, int aPropertyIndex)
		{
			return new TStatus(EStatusType.NotATextComplement, String.Format("Beschreibungsmerkmal [{0}|{1}] ist keine Textergänzung und kann nicht gewählt werden!", aPropertyID, aPropertyIndex));
		}

		public static TStatus NewStatusNoValuesLeft(TMDProperty aMDProperty)
		{
			// Uses the definition's caption as well as its IDs, so aMDProperty must not be null.
			return new TStatus(EStatusType.NoValuesLeft, String.Format("Alle Ausprägungen des Beschreibungsmerkmals '{0}' [{1}|{2}] sind ungültig, aber es wurden keine Artikel definiert!", aMDProperty.Caption, aMDProperty.PropertyID, aMDProperty.PropertyIndex));
		}

		public static TStatus NewStatusMissingPropertyValueID(int aPropertyID, int aPropertyIndex, int aPropertyValueID)
		{
			// The value ID is the third parameter but the first placeholder, so the message reads
			// value first, then [PropertyID|PropertyIndex].
			return new TStatus(EStatusType.MissingPropertyValueID, String.Format("Ausprägung [{0}] wurde nicht an Beschreibungsmerkmal [{1}|{2}] gefunden!", aPropertyValueID, aPropertyID, aPropertyIndex));
		}

		public static TStatus NewStatusMissingVariable(TGroup aSubGroup, String aVariableName)
		{
			// The subgroup is identified as catalog|group type|ID followed by the variable name
			// that could not be found.
			return new TStatus(EStatusType.MissingVarible, String.Format("Untergruppen Variable '{0}|{1}|{2}|{3}'  nicht in stammdaten gefunden.", aSubGroup.CatalogName, aSubGroup.GroupType, aSubGroup.ID, aVariableName));
		}

		public static TStatus NewStatusPropertyAlreadyExcluded(int aPropertyID, int aPropertyIndex)
		{
			return new TStatus(EStatusType.PropertyAlreadyExcluded, String.Format("Beschreibungsmerkmal [{0}|{1}] wurde bereits als ungültig gekennzeichnet!", aPropertyID, aPropertyIndex));
		}

		public static TStatus NewStatusPropertyValueAlreadyExcluded(int aPropertyID, int aPropertyIndex, int aPropertyValueID)
		{
			return new TStatus(EStatusType.PropertyValueAlreadyExcluded, String.Format("Ausprägung [{0}] an Beschreibungsmerkmal [{1}|{2}] wurde bereits als ungültig gekennzeichnet!", aPropertyValueID, aPropertyID, aPropertyIndex));
		}

		public static TStatus NewStatusNoArticleLeft(int aPropertyID, int aPropertyIndex, int aPropertyValueID)
		{
			return new TStatus(EStatusType.NoArticleLeft, String.Format("Ausprägung [{0}] an Beschreibungsmerkmal [{1}|{2}] kommt an keinem gültigen Artikel mehr vor!", aPropertyValueID, aPropertyID, aPropertyIndex));
		}

		public static TStatus NewStatusAlreadySumDescr(TMDPropertyValue aMDPropertyValue)
		{
			// Built by concatenation, so a null ShortTextScreen appears as empty quotes rather
			// than throwing.
			return new TStatus(EStatusType.AlreadySumDescr, "Ausprägung '" + aMDPropertyValue.ShortTextScreen + "' mit Kennzeichen für Unterbeschreibung eingesammelt. Gruppe wurde aber schon als Leitbeschreibung gekennzeichnet.");
		}

		public static TStatus NewStatusAlreadySubDescr(TMDPropertyValue aMDPropertyValue)
		{
			return new TStatus(EStatusType.AlreadySubDescr, "Ausprägung '" + aMDPropertyValue.ShortTextScreen + "' mit Kennzeichen für Leitbeschreibung eingesammelt. Gruppe wurde aber schon als Unterbeschreibung gekennzeichnet.");
		}

		public static TStatus NewStatusFormulaAlreadyAssigned(TMDVariable aMDVariable, TMDSubGroup aMDSubGroup)
		{
			// Both variants share the prefix and suffix; when a subgroup is given, its catalog,
			// group type, ID and group index are inserted between them.
			string aText= "Der Variable '" + aMDVariable.Name + "'";
			string aAdditionalText= " ist bereits eine Formel zugewiesen!";
			if (aMDSubGroup == null)
			{
				return new TStatus(EStatusType.FormulaAlreadyAssigned, aText + aAdditionalText);
			}
			else
			{
                return new TStatus(EStatusType.FormulaAlreadyAssigned, aText + string.Format(" (SubGroup '{0}|{1}|{2}|{3}'", aMDSubGroup.CatalogName, aMDSubGroup.GroupType, aMDSubGroup.ID, aMDSubGroup.GroupIndex) + aAdditionalText);
			}
		}

		public static TStatus NewStatusSumDescrWithoutSubDescr()
		{
			// This factory and the parameterless ones below carry fixed texts only, so the message
			// itself does not say which description failed.
			return new TStatus(EStatusType.SumDescrWithoutSubDescr, "Der Leitbeschreibung wurde keine Unterbeschreibung zugeordnet!");
		}

		public static TStatus NewStatusSubDescrWithoutSumDescr()
		{
			return new TStatus(EStatusType.SubDescrWithoutSumDescr, "Die Unterbeschreibung ist keiner Leitbeschreibung zugeordnet!");
		}

		public static TStatus NewStatusRefRepBadOrder()
		{
			return new TStatus(EStatusType.RefRepBadOrder, "Mindestens eine Wiederholbeschreibungen steht vor der Bezugsbeschreibung!");
		}

		public static TStatus NewStatusRefItemWithoutRepItems()
		{
			return new TStatus(EStatusType.RefItemWithoutRepItems, "Für die Bezugsbeschreibung existieren keine Wiederholbeschreibungen!");
		}

		public static TStatus NewStatusRepItemWithoutRefItem()
		{
			return new TStatus(EStatusType.RepItemWithoutRefItem, "Für die Wiederholungsbeschreibung existiert keine Bezugsbeschreibung!");
		}

		public static TStatus NewStatusWrongCatalog()
		{
			return new TStatus(EStatusType.WrongCatalog, "Der Katalog der Gruppe der Wiederholungsbeschreibung stimmt nicht mit dem Katalog der Gruppe der Bezugsbeschreibung überein.");
		}

		public static TStatus NewStatusWrongGroupType()
		{
			return new TStatus(EStatusType.WrongGroupType, "Die Art der Gruppe der Wiederholungsbeschreibung stimmt nicht mit der Art der Gruppe der Bezugsbeschreibung überein.");
		}

		public static TStatus NewStatusWrongGroupID()
		{
			return new TStatus(EStatusType.WrongGroupID, "Die Wiederholbeschreibung wurde nicht mit der selben Teilleistung wie die Bezugsbeschreibung gebildet.");
		}

		public static TStatus NewStatusRepItemIdentic()
		{
			return new TStatus(EStatusType.RepItemIdentic, "Die gebildete Wiederholungsbeschreibung ist mit der Bezugsbeschreibung identisch! Sie sollten sich in mindestens einer Ausprägung unterscheiden.");
		}

		public static TStatus NewStatusRepItemMissingProperty(TProperty aProperty)
		{
			// aProperty and its MDProperty must both be non-null, because the caption is read from
			// the definition.
			return new TStatus(EStatusType.RepItemMissingProperty, string.Format("Das Beschreibungsmerkmal '{0}' der Bezugsbeschreibung wurde nicht in der neu gebildeten Wiederholungsbeschreibung gefunden.", aProperty.MDProperty.Caption));
		}

		public static TStatus NewStatusRepItemNullText(TProperty aProperty)
		{
			// The message names the property caption and explains that a repeat description must
			// not choose a value that produces no long text when the reference description chose
			// another value.
			return new TStatus(EStatusType.RepItemNullText, string.Format("Das Beschreibungsmerkmal '{0}' der Wiederholungsbeschreibung generiert keinen Langtext. Sie dürfen zum Beispiel keine Ausprägung mit 'ohne Angabe' wählen, wenn bei Bezugsbeschreibung eine andere Ausprägung gewählt wurde.", aProperty.MDProperty.Caption));
		}

		public static TStatus NewStatusFormulaLoop(TMDVariable aMDVariable)
		{
			// Raised when resolving the named variable leads back to itself through its formula.
			return new TStatus(EStatusType.FormulaLoop, string.Format("Der Algorithmus zum Auflösen der Variable '{0}' wird rekursiv aufgerufen.", aMDVariable.Name));
		}

		public static TStatus NewStatusFormulaNotAssigned(TMDVariable aMDVariable)
		{
			return new TStatus(EStatusType.FormulaNotAssigned, string.Format("Der Variable '{0}' wurde keine Formel zugewiesen.", aMDVariable.Name));
		}

		public static TStatus NewStatusExpressionEvaluatorError(string aErrorMessage)
		{
			// The evaluator's message is passed through unchanged as the status message.
			return new TStatus(EStatusType.ExpressionEvaluatorError, aErrorMessage);
		}

		public static TStatus NewStatusMissingDescriptor(int aDescriptorID)
		{
			// Only the numeric descriptor ID goes into the message.
			return new TStatus(EStatusType.MissingDescriptor, string.Format("Deskriptor [{0}] nicht gefunden.", aDescriptorID));
		}
	}

}
