/*
 * Runs XmlClient against an in-process server that speaks its framing: every message is UTF-8 XML
 * prefixed with its byte length as a base-128 varint. The server loops reading requests. It echoes
 * the text of an Echo call inside a payload and answers any other method with an exception
 * element, always copying the request's id and method attributes into the response.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using GarreTra.Net.Sockets;
using Xunit;

namespace BackEnd.Tests
{
    public class XmlClientTests
    {
        /// <summary>
        /// Namespace of the envelope elements and of their id and method attributes.
        /// </summary>
        private const string XNS = "urn://garretra.net.sockets.xmlclient";

        private static byte[] CzytajKomunikat(Stream s)
        {
            int iDlugosc = 0;
            // Length prefix: 7 bits per byte, lowest group first, with the high bit set while more
            // bytes follow. A length of 300 arrives as 0xAC 0x02.
            for (int iPrzesuniecie = 0; ; iPrzesuniecie += 7)
            {
                int b = s.ReadByte();
                if (b < 0) throw new IOException("koniec");
                iDlugosc |= (b & 0x7f) << iPrzesuniecie;
                if ((b & 0x80) == 0) break;
            }
            byte[] dane = new byte[iDlugosc];
            // Loops until the whole body is in, since one Read may return only part of it.
            for (int k = 0, r; k < iDlugosc; k += r) if ((r = s.Read(dane, k, iDlugosc - k)) <= 0) throw new IOException("koniec");
            return dane;
        }

        private static void WyslijKomunikat(Stream s, string p_strXml)
        {
            byte[] dane = Encoding.UTF8.GetBytes(p_strXml);
            List<byte> ramka = new List<byte>();
            // Mirrors the reader, so an empty body still gets a single 0 byte as its prefix.
            for (int n = dane.Length; ; ) { byte b = (byte)(n & 0x7f); n >>= 7; if (n != 0) b |= 0x80; ramka.Add(b); if (n == 0) break; }
            ramka.AddRange(dane);
            s.Write(ramka.ToArray(), 0, ramka.Count);
        }

        // A call goes out as a length-prefixed request envelope; the server's payload comes back as the
        // result, its exception body as XmlClientException with the server's message.
        [Fact]
        public void CallWysylaZadanieIZwracaOdpowiedzLubWyjatek()
        {
            using (UrzadzenieTestowe serwer = new UrzadzenieTestowe(s =>
            {
                while (true)
                {
                    XmlDocument zadanie = new XmlDocument();
                    zadanie.LoadXml(Encoding.UTF8.GetString(CzytajKomunikat(s)));
                    string strId = zadanie.DocumentElement.GetAttribute("id", XNS), strMetoda = zadanie.DocumentElement.GetAttribute("method", XNS);
                    string strTresc = strMetoda == "Echo"
                        ? "<x:payload><wynik>" + zadanie.DocumentElement.InnerText + "</wynik></x:payload>"
                        : "<x:exception><x:message>Nieznana metoda " + strMetoda + "</x:message></x:exception>";
                    WyslijKomunikat(s, "<x:response xmlns:x=\"" + XNS + "\" x:id=\"" + strId + "\" x:method=\"" + strMetoda + "\">" + strTresc + "</x:response>");
                }
            }))
            {
                XmlClient klient = new XmlClient(new StaticHost(new IPEndPoint(IPAddress.Loopback, serwer.Port)));

                XmlDocument odpowiedz = klient.Call("Echo", xw => xw.WriteElementString("tekst", "żółw"), 15000);
                XmlClientException ex = Assert.Throws<XmlClientException>(() => klient.Call("Inna", null, 3000));

                Assert.Equal("żółw", odpowiedz.DocumentElement["wynik"].InnerText);
                Assert.Equal("Nieznana metoda Inna", ex.Message);
                // An exception from the server leaves the connection up.
                Assert.True(klient.Active);
                klient.Disconnect();
            }
        }
    }
}
