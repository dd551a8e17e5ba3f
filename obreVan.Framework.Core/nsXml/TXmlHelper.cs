/*
 * Reads typed values out of an XML tree by XPath and builds small XML fragments. Every read goes
 * through one of the two SelectSingleNode cores, one with an XmlNamespaceManager and one without,
 * which take the first match and cast it to the requested node type. SelectAsString turns that
 * node into text, and each typed reader parses that text with XmlConvert. Most readers come as a
 * strict form that raises TXmlException and a defaulting form that swallows any failure and
 * returns the caller's default. The class holds no state, so calls can come in any order.
 */
namespace nsvalviZo.nsFramework.nsCore.nsXml
{
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Each overload pair differs only in whether the XPath is evaluated with a namespace manager,
/// which a path with prefixes needs so its prefixes can be resolved.
/// </summary>
public static class TXmlHelper
{
    /// <summary>
    /// Reports whether the path matches a node of the requested type. A match of another type
    /// counts as absent, because the non-throwing core returns null for both cases. A null path
    /// throws here, and an empty path still throws ArgumentException from the core rather than
    /// returning false.
    /// </summary>
    public static bool ExistsSingleNode<TypeXmlNode>(XmlNode AINode, string AXPath)
        where TypeXmlNode : XmlNode
    {
        if (AXPath == null) throw new ArgumentNullException("AXPath");

        TypeXmlNode node =SelectSingleNode<TypeXmlNode>(AINode, AXPath, false);

        return node != null;
    }

    /// <summary>
    /// Namespace-aware twin of the check above. The manager is required, so a null one throws
    /// instead of falling back to an unqualified query.
    /// </summary>
    public static bool ExistsSingleNode<TypeXmlNode>(XmlNode AINode, string AXPath, XmlNamespaceManager AINamespaceManager)
        where TypeXmlNode : XmlNode
    {
        if (AXPath == null) throw new ArgumentNullException("AXPath");
        if (AINamespaceManager == null) throw new ArgumentNullException("AINamespaceManager");

        TypeXmlNode node = SelectSingleNode<TypeXmlNode>(AINode, AXPath, AINamespaceManager, false);

        return node != null;
    }

    /// <summary>
    /// Strict lookup: it forwards with the throw flag set, so the caller gets a node of the
    /// requested type or a TXmlException, never null.
    /// </summary>
    public static TypeXmlNode SelectSingleNode<TypeXmlNode>(XmlNode AINode, string AXPath)
        where TypeXmlNode : XmlNode
    {
        return SelectSingleNode<TypeXmlNode>(AINode, AXPath, true);
    }

    /// <summary>
    /// Strict namespace-aware lookup with the same guarantee: a node of the requested type or a
    /// TXmlException.
    /// </summary>
    public static TypeXmlNode SelectSingleNode<TypeXmlNode>(XmlNode AINode, string AXPath, XmlNamespaceManager AINameSpaceManager)
        where TypeXmlNode : XmlNode
    {
        return SelectSingleNode<TypeXmlNode>(AINode, AXPath, AINameSpaceManager, true);
    }

    /// <summary>
    /// Core lookup without namespaces. Only the first match in document order is used and any
    /// further matches are ignored. Argument errors throw whatever the flag says; the flag only
    /// governs the two result failures below.
    /// </summary>
    public static TypeXmlNode SelectSingleNode<TypeXmlNode>(XmlNode AINode, string AXPath, bool AThrowExceptionIfNotExists)
            where TypeXmlNode : XmlNode
    {
        if (AINode == null) throw new ArgumentNullException("AINode");
        if (string.IsNullOrEmpty(AXPath)) throw new ArgumentException("AXPath");

        XmlNode lNode = AINode.SelectSingleNode(AXPath);
        if (lNode == null)
        {
            if (AThrowExceptionIfNotExists)
            {
                // No match at all: the exception carries the path so the message can name it.
                throw new TXmlException(TXmlHelperRES.Exception_NoResult, AXPath);
            }
            return null;
        }

        // The as-cast performs the type check, so subclasses of TypeXmlNode pass. Asking for
        // XmlNode accepts any match, while asking for XmlAttribute on a path that selects an
        // element falls into the branch below.
        TypeXmlNode lValue = lNode as TypeXmlNode;
        if (lValue == null)
        {
            if (AThrowExceptionIfNotExists)
            {
                // The message receives the path, the found and expected type names, and the name
                // of the node the search started from.
                throw new TXmlException(TXmlHelperRES.Exception_WrongResultType, AXPath, lNode.GetType().FullName, typeof(TypeXmlNode).FullName, AINode.Name);
            }
            return null;
        }

        return (lValue);
    }

    /// <summary>
    /// Same steps as the core above, but prefixes in the XPath resolve through the manager's
    /// mappings. The two cores are duplicated, so a change to one must be made in both.
    /// </summary>
    public static TypeXmlNode SelectSingleNode<TypeXmlNode>(XmlNode AINode, string AXPath, XmlNamespaceManager AINameSpaceManager, bool AThrowExceptionIfNotExists)
        where TypeXmlNode : XmlNode
    {
        if (AINode == null) throw new ArgumentNullException("AINode");
        if (string.IsNullOrEmpty(AXPath)) throw new ArgumentException("AXPath");
        if (AINameSpaceManager == null) throw new ArgumentNullException("AINameSpaceManager");

        XmlNode lNode = AINode.SelectSingleNode(AXPath, AINameSpaceManager);
        if (lNode == null)
        {
            if (AThrowExceptionIfNotExists)
            {
                throw new TXmlException(TXmlHelperRES.Exception_NoResult, AXPath);
            }
            return null;
        }

        TypeXmlNode lValue = lNode as TypeXmlNode;
        if (lValue == null)
        {
            if (AThrowExceptionIfNotExists)
            {
                throw new TXmlException(TXmlHelperRES.Exception_WrongResultType, AXPath, lNode.GetType().FullName, typeof(TypeXmlNode).FullName, AINode.Name);
            }
            return null;
        }

        return (lValue);
    }

    /// <summary>
    /// Strict text read. The branch tests the type argument, not the runtime node. With XmlElement,
    /// the concatenated text of all descendants is trimmed, so &lt;a&gt; 5 &lt;/a&gt; gives "5".
    /// For any other type argument the node's Value comes back untrimmed, and with XmlNode as the
    /// argument a matched element yields null, because an element's Value is null.
    /// </summary>
    public static string SelectAsString<TypeXmlNode>(XmlNode AINode, string AXPath)
        where TypeXmlNode : XmlNode
    {
        TypeXmlNode lNode =SelectSingleNode<TypeXmlNode>(AINode, AXPath);
        if (typeof(TypeXmlNode) == typeof(XmlElement))
        {
            return (lNode.InnerText.Trim());
        }
        return (lNode.Value);
    }

    /// <summary>
    /// Namespace-aware strict text read with the same trimming rule; a missing node or a wrong node
    /// type throws TXmlException.
    /// </summary>
    public static string SelectAsString<TypeXmlNode>(XmlNode AINode, string AXPath, XmlNamespaceManager AINameSpaceManager)
            where TypeXmlNode : XmlNode
    {
        TypeXmlNode lNode = SelectSingleNode<TypeXmlNode>(AINode, AXPath, AINameSpaceManager);
        if (typeof(TypeXmlNode) == typeof(XmlElement))
        {
            return (lNode.InnerText.Trim());
        }
        return (lNode.Value);
    }

    /// <summary>
    /// Defaulting text read. The catch-all turns every failure into AIDefault, including a null
    /// start node, an empty or malformed path and a type mismatch. A found node with empty text
    /// yields the empty string, not the default, and a found node whose Value is null yields null.
    /// </summary>
    public static string SelectAsString<TypeXmlNode>(XmlNode AINode, string AIXPath, string AIDefault)
            where TypeXmlNode : XmlNode
    {
        try
        {
            TypeXmlNode lNode = SelectSingleNode<TypeXmlNode>(AINode, AIXPath, false);
            if (lNode == null) return (AIDefault);
            if (typeof(TypeXmlNode) == typeof(XmlElement))
            {
                return (lNode.InnerText.Trim());
            }
            return (lNode.Value);
        }
        catch
        {
            return (AIDefault);
        }
    }

    /// <summary>
    /// Namespace-aware defaulting read. A null manager also ends in AIDefault, because the core's
    /// ArgumentNullException is caught here.
    /// </summary>
    public static string SelectAsString<TypeXmlNode>(XmlNode AINode, string AIXPath, XmlNamespaceManager AINameSpaceManager, string AIDefault)
             where TypeXmlNode : XmlNode
    {
        try
        {
            TypeXmlNode lNode = SelectSingleNode<TypeXmlNode>(AINode, AIXPath, AINameSpaceManager, false);
            if (lNode == null) return (AIDefault);
            if (typeof(TypeXmlNode) == typeof(XmlElement))
            {
                return (lNode.InnerText.Trim());
            }
            return (lNode.Value);
        }
        catch
        {
            return (AIDefault);
        }
    }

    /// <summary>
    /// Strict integer read. The strict SelectAsString throws TXmlException for a missing or
    /// mistyped node, and this catch wraps that as well. Callers therefore see the integer-parse
    /// message with the lookup failure as inner exception. XmlConvert uses the culture-independent
    /// XML Schema form: "42" gives 42, while "4,200" and "4.2" fail.
    /// </summary>
    public static Int32 SelectAsInt32<TypeXmlNode>(XmlNode AINode, string AXPath)
        where TypeXmlNode : XmlNode
    {
        try
        {
            return (XmlConvert.ToInt32(SelectAsString<TypeXmlNode>(AINode, AXPath)));
        }
        catch (Exception lEx)
        {
            throw new TXmlException(TXmlHelperRES.Excepion_ParseInt, lEx, AXPath);
        }
    }

    /// <summary>
    /// Namespace-aware strict integer read; lookup and parse failures both arrive as the
    /// integer-parse TXmlException.
    /// </summary>
    public static Int32 SelectAsInt32<TypeXmlNode>(XmlNode AINode, string AXPath, XmlNamespaceManager AINameSpaceManager)
        where TypeXmlNode : XmlNode
    {
        try
        {
            return (XmlConvert.ToInt32(SelectAsString<TypeXmlNode>(AINode, AXPath, AINameSpaceManager)));
        }
        catch (Exception lEx)
        {
            throw new TXmlException(TXmlHelperRES.Excepion_ParseInt, lEx, AXPath);
        }
    }

    /// <summary>
    /// Defaulting integer read. SelectAsString is given string.Empty as its default, so a missing
    /// node and an empty value both reach the IsNullOrEmpty test and return ADefault. Unparsable
    /// text such as "abc", or "3000000000" which exceeds Int32, is caught and also returns
    /// ADefault.
    /// </summary>
    public static Int32 SelectAsInt32<TypeXmlNode>(XmlNode AINode, string AXPath, Int32 ADefault)
        where TypeXmlNode : XmlNode
    {
        try
        {
            string lValue = SelectAsString<TypeXmlNode>(AINode, AXPath, string.Empty);
            if (string.IsNullOrEmpty(lValue)) return (ADefault);
            return (XmlConvert.ToInt32(lValue));
        }
        catch
        {
            return (ADefault);
        }
    }

    /// <summary>
    /// Namespace-aware defaulting integer read with the same empty-to-default and
    /// failure-to-default rules.
    /// </summary>
    public static Int32 SelectAsInt32<TypeXmlNode>(XmlNode AINode, string AXPath, XmlNamespaceManager AINamespaceManager, Int32 ADefault)
        where TypeXmlNode : XmlNode
    {
        try
        {
            string lValue = SelectAsString<TypeXmlNode>(AINode, AXPath, AINamespaceManager, string.Empty);
            if (string.IsNullOrEmpty(lValue)) return (ADefault);
            return (XmlConvert.ToInt32(lValue));
        }
        catch
        {
            return (ADefault);
        }
    }

    /// <summary>
    /// Strict float read. XmlConvert accepts XML Schema float forms such as "1.5", "1E3" and "INF",
    /// and always uses '.' as the decimal separator whatever the current culture.
    /// </summary>
    public static Single SelectAsSingle<TypeXmlNode>(XmlNode AINode, string AIXPath)
        where TypeXmlNode : XmlNode
    {
        try
        {
            return (XmlConvert.ToSingle(SelectAsString<TypeXmlNode>(AINode, AIXPath)));
        }
        catch (Exception lEx)
        {
            throw new TXmlException(TXmlHelperRES.Excepion_ParseFloat, lEx, AIXPath);
        }
    }

    /// <summary>
    /// Defaulting float read: a missing node, empty text or unparsable text such as "1,5" returns
    /// AIDefault.
    /// </summary>
    public static Single SelectAsSingle<TypeXmlNode>(XmlNode AINode, string AIXPath, Single AIDefault)
        where TypeXmlNode : XmlNode
    {
        try
        {
            string lValue = SelectAsString<TypeXmlNode>(AINode, AIXPath, string.Empty);
            if (string.IsNullOrEmpty(lValue)) return (AIDefault);
            return (XmlConvert.ToSingle(lValue));
        }
        catch
        {
            return (AIDefault);
        }
    }

    /// <summary>
    /// Namespace-aware strict float read; failures arrive as the float-parse TXmlException.
    /// </summary>
    public static Single SelectAsSingle<TypeXmlNode>(XmlNode AINode, string AIXPath, XmlNamespaceManager AINamespaceManager)
        where TypeXmlNode : XmlNode
    {
        try
        {
            return (XmlConvert.ToSingle(SelectAsString<TypeXmlNode>(AINode, AIXPath, AINamespaceManager)));
        }
        catch (Exception lEx)
        {
            throw new TXmlException(TXmlHelperRES.Excepion_ParseFloat, lEx, AIXPath);
        }
    }

    /// <summary>
    /// Namespace-aware defaulting float read.
    /// </summary>
    public static Single SelectAsSingle<TypeXmlNode>(XmlNode AINode, string AIXPath, XmlNamespaceManager AINamespaceManager, Single AIDefault)
        where TypeXmlNode : XmlNode
    {
        try
        {
            string lValue = SelectAsString<TypeXmlNode>(AINode, AIXPath, AINamespaceManager, string.Empty);
            if (string.IsNullOrEmpty(lValue)) return (AIDefault);
            return (XmlConvert.ToSingle(lValue));
        }
        catch
        {
            return (AIDefault);
        }
    }

    /// <summary>
    /// Strict double read with the same lexical rules as the float read, including "INF", "-INF"
    /// and "NaN", at double precision.
    /// </summary>
    public static Double SelectAsDouble<TypeXmlNode>(XmlNode AINode, string AIXPath)
        where TypeXmlNode : XmlNode
    {
        try
        {
            return (XmlConvert.ToDouble(SelectAsString<TypeXmlNode>(AINode, AIXPath)));
        }
        catch (Exception lEx)
        {
            throw new TXmlException(TXmlHelperRES.Excepion_ParseDouble, lEx, AIXPath);
        }
    }

    /// <summary>
    /// Defaulting double read: an empty or missing value returns AIDefault before any parse is
    /// tried.
    /// </summary>
    public static Double SelectAsDouble<TypeXmlNode>(XmlNode AINode, string AIXPath, Double AIDefault)
        where TypeXmlNode : XmlNode
    {
        try
        {
            string lValue = SelectAsString<TypeXmlNode>(AINode, AIXPath, string.Empty);
            if (string.IsNullOrEmpty(lValue)) return (AIDefault);
            return (XmlConvert.ToDouble(lValue));
        }
        catch
        {
            return (AIDefault);
        }
    }

    /// <summary>
    /// Namespace-aware strict double read.
    /// </summary>
    public static Double SelectAsDouble<TypeXmlNode>(XmlNode AINode, string AIXPath, XmlNamespaceManager AINamespaceManager)
        where TypeXmlNode : XmlNode
    {
        try
        {
            return (XmlConvert.ToDouble(SelectAsString<TypeXmlNode>(AINode, AIXPath, AINamespaceManager)));
        }
        catch (Exception lEx)
        {
            throw new TXmlException(TXmlHelperRES.Excepion_ParseDouble, lEx, AIXPath);
        }
    }

    /// <summary>
    /// Namespace-aware defaulting double read.
    /// </summary>
    public static Double SelectAsDouble<TypeXmlNode>(XmlNode AINode, string AIXPath, XmlNamespaceManager AINamespaceManager, Double AIDefault)
        where TypeXmlNode : XmlNode
    {
        try
        {
            string lValue = SelectAsString<TypeXmlNode>(AINode, AIXPath, AINamespaceManager, string.Empty);
            if (string.IsNullOrEmpty(lValue)) return (AIDefault);
            return (XmlConvert.ToDouble(lValue));
        }
        catch
        {
            return (AIDefault);
        }
    }

    /// <summary>
    /// Strict byte read. The accepted range is 0 to 255, so "256" or "-1" fail and surface as the
    /// byte-parse TXmlException with the overflow or format error inside.
    /// </summary>
    public static Byte SelectAsByte<TypeXmlNode>(XmlNode AINode, string AIXPath)
        where TypeXmlNode : XmlNode
    {
        try
        {
            return (XmlConvert.ToByte(SelectAsString<TypeXmlNode>(AINode, AIXPath)));
        }
        catch (Exception lEx)
        {
            throw new TXmlException(TXmlHelperRES.Excepion_ParseByte, lEx, AIXPath);
        }
    }

    /// <summary>
    /// Defaulting byte read: "300" returns AIDefault, because the overflow is caught like any other
    /// failure.
    /// </summary>
    public static Byte SelectAsByte<TypeXmlNode>(XmlNode AINode, string AIXPath, Byte AIDefault)
        where TypeXmlNode : XmlNode
    {
        try
        {
            string lValue = SelectAsString<TypeXmlNode>(AINode, AIXPath, string.Empty);
            if (string.IsNullOrEmpty(lValue)) return (AIDefault);
            return (XmlConvert.ToByte(lValue));
        }
        catch
        {
            return (AIDefault);
        }
    }

    /// <summary>
    /// Namespace-aware strict byte read.
    /// </summary>
    public static Byte SelectAsByte<TypeXmlNode>(XmlNode AINode, string AIXPath, XmlNamespaceManager AINamespaceManager)
        where TypeXmlNode : XmlNode
    {
        try
        {
            return (XmlConvert.ToByte(SelectAsString<TypeXmlNode>(AINode, AIXPath, AINamespaceManager)));
        }
        catch (Exception lEx)
        {
            throw new TXmlException(TXmlHelperRES.Excepion_ParseByte, lEx, AIXPath);
        }
    }

    /// <summary>
    /// Namespace-aware defaulting byte read.
    /// </summary>
    public static Byte SelectAsByte<TypeXmlNode>(XmlNode AINode, string AIXPath, XmlNamespaceManager AINamespaceManager, Byte AIDefault)
        where TypeXmlNode : XmlNode
    {
        try
        {
            string lValue = SelectAsString<TypeXmlNode>(AINode, AIXPath, AINamespaceManager, string.Empty);
            if (string.IsNullOrEmpty(lValue)) return (AIDefault);
            return (XmlConvert.ToByte(lValue));
        }
        catch
        {
            return (AIDefault);
        }
    }

    /// <summary>
    /// Strict Guid read. The text must be in a form the Guid constructor accepts, such as 32 hex
    /// digits with hyphens; anything else is wrapped in TXmlException.
    /// </summary>
    public static Guid SelectAsGuid<TypeXmlNode>(XmlNode AINode, string AIXPath)
        where TypeXmlNode : XmlNode
    {
        try
        {
            return (XmlConvert.ToGuid(SelectAsString<TypeXmlNode>(AINode, AIXPath)));
        }
        catch (Exception lEx)
        {
            throw new TXmlException(TXmlHelperRES.Excepion_ParseGuid, lEx, AIXPath);
        }
    }

    /// <summary>
    /// Namespace-aware strict Guid read.
    /// </summary>
    public static Guid SelectAsGuid<TypeXmlNode>(XmlNode AINode, string AIXPath, XmlNamespaceManager AINamespaceManager)
        where TypeXmlNode : XmlNode
    {
        try
        {
            return (XmlConvert.ToGuid(SelectAsString<TypeXmlNode>(AINode, AIXPath, AINamespaceManager)));
        }
        catch (Exception lEx)
        {
            throw new TXmlException(TXmlHelperRES.Excepion_ParseGuid, lEx, AIXPath);
        }
    }

    /// <summary>
    /// Defaulting Guid read: a missing node, empty text or malformed text returns AIDefault.
    /// </summary>
    public static Guid SelectAsGuid<TypeXmlNode>(XmlNode AINode, string AIXPath, Guid AIDefault)
        where TypeXmlNode : XmlNode
    {
        try
        {
            string lValue = SelectAsString<TypeXmlNode>(AINode, AIXPath, string.Empty);
            if (string.IsNullOrEmpty(lValue)) return (AIDefault);
            return (XmlConvert.ToGuid(lValue));
        }
        catch
        {
            return (AIDefault);
        }
    }

    /// <summary>
    /// Namespace-aware defaulting Guid read.
    /// </summary>
    public static Guid SelectAsGuid<TypeXmlNode>(XmlNode AINode, string AIXPath, XmlNamespaceManager AINamespaceManager, Guid AIDefault)
        where TypeXmlNode : XmlNode
    {
        try
        {
            string lValue = SelectAsString<TypeXmlNode>(AINode, AIXPath, AINamespaceManager, string.Empty);
            if (string.IsNullOrEmpty(lValue)) return (AIDefault);
            return (XmlConvert.ToGuid(lValue));
        }
        catch
        {
            return (AIDefault);
        }
    }

    /// <summary>
    /// Strict TimeSpan read. The text must be an XML Schema duration, so "PT1H30M" parses to 1 hour
    /// 30 minutes, while a clock form such as "01:30:00" does not parse.
    /// </summary>
    public static TimeSpan SelectAsTimeSpan<TypeXmlNode>(XmlNode AINode, string AIXPath)
        where TypeXmlNode : XmlNode
    {
        try
        {
            return (XmlConvert.ToTimeSpan(SelectAsString<TypeXmlNode>(AINode, AIXPath)));
        }
        catch (Exception lEx)
        {
            throw new TXmlException(TXmlHelperRES.Excepion_ParseGuid, lEx, AIXPath);
        }
    }

    /// <summary>
    /// Namespace-aware strict TimeSpan read with the same duration syntax.
    /// </summary>
    public static TimeSpan SelectAsTimeSpan<TypeXmlNode>(XmlNode AINode, string AIXPath, XmlNamespaceManager AINamespaceManager)
        where TypeXmlNode : XmlNode
    {
        try
        {
            return (XmlConvert.ToTimeSpan(SelectAsString<TypeXmlNode>(AINode, AIXPath, AINamespaceManager)));
        }
        catch (Exception lEx)
        {
            throw new TXmlException(TXmlHelperRES.Excepion_ParseGuid, lEx, AIXPath);
        }
    }

    /// <summary>
    /// Defaulting TimeSpan read: "01:30:00" returns AIDefault, because it is not a duration.
    /// </summary>
    public static TimeSpan SelectAsTimeSpan<TypeXmlNode>(XmlNode AINode, string AIXPath, TimeSpan AIDefault)
        where TypeXmlNode : XmlNode
    {
        try
        {
            string lValue = SelectAsString<TypeXmlNode>(AINode, AIXPath, string.Empty);
            if (string.IsNullOrEmpty(lValue)) return (AIDefault);
            return (XmlConvert.ToTimeSpan(lValue));
        }
        catch
        {
            return (AIDefault);
        }
    }

    /// <summary>
    /// Namespace-aware defaulting TimeSpan read.
    /// </summary>
    public static TimeSpan SelectAsTimeSpan<TypeXmlNode>(XmlNode AINode, string AIXPath, XmlNamespaceManager AINamespaceManager, TimeSpan AIDefault)
        where TypeXmlNode : XmlNode
    {
        try
        {
            string lValue = SelectAsString<TypeXmlNode>(AINode, AIXPath, AINamespaceManager, string.Empty);
            if (string.IsNullOrEmpty(lValue)) return (AIDefault);
            return (XmlConvert.ToTimeSpan(lValue));
        }
        catch
        {
            return (AIDefault);
        }
    }

    /// <summary>
    /// Strict DateTime read. The text is parsed against the single exact format given, so it must
    /// match that pattern in full; with "yyyy-MM-dd", a value that also carries a time part is
    /// rejected.
    /// </summary>
    public static DateTime SelectAsDateTime<TypeXmlNode>(XmlNode AINode, string AIXPath, string AIDateTimeFormat)
        where TypeXmlNode : XmlNode
    {
        try
        {
            return (XmlConvert.ToDateTime(SelectAsString<TypeXmlNode>(AINode, AIXPath), AIDateTimeFormat));
        }
        catch (Exception lEx)
        {
            throw new TXmlException(TXmlHelperRES.Excepion_ParseDateTime, lEx, AIXPath);
        }
    }

    /// <summary>
    /// Namespace-aware strict DateTime read against one exact format.
    /// </summary>
    public static DateTime SelectAsDateTime<TypeXmlNode>(XmlNode AINode, string AIXPath, XmlNamespaceManager AINamespaceManager, string AIDateTimeFormat)
        where TypeXmlNode : XmlNode
    {
        try
        {
            return (XmlConvert.ToDateTime(SelectAsString<TypeXmlNode>(AINode, AIXPath, AINamespaceManager), AIDateTimeFormat));
        }
        catch (Exception lEx)
        {
            throw new TXmlException(TXmlHelperRES.Excepion_ParseDateTime, lEx, AIXPath);
        }
    }

    /// <summary>
    /// Defaulting DateTime read: a missing node, empty text or text that does not match
    /// AIDateTimeFormat returns AIDefault.
    /// </summary>
    public static DateTime SelectAsDateTime<TypeXmlNode>(XmlNode AINode, string AIXPath, string AIDateTimeFormat, DateTime AIDefault)
        where TypeXmlNode : XmlNode
    {
        try
        {
            string lValue = SelectAsString<TypeXmlNode>(AINode, AIXPath, string.Empty);
            if (string.IsNullOrEmpty(lValue)) return (AIDefault);
            return (XmlConvert.ToDateTime(lValue, AIDateTimeFormat));
        }
        catch
        {
            return (AIDefault);
        }
    }

    /// <summary>
    /// Strict boolean read. Only the XML Schema literals "true", "false", "1" and "0" parse, so
    /// "True" or "yes" raise the boolean-parse TXmlException.
    /// </summary>
    public static Boolean SelectAsBoolean<TypeXmlNode>(XmlNode AINode, string AIXPath)
        where TypeXmlNode : XmlNode
    {
        try
        {
            return (XmlConvert.ToBoolean(SelectAsString<TypeXmlNode>(AINode, AIXPath)));
        }
        catch (Exception lEx)
        {
            throw new TXmlException(TXmlHelperRES.Excepion_ParseBoolean, lEx, AIXPath);
        }
    }

    /// <summary>
    /// Defaulting boolean read: any text outside the four accepted literals returns AIDefault.
    /// </summary>
    public static Boolean SelectAsBoolean<TypeXmlNode>(XmlNode AINode, string AIXPath, Boolean AIDefault)
        where TypeXmlNode : XmlNode
    {
        try
        {
            string lValue = SelectAsString<TypeXmlNode>(AINode, AIXPath, string.Empty);
            if (string.IsNullOrEmpty(lValue)) return (AIDefault);
            return (XmlConvert.ToBoolean(lValue));
        }
        catch
        {
            return (AIDefault);
        }
    }

    /// <summary>
    /// Namespace-aware strict boolean read.
    /// </summary>
    public static Boolean SelectAsBoolean<TypeXmlNode>(XmlNode AINode, string AIXPath, XmlNamespaceManager AINamespaceManager)
        where TypeXmlNode : XmlNode
    {
        try
        {
            return (XmlConvert.ToBoolean(SelectAsString<TypeXmlNode>(AINode, AIXPath, AINamespaceManager)));
        }
        catch (Exception lEx)
        {
            throw new TXmlException(TXmlHelperRES.Excepion_ParseBoolean, lEx, AIXPath);
        }
    }

    /// <summary>
    /// Namespace-aware defaulting boolean read.
    /// </summary>
    public static Boolean SelectAsBoolean<TypeXmlNode>(XmlNode AINode, string AIXPath, XmlNamespaceManager AINamespaceManager, Boolean AIDefault)
        where TypeXmlNode : XmlNode
    {
        try
        {
            string lValue = SelectAsString<TypeXmlNode>(AINode, AIXPath, AINamespaceManager, string.Empty);
            if (string.IsNullOrEmpty(lValue)) return (AIDefault);
            return (XmlConvert.ToBoolean(lValue));
        }
        catch
        {
            return (AIDefault);
        }
    }

    /// <summary>
    /// Collects the text of every match in document order, using the same trimming rule as
    /// SelectAsString. No match yields an empty array rather than an exception. Matches that are
    /// not TypeXmlNode are dropped by SelectNodes, so the result can be shorter than the XPath
    /// match count.
    /// </summary>
    public static string[] SelectAsStringArray<TypeXmlNode>(XmlNode AINode, string AIXPath)
        where TypeXmlNode : XmlNode
    {
        if (AINode == null) throw new ArgumentNullException("AINode");

        TypeXmlNode[] lNodes = SelectNodes<TypeXmlNode>(AINode, AIXPath);

        List<string> lResult = new List<string>(lNodes.Length);

        foreach (TypeXmlNode lNode in lNodes)
        {
            if (typeof(TypeXmlNode) == typeof(XmlElement))
            {
                lResult.Add(lNode.InnerText.Trim());
            }
            else
            {
                lResult.Add(lNode.Value);
            }
        }

        return (lResult.ToArray());
    }

    /// <summary>
    /// Parses each string in order. The first bad value aborts the whole call with TXmlException,
    /// so a caller never receives a partial array; three matches "1", "x", "3" throw on "x".
    /// </summary>
    public static Int32[] SelectAsInt32Array<TypeXmlNode>(XmlNode AINode, string AIXPath)
        where TypeXmlNode : XmlNode
    {
        string[] lValues = SelectAsStringArray<TypeXmlNode>(AINode, AIXPath);
        List<Int32> lResult = new List<int>(lValues.Length);

        foreach (string lValue in lValues)
        {
            try
            {
                lResult.Add(XmlConvert.ToInt32(lValue));
            }
            catch (Exception lEx)
            {
                throw new TXmlException(TXmlHelperRES.Excepion_ParseInt, lEx, AIXPath);
            }
        }

        return (lResult.ToArray());
    }

    /// <summary>
    /// Filters the match list with an as-cast. With XmlElement as the type argument and a path
    /// matching two elements and one text node, the result holds the two elements. The returned
    /// array is fixed once built, so later changes to the tree do not alter which nodes it
    /// contains.
    /// </summary>
    public static TypeXmlNode[] SelectNodes<TypeXmlNode>(XmlNode AINode, string AIXPath)
            where TypeXmlNode : XmlNode
    {
        if (AINode == null) throw new ArgumentNullException("AINode");

        XmlNodeList lNodes = AINode.SelectNodes(AIXPath);
        int lLength = lNodes.Count;

        List<TypeXmlNode> lResult = new List<TypeXmlNode>(lLength);
        for (int i = 0; i < lLength; i++)
        {
            TypeXmlNode lNode = lNodes[i] as TypeXmlNode;
            if (lNode != null)
            {
                lResult.Add(lNode);
            }
        }

        return (lResult.ToArray());
    }

    /// <summary>
    /// Namespace-aware twin of the filter above; a null manager throws before any query runs.
    /// </summary>
    public static TypeXmlNode[] SelectNodes<TypeXmlNode>(XmlNode AINode, string AIXPath, XmlNamespaceManager AINamespaceManager)
        where TypeXmlNode : XmlNode
    {
        if (AINode == null) throw new ArgumentNullException("AINode");
        if (AINamespaceManager == null) throw new ArgumentNullException("AINamespaceManager");

        XmlNodeList lNodes = AINode.SelectNodes(AIXPath, AINamespaceManager);
        int lLength = lNodes.Count;

        List<TypeXmlNode> lResult = new List<TypeXmlNode>(lLength);
        for (int i = 0; i < lLength; i++)
        {
            TypeXmlNode lNode = lNodes[i] as TypeXmlNode;
            if (lNode != null)
            {
                lResult.Add(lNode);
            }
        }

        return (lResult.ToArray());
    }

    /// <summary>
    /// Creates a child element under AIRoot and returns it for further building. A null value
    /// becomes an empty element; any other value is trimmed before being stored as text, so leading
    /// and trailing whitespace is lost.
    /// </summary>
    public static XmlElement AddElement(XmlNode AIRoot, string AIName, string AIValue)
    {
        if (AIRoot == null) throw new ArgumentNullException("AIRoot");
        if (string.IsNullOrEmpty(AIName)) throw new ArgumentException("AIName");
        if (AIValue == null) AIValue = string.Empty;

        // A node inside a document reports it as OwnerDocument, but a document itself reports null
        // there, hence the cast fallback. A node that is neither ends in TXmlException.
        XmlDocument lDoc = AIRoot.OwnerDocument;
        if (lDoc == null) lDoc = AIRoot as XmlDocument;
        if (lDoc == null)
        {
            throw new TXmlException(TXmlHelperRES.Exception_NoDocument);
        }

        XmlElement lCreated = lDoc.CreateElement(AIName);
        // Assigning InnerText escapes markup characters, so a value such as "a<b" is stored as
        // text and not parsed as XML.
        lCreated.InnerText = AIValue.Trim();
        // When AIRoot is the document and it already has a root element, XmlDocument refuses the
        // append, since a document holds only one root.
        AIRoot.AppendChild(lCreated);

        return (lCreated);
    }

    /// <summary>
    /// Same as above, but the element is created in AINamespace; a prefixed name such as "p:item"
    /// keeps its prefix.
    /// </summary>
    public static XmlElement AddElement(XmlNode AIRoot, string AIName, string AIValue, string AINamespace)
    {
        if (AIRoot == null) throw new ArgumentNullException("AIRoot");
        if (string.IsNullOrEmpty(AIName)) throw new ArgumentException("AIName");
        if (AIValue == null) AIValue = string.Empty;

        XmlDocument lDoc = AIRoot.OwnerDocument;
        if (lDoc == null) lDoc = AIRoot as XmlDocument;
        if (lDoc == null)
        {
            throw new TXmlException(TXmlHelperRES.Exception_NoDocument);
        }

        XmlElement lCreated = lDoc.CreateElement(AIName, AINamespace);
        lCreated.InnerText = AIValue.Trim();
        AIRoot.AppendChild(lCreated);

        return (lCreated);
    }

    /// <summary>
    /// Formats the date with XmlConvert using the given pattern, then delegates to the plain
    /// AddElement. The element therefore carries no namespace, and its text is trimmed like any
    /// other value.
    /// </summary>
    public static XmlElement AddElement(XmlNode AIRoot, string AIName, DateTime AIValue, string AIFormat)
    {
        if (AIRoot == null) throw new ArgumentNullException("AIRoot");
        if (string.IsNullOrEmpty(AIName)) throw new ArgumentException("AIName");
        if (AIFormat == null) throw new ArgumentNullException("AIFormat");

        return (AddElement(AIRoot, AIName, XmlConvert.ToString(AIValue, AIFormat)));
    }

    /// <summary>
    /// Serialises the whole document into a new byte array, with the encoding taken from its
    /// declaration when one is present. Any save failure is wrapped in TXmlException, with the full
    /// text of the inner exception as the message argument.
    /// </summary>
    public static Byte[] ToByteArray(XmlDocument AIDocument)
    {
        if (AIDocument == null) throw new ArgumentNullException("AIDocument");
        try
        {
            using (MemoryStream lBuffer = new MemoryStream())
            {
                AIDocument.Save(lBuffer);
                lBuffer.Seek(0, SeekOrigin.Begin);
                return (lBuffer.ToArray());
            }
        }
        catch (Exception lEx)
        {
            throw new TXmlException(TXmlHelperRES.Exception_ToByteArray, lEx, lEx.ToString());
        }
    }

    /// <summary>
    /// Inverse of ToByteArray. A null buffer throws ArgumentNullException and an empty one throws
    /// IndexOutOfRangeException, both before parsing and outside the wrapping catch. Malformed XML
    /// comes back as TXmlException with the parse error inside.
    /// </summary>
    public static XmlDocument FromByteArray(Byte[] AIBuffer)
    {
        if (AIBuffer == null) throw new ArgumentNullException("AIBuffer");
        if (AIBuffer.Length < 1) throw new IndexOutOfRangeException("AIBuffer");
        try
        {
            using (MemoryStream lBuffer = new MemoryStream(AIBuffer))
            {
                lBuffer.Seek(0, SeekOrigin.Begin);
                XmlDocument lDoc = new XmlDocument();
                // A null resolver stops the load from fetching external DTDs or entities that the
                // bytes reference.
                lDoc.XmlResolver = null;
                lDoc.Load(lBuffer);
                return (lDoc);
            }
        }
        catch (Exception lEx)
        {
            throw new TXmlException(TXmlHelperRES.Exception_FromByteArray, lEx, lEx.ToString());
        }
    }

    // Forms without type argument (as TActivationResponse calls them): the queried nodes are elements.
    public static string SelectAsString(XmlNode AINode, string AIXPath, XmlNamespaceManager AINameSpaceManager)
    {
        // With the type argument fixed to XmlElement, the result is the trimmed inner text of the
        // first matching element, and a missing element throws TXmlException.
        return SelectAsString<XmlElement>(AINode, AIXPath, AINameSpaceManager);
    }

    public static string SelectAsString(XmlNode AINode, string AIXPath, XmlNamespaceManager AINameSpaceManager, string AIDefault)
    {
        // Defaulting element text read: every failure returns AIDefault, while an empty element
        // returns the empty string.
        return SelectAsString<XmlElement>(AINode, AIXPath, AINameSpaceManager, AIDefault);
    }

    public static Int32 SelectAsInt32(XmlNode AINode, string AXPath, XmlNamespaceManager AINameSpaceManager)
    {
        // Strict integer read of an element's trimmed text; lookup and parse failures both surface
        // as the integer-parse TXmlException.
        return SelectAsInt32<XmlElement>(AINode, AXPath, AINameSpaceManager);
    }

    public static Guid SelectAsGuid(XmlNode AINode, string AIXPath, XmlNamespaceManager AINamespaceManager)
    {
        // Strict Guid read of an element's trimmed text.
        return SelectAsGuid<XmlElement>(AINode, AIXPath, AINamespaceManager);
    }

    public static TimeSpan SelectAsTimeSpan(XmlNode AINode, string AIXPath, XmlNamespaceManager AINamespaceManager, TimeSpan AIDefault)
    {
        // Defaulting duration read of an element's trimmed text: anything other than an XML Schema
        // duration returns AIDefault.
        return SelectAsTimeSpan<XmlElement>(AINode, AIXPath, AINamespaceManager, AIDefault);
    }

    public static DateTime SelectAsDateTime(XmlNode AINode, string AIXPath, XmlNamespaceManager AINamespaceManager, string AIDateTimeFormat)
    {
        // Strict DateTime read of an element's trimmed text against one exact format.
        return SelectAsDateTime<XmlElement>(AINode, AIXPath, AINamespaceManager, AIDateTimeFormat);
    }
}
}
