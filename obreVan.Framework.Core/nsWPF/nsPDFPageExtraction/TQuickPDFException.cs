/*
 * Exception raised when a QuickPDF library call fails, carrying only a message.
 */
using System;

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsPDFPageExtraction
{
    /// <summary>
    /// Fehler der QuickPDF-Bibliothek.
    /// </summary>
    [Serializable]
    public class TQuickPDFException : Exception
    {
        public TQuickPDFException(string AIMessage)
            : base(AIMessage)
        {
        }
    }
}
