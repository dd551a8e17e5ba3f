/*
 * Internal, serializable exception for a refused activation response. It carries the exception,
 * class and instance codes of TErrorCodeException and optionally a message.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    using System;

    /// <summary>An activation response that is refused (error response, no activations, request mismatch).</summary>
    [Serializable()]
    sealed internal class TResponseErrorException : TErrorCodeException
    {
        /// <summary>
        /// Both constructors only forward their arguments to the base; this class adds no state.
        /// </summary>
        internal TResponseErrorException(uint AIExceptionCode, uint AIClassCode, uint AIInstanceCode)
            : base(AIExceptionCode, AIClassCode, AIInstanceCode)
        {
        }

        internal TResponseErrorException(uint AIExceptionCode, uint AIClassCode, uint AIInstanceCode, string AIMessage)
            : base(AIExceptionCode, AIClassCode, AIInstanceCode, AIMessage)
        {
        }
    }
}
