/*
 * Exercises TExceptionPolicy.HandleException with policies from the app config. A collecting
 * policy returns false, a throwing policy surfaces the same exception, and an unknown name falls
 * back to the default policy and returns true. A domain without the configuration section traces
 * the error and returns true. TCollectingExceptionHandler keeps one shared list, which each test
 * resets first. The collection attribute stops these tests from running in parallel with other
 * tests in the same collection.
 */
namespace nsvalviZo.nsFramework.nsCore.nsExceptionHandling.nsTests {
    using System;
    using System.Diagnostics;
    using System.IO;
    using Xunit;

    // The policies come from this project's app.config (section "exceptionHandling"). Other tests may add to the
    // collected list meanwhile (Default-Policy collects too), so the list is checked for the messages of these tests.
    [Collection("TCollectingExceptionHandler")]
    public class TExceptionPolicyTests {
        /// <summary>
        /// This policy name is used as one the config does not define, so the fallback applies.
        /// </summary>
        private const string cPOLICY = "valviZo.Framework.Core";

        [Fact]
        public void ConfiguredPolicyRunsItsHandlersAndItsActionDecides() {
            TCollectingExceptionHandler.ResetErrorList();

            // False means the policy does not recommend a rethrow.
            Assert.False(TExceptionPolicy.HandleException(new Exception("first"), "Test-Collect"));
            Assert.False(TExceptionPolicy.HandleException(new ArgumentException("second"), "Test-Collect"));

            Assert.Contains("first", TCollectingExceptionHandler.GetErrorList());
            Assert.Contains("second", TCollectingExceptionHandler.GetErrorList());
            TCollectingExceptionHandler.ResetErrorList();
            // ResetErrorList empties the shared list, so earlier messages no longer show up.
            Assert.DoesNotContain("first", TCollectingExceptionHandler.GetErrorList());
        }

        [Fact]
        public void ThrowNewExceptionSurfacesTheHandlersException() {
            TCollectingExceptionHandler.ResetErrorList();
            InvalidOperationException LException = new InvalidOperationException("thrown");

            // Assert.Same shows that the original exception object comes out, not a wrapper.
            Assert.Same(LException, Assert.Throws<InvalidOperationException>(() => TExceptionPolicy.HandleException(LException, "Test-Throw")));
            Assert.Contains("thrown", TCollectingExceptionHandler.GetErrorList());
        }

        [Fact]
        public void UnknownPolicyFallsBackToDefaultPolicy() {
            TCollectingExceptionHandler.ResetErrorList();

            Assert.True(TExceptionPolicy.HandleException(new Exception("fallback"), cPOLICY));
            Assert.Contains("fallback", TCollectingExceptionHandler.GetErrorList());
        }

        [Fact]
        public void WithoutConfigurationTheExceptionIsTracedAndRethrowIsRecommended() {
            // The config path points to a file expected not to exist, so the new domain has no
            // exceptionHandling section.
            AppDomainSetup LSetup = new AppDomainSetup {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "no.config")
            };
            AppDomain LDomain = AppDomain.CreateDomain("without exceptionHandling", null, LSetup);
            try {
                TProbe LProbe = (TProbe)LDomain.CreateInstanceAndUnwrap(typeof(TProbe).Assembly.FullName, typeof(TProbe).FullName);
                string LTrace;
                // True recommends a rethrow. The captured trace must hold both the message and the
                // word Error.
                Assert.True(LProbe.Handle(new Exception("traced"), cPOLICY, out LTrace));
                Assert.Contains("traced", LTrace);
                Assert.Contains("Error", LTrace);
            }
            finally {
                AppDomain.Unload(LDomain);
            }
        }

        public class TProbe : MarshalByRefObject {
            /// <summary>
            /// Adds a listener in this domain only and captures what HandleException traces. The
            /// listener is removed again even if the call throws. The trace is flushed before its
            /// text is copied to the out parameter.
            /// </summary>
            public bool Handle(Exception AIException, string AIPolicy, out string AOTrace) {
                StringWriter LWriter = new StringWriter();
                TextWriterTraceListener LListener = new TextWriterTraceListener(LWriter);
                Trace.Listeners.Add(LListener);
                try {
                    return TExceptionPolicy.HandleException(AIException, AIPolicy);
                }
                finally {
                    LListener.Flush();
                    Trace.Listeners.Remove(LListener);
                    AOTrace = LWriter.ToString();
                }
            }
        }
    }
}
