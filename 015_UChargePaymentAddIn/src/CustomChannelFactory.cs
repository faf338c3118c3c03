/*
 * Builds WCF channels of type T while routing the endpoint configuration step to
 * CustomChannelFactoryHelper together with a caller-supplied configuration file name.
 */
using System.ServiceModel;
using System.ServiceModel.Description;

namespace UChargePaymentAddIn
{
    public class CustomChannelFactory<T> : ChannelFactory<T>
    {
        private string _configurationFileName;
        //
        // Constructors
        //
        public CustomChannelFactory(string endpointConfigurationName, string configurationFileName)
            : base(typeof(T))
        {
            _configurationFileName = configurationFileName;
            // InitializeEndpoint calls the overridden ApplyConfiguration, so the file name must be
            // stored first.
            base.InitializeEndpoint(endpointConfigurationName, null);
        }

        protected override void ApplyConfiguration(string configurationName)
        {
            CustomChannelFactoryHelper.ApplyConfiguration(_configurationFileName, this.Endpoint, configurationName);
        }
    }
}
