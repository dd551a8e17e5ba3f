/*
 * Immutable pass or fail result with a message, where a null message is stored as empty.
 * THardwareID.Validate returns one with an empty message on success.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    internal sealed class TValidationResult
    {
        private readonly string _sMessage;

        internal TValidationResult(bool AISuccess, string AIMessage)
        {
            Success = AISuccess;
            _sMessage = AIMessage ?? string.Empty;
        }

        internal bool Success { get; private set; }

        internal string GetMessage()
        {
            return _sMessage;
        }
    }
}
