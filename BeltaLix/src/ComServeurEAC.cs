/*
 * Exposes a COM class whose methods create, duplicate, compute or delete keys through its own
 * APIControleAccess instance, which keeps the channel open between calls. Each method builds one
 * request for AccessControleKey with empty user and password, a fixed action string, the endpoint
 * as server address and the site name as IdSite. A nonzero call code is returned as is; otherwise
 * a nonzero transaction state replaces it, and where a key is expected, only a zero state copies
 * the returned key into the caller's string. Methods that need no period send the current time for
 * both dates.
 */
using System;
using System.Runtime.InteropServices;


using System.ServiceModel;
using TorleVik;

namespace BeltaLix
{
    [Guid("55F385C3-7177-4c05-A470-9B186C73F191")] // on deffinit le guid pour les accés Com donc cla sera définit dans le registre 
    public class ComServeurEAC:Com_ServeurEAC
	{
        // creation de la variable de gestion du client.
        private APIControleAccess MyServer=null;

        /// <summary>
        /// AdressServer is not used; each method takes its own server address, and an empty one
        /// reuses the open channel or, if none is open, opens one on the registry address.
        /// </summary>
        public ComServeurEAC(string AdressServer)
		{
            MyServer = new APIControleAccess();
        }

        /// <summary>
        /// Builds the same request as APIControleAccess.GetKeyEasy but sends it through this
        /// object's own channel holder, so the channel state belongs to this COM instance.
        /// </summary>
        public int GetKeyEasy(string stArdServer, string stKey, DateTime dtStartCode, DateTime dtEndCode, ref String stCode)
        {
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
            NumConfirmation = "";
            ListEtatTransaction = null;
            DataOption = null;
            string xIdTypeCA = "";
            string xIdSite = "";
            iRC = MyServer.AccessControleKey(stArdServer, User, Pwd,  ref xIdTypeCA, ref xIdSite, "GETKEY", 1, ref  IdClefOrSerrure, "", ref stConfirmation, stKey, ref dtStartCode, ref dtEndCode, 1, ref Option, ref DataOption,ref NumConfirmation, ref stClef,  ref lEtat, ref ListEtatTransaction);
            if (iRC == 0)
            {
                if (lEtat == 0) stCode = stClef; else iRC = lEtat;
            }
            return iRC;
        }

        /// <summary>
        /// Sends an empty key list, so stKey reaches the service only as the transaction reference;
        /// both dates are now, and stCode is left untouched on failure.
        /// </summary>
        public int CurentKeyEasy(string stArdServer, string stKey, ref String stCode)
        {
            int iRC = 0;
            string User, Pwd; /* assignation des valeurs liés a : AccessControleKey */
            string[] IdClefOrSerrure;  /* partie cle ou barillet */
            string[] Option;            /* partie option */
            string stClef;              /* retour clef chargé */
            int  lEtat;
            string stConfirmation;
            string NumConfirmation;     /* Inutile */
            string[] ListEtatTransaction;
            string[] DataOption;

            DateTime dtStart, dtEnd;

            User = "";
            Pwd = "";
            IdClefOrSerrure = new string[0];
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

            iRC = MyServer.AccessControleKey(stArdServer, User, Pwd,  ref xIdTypeCA, ref xIdSite, "CURENTKEY", 1, ref  IdClefOrSerrure, "", ref NumConfirmation, stKey, ref dtStart, ref dtEnd, 1, ref Option, ref DataOption,ref stConfirmation,  ref stClef, ref lEtat, ref ListEtatTransaction);
            if (iRC == 0)
            {
                if (lEtat == 0) stCode = stClef; else iRC = lEtat;
            }
            return iRC;
        }


        /// <summary>
        /// Asks "GETKEY" for the single entry stLocaux, with stIdentifiant as the transaction
        /// reference, valid from dJour to dJour plus lDuree days. For example, lDuree 3 adds
        /// exactly 72 hours and keeps the time of day, while a negative lDuree puts the end before
        /// the start. Application and Param are not sent.
        /// </summary>
        public int CreeClefLocaux(string stNomServeur, string stNomHotel, string stLocaux, System.DateTime dJour, int lDuree, string stIdentifiant, ref String stClef, int Application, ref string Param)
        {
            int iRC = 0;
            string User, Pwd;
            string[] IdClefOrSerrure;
            string[] Option;
            int lEtat;
            IdClefOrSerrure = new string[1];
            IdClefOrSerrure[0]=stLocaux;
            string stRetour = "";
            lEtat = 0;
            User = "";
            Pwd = "";
            Option = null;
            string stConfirmation;
            string NumConfirmation;
            string[] ListEtatTransaction;
            string[] DataOption;
            ListEtatTransaction = null;
            DataOption = null;
            System.DateTime dtEnd = System.DateTime.Now;
            dtEnd = dJour.AddDays(lDuree);
            stConfirmation = "";
            NumConfirmation = "";
            string xIdTypeCA = "";

            // stNomHotel is passed by ref as IdSite, so a site value the service writes back
            // changes only this method's copy of the parameter, not the caller's variable.
            iRC = MyServer.AccessControleKey(stNomServeur, User, Pwd,ref xIdTypeCA, ref stNomHotel, "GETKEY", 1, ref  IdClefOrSerrure, "", ref stConfirmation, stIdentifiant, ref dJour, ref dtEnd, 1, ref Option, ref DataOption,ref NumConfirmation, ref stRetour, ref lEtat, ref ListEtatTransaction);
            if (iRC == 0)
            {
                if (lEtat == 0) stClef = stRetour; else iRC = lEtat;
            }
            return iRC;
        }

        /// <summary>
        /// Builds the same service request as the overload above; the only difference is the
        /// missing Param argument.
        /// </summary>
        public int CreeClefLocaux(string stNomServeur, string stNomHotel, string stLocaux, System.DateTime dJour, int lDuree, string stIdentifiant, ref String stClef, int Application)
        {
            int iRC = 0;
            string User, Pwd;
            string[] IdClefOrSerrure;
            string[] Option;
            int lEtat;
            IdClefOrSerrure = new string[1];
            IdClefOrSerrure[0] = stLocaux;
            string stRetour = "";
            lEtat = 0;
            User = "";
            Pwd = "";
            Option = null;
            System.DateTime dtEnd;
            dtEnd = System.DateTime.Now;
            string stConfirmation;
            string NumConfirmation;
            string[] ListEtatTransaction;
            string[] DataOption;
            ListEtatTransaction = null;
            DataOption = null;
            dtEnd = dJour.AddDays(lDuree);
            stConfirmation = "";
            NumConfirmation = "";
            string xIdTypeCA = "";

            iRC = MyServer.AccessControleKey(stNomServeur, User, Pwd, ref xIdTypeCA ,ref stNomHotel, "GETKEY", 1, ref  IdClefOrSerrure, "", ref stConfirmation, stIdentifiant, ref dJour, ref dtEnd, 1, ref Option, ref DataOption,ref NumConfirmation, ref stRetour, ref lEtat, ref ListEtatTransaction);
            if (iRC == 0)
            {
                if (lEtat == 0) stClef = stRetour; else iRC = lEtat;
            }
            return iRC;
        }

        /// <summary>
        /// Sends "CURENTKEY" with an empty key list and both dates set to now, so the transaction
        /// reference stIdentifiant and the site are the only identifying inputs sent.
        /// </summary>
        public int DupliquerClef(string stNomServeur, string stNomHotel, string stIdentifiant, ref String stClef, int Application, ref string Param)
        {
            int iRC = 0;
            string[] IdClefOrSerrure;
            string[] Option;
            int lEtat;
            IdClefOrSerrure = new string[0];
            string stRetour = "";
            lEtat = 0;
            string User, Pwd;
            User = "";
            Pwd = "";
            Option = null;
            string stConfirmation;
            string NumConfirmation;
            string[] ListEtatTransaction;
            string[] DataOption;
            System.DateTime dJour;
            System.DateTime dtEnd;
            ListEtatTransaction = null;
            DataOption = null;
            dJour = System.DateTime.Now;
            dtEnd = System.DateTime.Now;
            stConfirmation = "";
            NumConfirmation = "";
            string xIdTypeCA = "";


            iRC = MyServer.AccessControleKey(stNomServeur, User, Pwd, ref xIdTypeCA, ref stNomHotel, "CURENTKEY", 1, ref  IdClefOrSerrure, "", ref stConfirmation, stIdentifiant, ref dtEnd, ref dJour, 1, ref Option, ref DataOption, ref NumConfirmation, ref stRetour, ref lEtat, ref ListEtatTransaction);
            if (iRC == 0)
            {
                if (lEtat == 0) stClef = stRetour; else iRC = lEtat;
            }
            return iRC;
        }

        /// <summary>
        /// Sends "CALCULATEKEY" for stLocaux over dJour to dJour plus lDuree days with an empty
        /// transaction reference; the result is handled as in CreeClefLocaux.
        /// </summary>
        public int ClefFuture(string stNomServeur, string stNomHotel, string stLocaux, System.DateTime dJour, int lDuree, ref String stClef, int Application, ref string Param)
        {
            int iRC = 0;
            string User, Pwd;
            string[] Option;
            int lEtat;
            string [] IdClefOrSerrure = new string[1];
            IdClefOrSerrure[0] = stLocaux;
            string stRetour = "";
            lEtat = 0;
            User = "";
            Pwd = "";
            Option = null;
            System.DateTime dtEnd;
            dtEnd = System.DateTime.Now;
            string stConfirmation;
            string NumConfirmation;
            string[] ListEtatTransaction;
            string[] DataOption;
            ListEtatTransaction = null;
            DataOption = null;
            dtEnd = dJour.AddDays(lDuree);
            stConfirmation = "";
            NumConfirmation = "";
            string xIdTypeCA = "";

            iRC = MyServer.AccessControleKey(stNomServeur, User, Pwd, ref xIdTypeCA, ref stNomHotel, "CALCULATEKEY", 1, ref  IdClefOrSerrure, "", ref stConfirmation, "", ref dJour, ref dtEnd, 1, ref Option, ref DataOption,ref NumConfirmation, ref stRetour, ref lEtat, ref ListEtatTransaction);
            if (iRC == 0)
            {
                if (lEtat == 0) stClef = stRetour; else iRC = lEtat;
            }
            return iRC;
        }

        /// <summary>
        /// Sends "DELKEY" for transaction stIdentifiant with an empty key list; no key is returned
        /// to the caller.
        /// </summary>
        public int DetruireClef(string stNomServeur, string stNomHotel, string stIdentifiant, int Application, ref string Param)
        {
            int iRC = 0;
            string[] IdClefOrSerrure;
            string[] Option;
            int lEtat;
            IdClefOrSerrure = new string[0];
            lEtat = 0;
            string User, Pwd;
            User = "";
            Pwd = "";
            Option = null;
            string stConfirmation;
            string NumConfirmation;
            string[] ListEtatTransaction;
            string[] DataOption;
            System.DateTime dJour;
            System.DateTime dtEnd;
            ListEtatTransaction = null;
            DataOption = null;
            string stClef = "";
            dJour = System.DateTime.Now;
            dtEnd = System.DateTime.Now;
            stConfirmation = "";
            NumConfirmation = "";
            string xIdTypeCA = "";

            iRC = MyServer.AccessControleKey(stNomServeur, User, Pwd, ref xIdTypeCA, ref stNomHotel, "DELKEY", 1, ref  IdClefOrSerrure, "", ref stConfirmation, stIdentifiant, ref dtEnd, ref dJour, 1, ref Option, ref DataOption, ref NumConfirmation, ref stClef, ref lEtat, ref ListEtatTransaction);
            // A zero call code is replaced by the transaction state, so 0 is returned only when
            // both the call and the transaction succeed.
            if (iRC == 0) iRC = lEtat;
            return iRC;
        }
    }
}
