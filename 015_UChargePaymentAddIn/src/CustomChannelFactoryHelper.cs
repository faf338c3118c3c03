using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;

namespace UChargePaymentAddIn
{
    /// <summary>
    /// Sets a channel endpoint's address and binding from a client endpoint in a given config
    /// file, so the add-in's WCF client reads its DLL's own .config rather than the host's.
    /// </summary>
    internal static class CustomChannelFactoryHelper
    {
        public static void ApplyConfiguration(string configurationFileName, ServiceEndpoint endpoint, string configurationName)
        {
            // Reads the given file instead of the host application's configuration.
            var map = new ExeConfigurationFileMap { ExeConfigFilename = configurationFileName };
            var config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            var serviceModel = ServiceModelSectionGroup.GetSectionGroup(config);

            ChannelEndpointElement selected = null;
            foreach (ChannelEndpointElement element in serviceModel.Client.Endpoints)
            {
                // The first endpoint in file order whose contract matches wins. An empty name or
                // "*" accepts any name.
                if (element.Contract == endpoint.Contract.ConfigurationName &&
                    (string.IsNullOrEmpty(configurationName) || configurationName == "*" || element.Name == configurationName))
                {
                    selected = element;
                    break;
                }
            }

            if (selected == null)
            {
                // Throws rather than leave the endpoint with its previous address and binding.
                throw new InvalidOperationException("No client endpoint '" + configurationName + "' for " +
                    endpoint.Contract.ConfigurationName + " in " + configurationFileName);
            }

            endpoint.Binding = CreateBinding(serviceModel, selected.Binding, selected.BindingConfiguration);
            endpoint.Address = new EndpointAddress(selected.Address);
        }

        private static Binding CreateBinding(ServiceModelSectionGroup serviceModel, string bindingName, string bindingConfiguration)
        {
            // bindingName is the binding section's element name within the bindings section.
            BindingCollectionElement collection = serviceModel.Bindings[bindingName];
            // Built with the binding type's parameterless constructor.
            var binding = (Binding)Activator.CreateInstance(collection.BindingType);
            foreach (IBindingConfigurationElement element in collection.ConfiguredBindings)
            {
                // When no named configuration matches, including an empty name, the binding keeps
                // its default settings.
                if (element.Name == bindingConfiguration)
                {
                    element.ApplyConfiguration(binding);
                    break;
                }
            }
            return binding;
        }
    }
}
