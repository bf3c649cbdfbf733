/*
 * Picks a transaction sender from the configured type number (1, 2 or 3), configures it once and
 * passes each bill to it, returning its result. Wyslij returns false when no type matches.
 */
using Narzedzia;
using Zestawienia.DataSety;

namespace ZalveTo
{
    public static class PrzekazywanieTransakcji
    {
        /// <summary>
        /// Cached after the first successful UtworzObiekt. ZapiszLog writes nothing until it
        /// exists.
        /// </summary>
        static PrzekazywanieTransakcjiBazowe _PrzekazywanieTransakcjiBazowe = null;

        #region PrzekazywaniePunktow

        private static bool UtworzObiekt()
        {
            byte Typ = Parametry.PAR_ZewnetrznySystemMonitorujacyTransakcjeTyp;
            switch (Typ)
            {
                case 1: _PrzekazywanieTransakcjiBazowe = new PrzekazywanieTransakcjiTyp1(); break;
                case 2: _PrzekazywanieTransakcjiBazowe = new PrzekazywanieTransakcjiZALTARENCentrum(); break;
                case 3: _PrzekazywanieTransakcjiBazowe = new PrzekazywanieTransakcjiEpointsWebIntegrationService(); break;
                default: break;
            }
            if (_PrzekazywanieTransakcjiBazowe == null)
            {
                return false;
            }
            // The return value of UstawParametry is ignored. For type 3 it throws when parameters
            // are missing, and that exception leaves Wyslij after the field is already set. Later
            // calls then reuse the unconfigured object, whose Wyslij logs the missing parameters
            // and returns false.
            _PrzekazywanieTransakcjiBazowe.UstawParametry(Parametry.PAR_ZewnetrznySystemMonitorujacyTransakcjeParametry);
            return true;
        }

        public static bool Wyslij(DSRachunek rachunek)
        {
            if (_PrzekazywanieTransakcjiBazowe == null && !UtworzObiekt())
            {
                return false;
            }
            return _PrzekazywanieTransakcjiBazowe.Wyslij(rachunek);
        }

        public static void ZapiszLog(string text)
        {
            if (_PrzekazywanieTransakcjiBazowe != null)
            {
                _PrzekazywanieTransakcjiBazowe.Loguj(text);
            }
        }

        #endregion
    }
}
