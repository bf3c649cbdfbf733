/*
 * Wraps a WCF client channel, over basic HTTP, to a remote access-control service contract and
 * exposes its operations as calls that return integer codes. OpenChannel builds the ChannelFactory
 * and the channel. When it is given an empty address it reads the endpoint from the registry, and
 * it records the outcome in _StateOpen and the resolved address in _Adress. Each service wrapper
 * first reopens the channel when it is not open, or when a non-empty address differs from the last
 * one opened, then forwards its arguments unchanged to the matching service method. GetKeyEasy and
 * CurentKeyEasy build a single-key request over AccessControleKey and turn a nonzero transaction
 * state into the return code.
 */
using System;
using System.ServiceModel;

using TorleVik;

namespace BeltaLix
{


    /// <summary>
    /// Cette classe permet d'accéder aux méthodes du service Symelor EAC
    /// exemple d'accès du contract, pour accéder au service:
    /// tool d'adresse de SymelorServiceControleAcces C:\Program Files (x86)\KabaServiceControleAcces\SelfHost\SymelorServiceControleAcces.exe
    /// OpenChannel via le startup
    /// TestServer uniquement si OpenChannel marche
    /// Apel des methodes
    /// CloseChannel si besoin
    /// </summary>
    public class APIControleAccess
    {
        // Variable permettant des accéder au informations du service
        private System.ServiceModel.ChannelFactory<IServiceEAC> myFactory;
        /// <summary>
        /// Channel created by myFactory in OpenChannel; it stays assigned after a failed open or a
        /// close, so callers rely on _StateOpen rather than on this field to know whether it is
        /// usable.
        /// </summary>
        private IServiceEAC myService;

        /// <summary>
        /// Returns 0 on success or -14 when any step throws; on failure the state becomes -1 and
        /// the address is emptied, so the next wrapper call retries the open. An empty Adress is
        /// replaced by the registry value before the factory is built. A null Adress throws on
        /// Length and also gives -14.
        /// </summary>
        public int OpenChannel(string Adress)
        {
            int rc = 0;
            try
            {
                // On ferme le mode si il était ouvert
                if (_StateOpen == 1)
                {
                    // Closes the previous factory before myFactory is overwritten; if Close
                    // throws, the catch returns -14 with state -1 and no new factory is built.
                    myFactory.Close();
                    _StateOpen = 0;
                }
                // on recupere l'adress du Registre du server
                if (Adress.Length == 0) Adress = this.ReadAdressRegister();
                // Permet de récupérer la forme de la variable du service
                myFactory = new ChannelFactory<TorleVik.IServiceEAC>(new BasicHttpBinding(), Adress);
                // Permet de récupérer les fonction d'accés au service
                myService = myFactory.CreateChannel();
                // State and address are recorded only after CreateChannel returns, so a throw
                // while building the factory or channel leaves them to the catch, which resets
                // them.
                _StateOpen = 1;
                _Adress = Adress;
            }
            catch
            {
                rc = -14;
                _StateOpen = -1;
                _Adress = "";
            }
            return rc;
        }

        /// <summary>
        /// Returns 0 when both TestAccess and GetVersion report 1, -2 when TestAccess fails, and
        /// -3 when GetVersion fails. A failed open returns its own error code.
        /// </summary>
        public int TestServer()
        {
            int rc = 0;
            string data = "";
            // Any state other than 1, including -1 after a failed open or close, triggers a reopen
            // on the registry address.
            if (_StateOpen != 1)
            {
                // If the open fails its return code is returned at once, since myService may then
                // be the previous channel or null.
                rc = this.OpenChannel("");
                if (rc != 0) return rc;
            }
            // Appel de la methode test pour voir si cela fonction
            rc = myService.TestAccess();
            // TestAccess reports success as 1, which is mapped here to this class's 0 convention.
            if (rc == 1)
            {
                rc = 0;
            }
            else
            {
                return -2;
            }
            // on recupere la version du serveur symelor
            rc = myService.GetVersion(ref data);
            if (rc == 1)
            {
                rc = 0;
            }
            else
            {
                rc = -3;
            }
            return rc;
        }

        /// <summary>
        /// Returns 0 and sets state 0 when Close succeeds; returns -4 and sets state -1 when it
        /// throws. Called before any open, myFactory is null, the call throws, and the result is
        /// -4.
        /// </summary>
        public int CloseChannel()
        {
            try
            {
                myFactory.Close();
                _StateOpen = 0;
                return 0;
            }
            catch
            {
                _StateOpen = -1;
                return -4;
            }
        }


        /// <summary>
        /// Picks the registry view from the process pointer size: an 8-byte process reads the
        /// native key, and any other size reads the Wow6432Node key that 32-bit processes use on
        /// 64-bit Windows. A missing key (OpenSubKey gives null), a missing value (the cast gives
        /// null and Length throws) or an access error all fall back to the fixed default address,
        /// as does an empty stored string.
        /// </summary>
        private string ReadAdressRegister()
        {
            Microsoft.Win32.RegistryKey rgsAdresse;
            string Value;
            int iTypeApp = 0;
            // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, giving iTypeApp 1 or 2;
            // any other size leaves 0 and takes the 32-bit branch.
            int ii = IntPtr.Size;

            // pour faciliter le debug
            if (ii == 4) iTypeApp = 1;
            if (ii == 8) iTypeApp = 2;

            try
            {
                if (iTypeApp == 2)
                {
                    // Lecture dans le window registre:
                    // pour les applications 64bit
                    // Adress server kbc
                    rgsAdresse = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\MELMEREL\EAC", false);
                    Value = (string)rgsAdresse.GetValue("AdressContractSymelorControleAcces");
                    if (Value.Length == 0) Value = @"http://localhost:8010/SymelorControleAcces/V1/";
                }
                else
                {
                    // Lecture dans le window registre:
                    // Sur une application 32bit tourne sur windows 64bit
                    rgsAdresse = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\MELMEREL\EAC", false);
                    Value = (string)rgsAdresse.GetValue("AdressContractSymelorControleAcces");
                    if (Value.Length == 0) Value = @"http://localhost:8010/SymelorControleAcces/V1/";
                }
            }
            catch
            {
                Value = @"http://localhost:8010/SymelorControleAcces/V1/";
            }
            return Value;
        }

        /// <summary>
        /// Every ref argument goes straight to ControlKey2, so whatever the service writes to type,
        /// site, key list, dates, option data, display text, returned data and transaction state
        /// reaches the caller. Returns the OpenChannel code when the open fails, the service code
        /// otherwise, or -1 when an exception escapes, such as a communication failure during the
        /// call.
        /// </summary>
        public int AccessControleKey(string AdressServeur, string User, string Pwd,
                            ref string IdTypeCA, ref string IdSite, string IdAction, int NbAction, ref string[] IdClefOrSerrure, string UserLocal,
                            ref string Localisation, string RefTransaction,
                            ref DateTime DateDebut, ref DateTime DateFin, int Synchrone, ref string[] Option, ref string[] DataOption, ref string InformationAffichage,
                            ref string lData, ref int EtatTransaction, ref string[] ListEtatTransaction)
        {
            int rc = 0;
            try
            {
                bool bOpenAccess = false;
                if (_StateOpen != 1) bOpenAccess = true;
                // Reopen rule, by example: with the channel open on address A, a call with "" or
                // with A reuses it, while a call with B reopens on B and _Adress becomes B.
                if (bOpenAccess == true || (AdressServeur.Length != 0 && AdressServeur != _Adress)) bOpenAccess = true;
                if (bOpenAccess == true) rc = this.OpenChannel(AdressServeur);

                if (rc == 0)
                {

                    rc = myService.ControlKey2(User, Pwd
                                            , ref IdTypeCA, ref IdSite, IdAction, NbAction, ref IdClefOrSerrure, UserLocal
                                            , ref Localisation, RefTransaction
                                            , ref DateDebut, ref DateFin, Synchrone, ref Option, ref DataOption, ref InformationAffichage
                                            , ref lData, ref EtatTransaction, ref ListEtatTransaction);
                }
            }
            catch
            {
                rc = -1;
            }
            return rc;
        }

        /// <summary>
        /// Passes local nulls for the four list outputs to the full overload, so only DefautCA
        /// reaches the caller.
        /// </summary>
        public int GetListCA(string AdressServeur, string User, string Pwd
                        , ref string DefautCA)
        {

            string[] ListIdTypeCA = null;
            string[] informationTypeCA = null;
            string[] VersionTypeCA = null;
            int[] TypeAccesCA = null;

            // appel interne a la methode
            return this.GetListCA(AdressServeur, User, Pwd
                        , ref DefautCA, ref ListIdTypeCA, ref informationTypeCA, ref VersionTypeCA, ref TypeAccesCA);
        }

        /// <summary>
        /// Applies the same reopen rule as AccessControleKey but has no try/catch, so an exception
        /// from the service call, or a null AdressServeur while the channel is open, propagates to
        /// the caller.
        /// </summary>
        public int GetListCA(string AdressServeur, string User, string Pwd
                        , ref string DefautCA, ref string[] ListIdTypeCA, ref string[] informationTypeCA, ref string[] VersionTypeCA, ref int[] TypeAccesCA)
        {
            int rc = 0;
            bool bOpenAccess = false;
            if (_StateOpen != 1) bOpenAccess = true;
            if (bOpenAccess == true || (AdressServeur.Length != 0 && AdressServeur != _Adress)) bOpenAccess = true;
            if (bOpenAccess == true) rc = this.OpenChannel(AdressServeur);

            if (rc == 0)
            {

                rc = myService.GetListTypeCA2(User, Pwd, ref DefautCA, ref ListIdTypeCA, ref informationTypeCA, ref VersionTypeCA, ref TypeAccesCA);
            }
            return rc;
        }


        /// <summary>
        /// Same reopen rule and exception behaviour as the full GetListCA; IdTypeCA and
        /// DefautIdSite are ref, so values the service writes to them are visible to the caller.
        /// </summary>
        public int GetListSite(string AdressServeur, string User, string Pwd
                        , ref string IdTypeCA, ref string DefautIdSite, ref string[] ListIdSite, ref string[] informationSite)
        {
            int rc = 0;
            bool bOpenAccess = false;
            if (_StateOpen != 1) bOpenAccess = true;
            if (bOpenAccess == true || (AdressServeur.Length != 0 && AdressServeur != _Adress)) bOpenAccess = true;
            if (bOpenAccess == true) rc = this.OpenChannel(AdressServeur);

            if (rc == 0)
            {

                rc = myService.GetListSite2(User, Pwd
                        , ref IdTypeCA, ref DefautIdSite, ref ListIdSite, ref informationSite);
            }
            return rc;
        }


        /// <summary>
        /// Same pattern as GetListSite; the type and site go in by ref, and the key identifiers and
        /// labels come back as parallel arrays.
        /// </summary>
        public int GetListKey(string AdressServeur, string User, string Pwd
                        , ref string IdTypeCA, ref string IdSite, ref string[] ListIdKey, ref string[] ListLibKey)
        {
            int rc = 0;
            bool bOpenAccess = false;
            if (_StateOpen != 1) bOpenAccess = true;
            if (bOpenAccess == true || (AdressServeur.Length != 0 && AdressServeur != _Adress)) bOpenAccess = true;
            if (bOpenAccess == true) rc = this.OpenChannel(AdressServeur);

            if (rc == 0)
            {

                rc = myService.GetListKey2(User, Pwd
                                        , ref IdTypeCA, ref IdSite, ref ListIdKey, ref ListLibKey);
            }
            return rc;
        }


        /// <summary>
        /// Same pattern; IdKey is sent by value, and three arrays come back for actions, their
        /// types and their labels.
        /// </summary>
        public int GetListAction(string AdressServeur, string User, string Pwd
                                , ref string IdTypeCA, ref string IdSite, string IdKey, ref string[] ListAction, ref int[] ListTypeAction, ref string[] ListLibAction)
        {
            int rc = 0;
            bool bOpenAccess = false;
            if (_StateOpen != 1) bOpenAccess = true;
            if (bOpenAccess == true || (AdressServeur.Length != 0 && AdressServeur != _Adress)) bOpenAccess = true;
            if (bOpenAccess == true) rc = this.OpenChannel(AdressServeur);

            if (rc == 0)
            {

                rc = myService.GetListAction2(User, Pwd
                                , ref IdTypeCA, ref IdSite, IdKey, ref ListAction, ref ListTypeAction, ref ListLibAction);
            }
            return rc;
        }

        /// <summary>
        /// Same pattern; IdKeyLock and Filter are sent by value, and the transaction identifiers
        /// come back in ListIdTransaction.
        /// </summary>
        public int GetListTransaction(string AdressServeur, string User, string Pwd
                                , ref string IdTypeCA,ref string IdSite ,string IdKeyLock, string Filter, ref string[] ListIdTransaction)
        {
            int rc = 0;
            bool bOpenAccess = false;
            if (_StateOpen != 1) bOpenAccess = true;
            if (bOpenAccess == true || (AdressServeur.Length != 0 && AdressServeur != _Adress)) bOpenAccess = true;
            if (bOpenAccess == true) rc = this.OpenChannel(AdressServeur);

            if (rc == 0)
            {

                rc = myService.GetListTransaction2(User, Pwd
                                , ref IdTypeCA, ref IdSite ,IdKeyLock, Filter, ref ListIdTransaction);
            }
            return rc;
        }


        /// <summary>
        /// Sends action "GETKEY" for one key: stKey is the only entry of IdClefOrSerrure and is
        /// also the transaction reference. User, password, type and site are empty, the synchronous
        /// flag is 1 and validity runs from dtStartCode to dtEndCode. When the call returns 0, a
        /// nonzero transaction state becomes the result and stCode stays empty; for example, call 0
        /// with state 5 returns 5.
        /// </summary>
        public int GetKeyEasy(string stArdServer, string stKey, DateTime dtStartCode, DateTime dtEndCode, ref String stCode)
        {
            // Cleared first, so a failing call never leaves a stale value in the caller's
            // variable.
            stCode = "";
            int iRC = 0;
            string User, Pwd; /* assignation des valeurs liés a : AccessControleKey */
            string[] IdClefOrSerrure;  /* partie cle ou barillet */
            string[] Option;            /* partie option */
            string stClef;              /* retour clef chargé */
            int lEtat;
            string stConfirmation;
            string NumConfirmation;     /* Inutile */
            string[] ListEtatTransaction;
            string[] DataOption;

            User = "";
            Pwd = "";
            IdClefOrSerrure = new string[1];
            IdClefOrSerrure[0] = stKey;
            Option = null;
            stClef = "";
            lEtat = 0;
            stConfirmation = "";
            ListEtatTransaction = null;
            DataOption = null;
            string xIdTypeCA = "";
            string xIdSite = "";
            NumConfirmation= "";
            // stConfirmation fills the Localisation slot and NumConfirmation the
            // display-information slot; both are outputs that are then ignored.
            iRC = AccessControleKey(stArdServer, User, Pwd, ref xIdTypeCA, ref xIdSite, "GETKEY", 1, ref IdClefOrSerrure, "", ref stConfirmation, stKey, ref dtStartCode, ref dtEndCode, 1, ref Option, ref DataOption, ref NumConfirmation, ref stClef, ref lEtat, ref ListEtatTransaction);
            if (iRC == 0)
            {
                if (lEtat == 0) stCode = stClef; else iRC = lEtat;
            }
            return iRC;
        }

        /// <summary>
        /// Same request as GetKeyEasy with action "CURENTKEY" and both dates set to now. stCode is
        /// not cleared here, so on failure the caller's value is left as passed in.
        /// </summary>
        public int CurentKeyEasy(string stArdServer, string stKey, ref String stCode)
        {
            int iRC = 0;
            string User, Pwd; /* assignation des valeurs liés a : AccessControleKey */
            string[] IdClefOrSerrure;  /* partie cle ou barillet */
            string[] Option;            /* partie option */
            string stClef;              /* retour clef chargé */
            int lEtat;
            string stConfirmation;
            string NumConfirmation;     /* Inutile */
            string[] ListEtatTransaction;
            string[] DataOption;

            DateTime dtStart, dtEnd;

            User = "";
            Pwd = "";
            IdClefOrSerrure = new string[1];
            IdClefOrSerrure[0] = stKey;
            Option = null;
            dtStart = DateTime.Now;
            dtEnd = DateTime.Now;
            stClef = "";
            lEtat = 0;
            stConfirmation = "";
            NumConfirmation = "";
            ListEtatTransaction = null;
            DataOption = null;
            string xIdTypeCA = "";
            string xIdSite = "";

            // The two ignored strings swap roles compared with GetKeyEasy; since both are locals
            // that are discarded, this has no effect on the result.
            iRC = AccessControleKey(stArdServer, User, Pwd, ref xIdTypeCA, ref xIdSite, "CURENTKEY", 1, ref IdClefOrSerrure, "", ref NumConfirmation, stKey, ref dtStart, ref dtEnd, 1, ref Option, ref DataOption, ref stConfirmation, ref stClef, ref lEtat, ref ListEtatTransaction);
            if (iRC == 0)
            {
                if (lEtat == 0) stCode = stClef; else iRC = lEtat;
            }
            return iRC;
        }

        /// <summary>
        /// 1 after a successful OpenChannel, 0 initially or after a close that succeeds, and -1
        /// after a failed open or close; every wrapper reopens on any value other than 1.
        /// </summary>
        private int _StateOpen = 0;
        /// <summary>
        /// Resolved endpoint of the current channel, emptied after a failed open; it is compared
        /// with non-empty AdressServeur arguments to decide whether to reopen.
        /// </summary>
        private string _Adress = "";

    }
}
