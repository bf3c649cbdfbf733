using System;
using System.Collections.Generic;
using System.Net;

namespace BackEnd.Tests
{
    /// <summary>
    /// Test helper: points the outside host names the code writes fixed (ws.e-points.net, nist.time.gov) at
    /// stand-ins on this machine, as a hosts entry would, through the proxy every WebRequest takes by default;
    /// other addresses go direct. Dispose puts the previous proxy back.
    /// </summary>
    internal sealed class UslugiZewnetrzne : IWebProxy, IDisposable
    {
        private readonly Dictionary<string, Uri> m_Adresy = new Dictionary<string, Uri>(StringComparer.OrdinalIgnoreCase);
        private readonly IWebProxy m_Poprzednie = WebRequest.DefaultWebProxy;

        public UslugiZewnetrzne()
        {
            WebRequest.DefaultWebProxy = this;
        }

        public void Wskaz(string p_Host, string p_Adres) { m_Adresy[p_Host] = new Uri(p_Adres); }

        public ICredentials Credentials { get; set; }

        public Uri GetProxy(Uri p_Cel) { return IsBypassed(p_Cel) ? p_Cel : m_Adresy[p_Cel.Host]; }

        public bool IsBypassed(Uri p_Cel) { return !m_Adresy.ContainsKey(p_Cel.Host); }

        public void Dispose() { WebRequest.DefaultWebProxy = m_Poprzednie; }
    }
}
