/*
 * Serializable records for reporting template import problems: one entry per failed item with its
 * cause and texts, gathered in a list next to counters of imported and not imported templates.
 */
namespace BELNORO.MasterData.Logic
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class TItemTemplateListError
    {
        public string ErrorCause;
        public string ItemShortText;
        public string ItemLongText;
        public string ItemOZ;

        public TItemTemplateListError(string aErrorCause, string aItemShortText, string aItemLongText, string aItemOZ)
        {
            ErrorCause = aErrorCause;
            ItemShortText = aItemShortText;
            ItemLongText = aItemLongText;
            ItemOZ = aItemOZ;
        }
    }

    [Serializable]
    public class TItemTemplateListErrorList
    {
        public string ErrorType;
        public List<TItemTemplateListError> ItemTemplateError = new List<TItemTemplateListError>();
        public Int32 ImportedTemplates;
        public Int32 NotImportedTemplates;

        /// <summary>
        /// Resets the error type and the entries but leaves ImportedTemplates and
        /// NotImportedTemplates unchanged.
        /// </summary>
        public void Clear()
        {
            ErrorType = null;
            ItemTemplateError.Clear();
        }
    }
}
