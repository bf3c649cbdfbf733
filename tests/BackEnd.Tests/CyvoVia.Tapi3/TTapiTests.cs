using System;
using System.Reflection;
using System.Reflection.Emit;
using CyvoVia.Tapi3;
using CyvoVia.Tapi3.Native;
using Tapi3;
using Xunit;

namespace BackEnd.Tests
{
    // 013's TTapi over the TAPI 3 object stand-in (stubs/Tapi3). The part of the wrapper that starts TAPI and sinks its
    // events is missing from the tree, so the test does its share by reflection: it makes the call wrapper TAPI would
    // report, hands events to the private dispatcher and, where needed, gives TTapi its TAPI object.
    public class TTapiTests
    {
        const BindingFlags Ukryte = BindingFlags.NonPublic | BindingFlags.Instance;

        static void Przekaz(TTapi p_tapi, TAPI_EVENT p_te, EventArgs p_ea)
        {
            try
            {
                typeof(TTapi).GetMethod("ProcessTapiMessage", Ukryte).Invoke(p_tapi, new object[] { p_te, p_ea });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        // Mono's reflection takes no boxed pointer, so the two steps that pass a native pointer are small IL methods.
        static readonly Func<IntPtr, TCall> NowePolaczenie = (Func<IntPtr, TCall>)Il(typeof(TCall), new[] { typeof(IntPtr) },
            il => il.Emit(OpCodes.Newobj, typeof(TCall).GetConstructor(Ukryte, null, new[] { typeof(IUnknown*) }, null)), typeof(Func<IntPtr, TCall>));
        static readonly Action<TTapi, IntPtr> UstawObiektTapi = (Action<TTapi, IntPtr>)Il(typeof(void), new[] { typeof(TTapi), typeof(IntPtr) },
            il => il.Emit(OpCodes.Stfld, typeof(TTapi).GetField("_p", Ukryte)), typeof(Action<TTapi, IntPtr>));

        static Delegate Il(Type p_wynik, Type[] p_parametry, Action<ILGenerator> p_kod, Type p_typ)
        {
            DynamicMethod metoda = new DynamicMethod("TTapiTests", p_wynik, p_parametry, typeof(TTapiTests).Module, true);
            ILGenerator il = metoda.GetILGenerator();
            for (short i = 0; i < p_parametry.Length; i++)
                il.Emit(OpCodes.Ldarg, i);
            p_kod(il);
            il.Emit(OpCodes.Ret);
            return metoda.CreateDelegate(p_typ);
        }

        // The call wrapper TAPI's event sink would make for a call object it reports.
        static TCall Polaczenie(ObiektCom p_obiekt)
        {
            return NowePolaczenie(p_obiekt.Wskaznik);
        }

        // A TTapi holding the TAPI object, as its missing start-up would leave it.
        static TTapi Tapi(ObiektTapi p_obiekt)
        {
            TTapi tapi = new TTapi();
            UstawObiektTapi(tapi, p_obiekt.Wskaznik);
            return tapi;
        }

        [Fact]
        public void PowiadomienieDochodziDoObslugiARozlaczonePolaczenieJestZwalniane()
        {
            using (TTapi tapi = new TTapi())
            {
                ObiektCom obiekt = new ObiektCom();
                TCall polaczenie = Polaczenie(obiekt);
                object nadawca = null;
                TapiCallNotificationEventArgs odebrane = null;
                tapi.TE_CALLNOTIFICATION += (s, e) => { nadawca = s; odebrane = e; };

                TapiCallNotificationEventArgs powiadomienie = new TapiCallNotificationEventArgs(polaczenie);
                Przekaz(tapi, TAPI_EVENT.TE_CALLNOTIFICATION, powiadomienie);
                Assert.Same(tapi, nadawca);
                Assert.Same(powiadomienie, odebrane);
                Assert.False(obiekt.Zwolniony);

                // AutoDestroyCalls is on from the constructor.
                Przekaz(tapi, TAPI_EVENT.TE_CALLSTATE, new TapiCallStateEventArgs(polaczenie, CALL_STATE.CS_DISCONNECTED));
                Assert.True(obiekt.Zwolniony);
            }
        }

        // The state handler always runs first, with the call still held; the call is let go only when it disconnects
        // and AutoDestroyCalls is on, even if the handler throws.
        [Theory]
        [InlineData(true, CALL_STATE.CS_DISCONNECTED, false, true)]
        [InlineData(true, CALL_STATE.CS_DISCONNECTED, true, true)]
        [InlineData(false, CALL_STATE.CS_DISCONNECTED, false, false)]
        [InlineData(true, CALL_STATE.CS_CONNECTED, false, false)]
        [InlineData(true, CALL_STATE.CS_OFFERING, true, false)]
        public void ZmianaStanuPolaczenia(bool p_bAutoZwalnianie, CALL_STATE p_Stan, bool p_bObslugaRzuca, bool p_bZwolnione)
        {
            using (TTapi tapi = new TTapi())
            {
                ObiektCom obiekt = new ObiektCom();
                TCall polaczenie = Polaczenie(obiekt);
                tapi.AutoDestroyCalls = p_bAutoZwalnianie;
                bool? zwolnioneWObsludze = null;
                tapi.TE_CALLSTATE += (s, e) =>
                {
                    zwolnioneWObsludze = obiekt.Zwolniony;
                    if (p_bObslugaRzuca)
                        throw new InvalidOperationException("handler");
                };

                TapiCallStateEventArgs zmiana = new TapiCallStateEventArgs(polaczenie, p_Stan);
                if (p_bObslugaRzuca)
                    Assert.Throws<InvalidOperationException>(() => Przekaz(tapi, TAPI_EVENT.TE_CALLSTATE, zmiana));
                else
                    Przekaz(tapi, TAPI_EVENT.TE_CALLSTATE, zmiana);

                Assert.Equal(false, zwolnioneWObsludze);
                Assert.Equal(p_bZwolnione, obiekt.Zwolniony);
                GC.KeepAlive(polaczenie);
            }
        }

        // Each handler added asks TAPI for its event group on top of the two basic ones (0x03); removing it takes nothing
        // back. Dispose lets go of the calls still held, then shuts TAPI down and releases it, once.
        [Fact]
        public void ObslugiZamawiajaZdarzeniaADisposeZamykaTapi()
        {
            ObiektTapi obiektTapi = new ObiektTapi();
            ObiektCom obiekt = new ObiektCom();
            TCall polaczenie = Polaczenie(obiekt);
            TTapi tapi = Tapi(obiektTapi);

            EventHandler<TapiCallStateEventArgs> stan = (s, e) => { };
            tapi.TE_CALLNOTIFICATION += (s, e) => { };
            Assert.Equal(0x03 | 0x04, obiektTapi.FiltrZdarzen);
            tapi.TE_CALLSTATE += stan;
            tapi.TE_REQUEST += (s, e) => { };
            tapi.TE_DIGITEVENT += (s, e) => { };
            Assert.Equal(0x03 | 0x04 | 0x08 | 0x100 | 0x8000, obiektTapi.FiltrZdarzen);
            tapi.TE_CALLSTATE -= stan;
            Assert.Equal(0x03 | 0x04 | 0x08 | 0x100 | 0x8000, obiektTapi.FiltrZdarzen);

            tapi.Dispose();
            Assert.True(obiekt.Zwolniony);
            Assert.Equal(1, obiektTapi.LiczbaZamkniec);
            Assert.True(obiektTapi.Zwolniony);
            tapi.Dispose();
            Assert.Equal(1, obiektTapi.LiczbaZamkniec);
            GC.KeepAlive(polaczenie);
        }
    }
}
