/*
 * Adds one ElneTraInspector to a client endpoint's message inspectors and passes _NazwaPliku
 * straight through to it; the binding, dispatch and validation hooks do nothing.
 */
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace RalvoLia
{
    class ElneTraBehavior : IEndpointBehavior
    {
        /// <summary>
        /// Created once per behavior, so every client runtime this behavior is applied to shares
        /// this inspector and its _NazwaPliku value.
        /// </summary>
        ElneTraInspector m_ElneTraInspector = new ElneTraInspector();
        public string _NazwaPliku
        {
            get { return m_ElneTraInspector._NazwaPliku; }
            set { m_ElneTraInspector._NazwaPliku = value; }
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(m_ElneTraInspector);
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
