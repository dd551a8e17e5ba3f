/*
 * Runs a caller's delegate against a WCF channel for a contract type given as a generic parameter.
 * The app config must hold a client endpoint whose name is the type's short name and whose
 * contract is its full name. Only then is a ChannelFactory opened under that name, a channel
 * created and the delegate called inside an operation context scope, after which the factory is
 * closed. The Action overload reuses the same path and returns a null result.
 */
using System;
using System.ServiceModel;
using System.Configuration;

namespace nsvalviZo.nsErrorReporting.nsInterface
{
    public class TServiceClient
    {
        /// <summary>
        /// Returns false when the client section is missing. For example, IErrorReportingService
        /// needs an endpoint named IErrorReportingService with contract
        /// nsvalviZo.nsErrorReporting.nsInterface.IErrorReportingService.
        /// </summary>
        private bool IsEndpointAvaliable(Type AIChannelType)
        {
            var clientSection = ConfigurationManager.GetSection("system.serviceModel/client") as System.ServiceModel.Configuration.ClientSection;
            if (clientSection == null) return false;

            foreach (System.ServiceModel.Configuration.ChannelEndpointElement endpoint in clientSection.Endpoints)
            {
                if (endpoint.Contract != AIChannelType.FullName) continue;

                if (endpoint.Name != AIChannelType.Name) continue;

                return true;
            }
            return false;
        }

        private string GetEndpointConfigName <TypeChannel>()
        {
            return typeof(TypeChannel).Name;
        }


        private TypeResult CommunicateInternal<TypeChannel, TypeResult>(Func<TypeChannel, TypeResult> AIFunc)
        {
            if (AIFunc == null) throw new ArgumentNullException("AIFunc");
            try
            {
                if (!this.IsEndpointAvaliable(typeof(TypeChannel)))
                    throw new ApplicationException(string.Format("{0} not configured", typeof(TypeChannel)));
                // The bare type name serves as the endpoint configuration name, which matches the
                // name test in IsEndpointAvaliable.
                ChannelFactory<TypeChannel> myChannelFactory = new ChannelFactory<TypeChannel>(this.GetEndpointConfigName<TypeChannel>());
                myChannelFactory.Open();
                try
                {
                    var myWCFServiceClient = myChannelFactory.CreateChannel();
                    IContextChannel channel = myWCFServiceClient as IContextChannel;
                    var context = new OperationContext(channel);
                    // The scope makes this channel's context current while the delegate runs, so
                    // the delegate can use OperationContext.Current.
                    using (new OperationContextScope(context))
                    {
                        return AIFunc(myWCFServiceClient);
                    }

                }
                finally
                {
                    // Runs whether the delegate returns or throws.
                    myChannelFactory.Close();
                }
            }
            catch (FaultException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }


        public TypeResult Communicate<TypeChannel, TypeResult>(Func<TypeChannel, TypeResult> AIFunc)
        {
            return CommunicateInternal<TypeChannel, TypeResult>(AIFunc);
        }

        public void Communicate<TypeChannel>(Action<TypeChannel> AIAction)
        {
            if (AIAction == null) throw new ArgumentNullException("AIAction");
            CommunicateInternal<TypeChannel, object>(
                (TypeChannel AIChannel) =>
                    {
                        AIAction(AIChannel);
                        return null;
                    }
                );
        }
    }
}
