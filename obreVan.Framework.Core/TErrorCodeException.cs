using System;

namespace nsvalviZo.nsFramework.nsCore
{
  /// <summary>
  /// Exception identified by three codes: kind of error (exception code), throwing class (class code) and
  /// place inside that class (instance code). The message reads "[exception.class.instance]" plus an optional text.
  /// </summary>
  [Serializable]
  public class TErrorCodeException : Exception
  {
    /// <summary>
    /// The fourth part may be empty, and Trim then drops the trailing space. For example, codes 2,
    /// 17 and 5 with no text give "[2.17.5]".
    /// </summary>
    private const string cMESSAGE_FORMAT = "[{0}.{1}.{2}] {3}";

    public TErrorCodeException(uint AIExceptionCode, uint AIClassCode, uint AIInstanceCode)
      : this(AIExceptionCode, AIClassCode, AIInstanceCode, string.Empty)
    { }

    /// <summary>
    /// With a null inner exception the message holds only the codes.
    /// </summary>
    public TErrorCodeException(uint AIExceptionCode, uint AIClassCode, uint AIInstanceCode, Exception AIInnerException)
      : base(string.Format(cMESSAGE_FORMAT, AIExceptionCode, AIClassCode, AIInstanceCode, AIInnerException == null ? string.Empty : AIInnerException.Message).Trim(), AIInnerException)
    { }

    public TErrorCodeException(uint AIExceptionCode, uint AIClassCode, uint AIInstanceCode, string AIMessage)
      : base(string.Format(cMESSAGE_FORMAT, AIExceptionCode, AIClassCode, AIInstanceCode, AIMessage).Trim())
    { }

    /// <summary>
    /// Required so the [Serializable] exception can be deserialized.
    /// </summary>
    protected TErrorCodeException(System.Runtime.Serialization.SerializationInfo AIInfo, System.Runtime.Serialization.StreamingContext AIContext)
      : base(AIInfo, AIContext)
    { }
  }
}
