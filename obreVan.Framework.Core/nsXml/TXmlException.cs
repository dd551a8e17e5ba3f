namespace nsvalviZo.nsFramework.nsCore.nsXml
{
using System;

/// <summary>Error of TXmlHelper; the message is the TXmlHelperRES text formatted with the arguments.</summary>
[Serializable]
public class TXmlException : Exception
{
    /// <summary>
    /// AIMessage is a composite format string. An index beyond AIArgs makes string.Format throw
    /// FormatException while the exception is being built.
    /// </summary>
    public TXmlException(string AIMessage, params object[] AIArgs)
        : base(string.Format(AIMessage, AIArgs))
    {
    }

    public TXmlException(string AIMessage, Exception AIInnerException, params object[] AIArgs)
        : base(string.Format(AIMessage, AIArgs), AIInnerException)
    {
    }
}
}
