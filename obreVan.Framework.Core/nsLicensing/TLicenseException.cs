/*
 * License-specific exception that passes three numeric codes straight to TErrorCodeException,
 * optionally with an inner exception or a message.
 */
using System;

namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
  public sealed class TLicenseException : TErrorCodeException
  {
    /// <summary>
    /// Used when the exception is deserialized; the base class restores its state.
    /// </summary>
    private TLicenseException(System.Runtime.Serialization.SerializationInfo AIInfo, System.Runtime.Serialization.StreamingContext AIContext)
      : base(AIInfo, AIContext)
    {
      if (AIInfo == null)
        throw new ArgumentNullException("AIInfo");
    }

    internal TLicenseException(uint AIExceptionCode, uint AIClassCode, uint AIInstanceCode)
      : base(AIExceptionCode, AIClassCode, AIInstanceCode)
    { }

    internal TLicenseException(uint AIExceptionCode, uint AIClassCode, uint AIInstanceCode, Exception AIInnerException)
      : base(AIExceptionCode, AIClassCode, AIInstanceCode, AIInnerException)
    { }

    /// <summary>
    /// The message overload lets callers pass exception text instead of the exception object, as
    /// the container store does for read failures.
    /// </summary>
    internal TLicenseException(uint AIExceptionCode, uint AIClassCode, uint AIInstanceCode, string AIMessage)
      : base(AIExceptionCode, AIClassCode, AIInstanceCode, AIMessage)
    { }
  }
}
