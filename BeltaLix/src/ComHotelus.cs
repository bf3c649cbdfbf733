using System;
using System.Runtime.InteropServices;


using System.ServiceModel;
using TorleVik;

namespace BeltaLix
{
    /// <summary>
    /// Fixed COM class identity for ComHotelus; clients register against this value.
    /// </summary>
    [Guid("2470ECA6-C3C2-4161-B55F-0D06ADB7003E")] // on deffinit le guid pour les accés Com donc cla sera définit dans le registre 
    public class ComHotelus:Com_Hotelus
    {
        // creation de la variable de gestion du client.
        private APIControleAccess MyServer = null;

        public ComHotelus()
        {
            MyServer = new APIControleAccess();
        }

        /// <summary>
        /// Return codes shared with the service. Negative values are errors and positive values,
        /// such as 10 or 100 to 104, are informational.
        /// </summary>
        public static class Err
		{
			/// <summary>
			/// Error de base de l'application
			/// </summary>
			public const int ErrUp =   -1;  
			/// <summary>
			/// Erreur Système Controle si vous voyez cette erreur contactez symelor
			/// </summary>
			public const int ApSystem = -10;
			/// <summary>
			/// Erreur de device ou non device connecté
			/// </summary>
			public const int ErrDev = -2;
			/// <summary>
			/// MFC state null
			/// </summary>
			public const int EtatNull = -3;
			/// <summary>
			/// Device non connecté
			/// </summary>
			public const int NonDev = -4;
			/// <summary>
			/// out off limit (value or index)
			/// </summary>
			public const int ErrBorneOut = -5;

			/// <summary>
			/// User level invalide
			/// </summary>
            public const int ErrUser_vide = -500;
			/// <summary>
			/// user avec designation manquante
			/// </summary>
			public const int ErrUser_inconnu = -501;
			/// <summary>
			/// Utilisateur désigné par son index dans une liste et valeur a atteint limite porte un numéro supérieur au nombre d'utilisateur
			/// </summary>
			public const int ErrUser_OrBorne = -502;
			/// <summary>
			/// Password vide
			/// </summary>
			public const int ErrUser_PwdErr = -503;
			/// <summary>
			/// Password invalide
			/// </summary>
			public const int ErrUser_PwdOrBorne = -504;
			/// <summary>
			///  droit Utilisateur invalide
			/// </summary>
            public const int ErrUser_DroitErr = -505;

			/// <summary>
			/// Error utilisateur Général
			/// </summary>
            public const int ErrUser_General = -506;


            /// <summary>
			/// Error de parametre Gamme d'entrée
			/// </summary>

            public const int ErrEntrer_ControleAcces = -400;


            /// <summary>
            /// Error de parametre Gamme d'entrée
            /// </summary>

            public const int ErrEntrer_SiteBDD = -401;

            /// <summary>
            /// Error de parametre Gamme d'entrée
            /// </summary>
            public const int ErrEntrer_Action = -402;

            /// <summary>
            /// Error de parametre Gamme d'entrée
            /// </summary>
            public const int ErrEntrer_NbAction_ = -403;

            /// <summary>
            /// Error de parametre Gamme d'entrée
            /// </summary>
            public const int ErrEntrer_ClefOeSerrure = -404;

            /// <summary>
			/// identifiant de base Hotelus/Hotellock
			/// </summary>
			public const int ErrEntrer_RefTransaction = -405;

            /// <summary>
			/// Error de parametre Gamme d'entrée
			/// </summary>
            public const int ErrEntrer_DateDebut = -406;

            /// <summary>
            /// Error de parametre Gamme d'entrée
            /// </summary>
            public const int ErrEntrer_DateFin = -407;

            /// <summary>
            /// Error de parametre Gamme d'entrée
            /// </summary>
            public const int ErrEntrer_Option = -408;

            /// <summary>
            /// Error de parametre Gamme d'entrée
            /// </summary>
            public const int ErrEntrer_Data = -409;

            /// <summary>
			/// Error de parametre Gamme d'entrée
			/// </summary>
			public const int ErrEntrer_null =-411;

            /// <summary>
            /// Error de parametre Gamme d'entrée
            /// </summary>
            public const int ErrEntrer_AbseGamme = -410;


            /// <summary>
			/// Error de parametre Gamme d'entrée
			/// </summary>
			public const int ErrEntrer_vide =-412;

			/// <summary>
			/// Le nom donné pour l'objet MFC est trop long ou contient des caractères invalides
			/// </summary>
			public const int Erreur_DeviceInconnu = -117;
			/// <summary>
			/// Impossible de sélectionner la gamme donnée
			/// </summary>
			public const int Erreur_SelectionGammeAbsent = -116;
			/// <summary>
			/// La version de la serrure n’est pas gérée par le logiciel utilisé
			/// </summary>
			public const int Erreur_VersionSerrureNonGere = -118;
			/// <summary>
			/// Câble d’interface série manquant ou en court-circuit
			/// </summary>
			public const int ErreurBranchementCable = -114;
			/// <summary>
			/// Impossible de programmer la serrure dans le mode de chantier
			/// </summary>
			public const int ErreurChantierImpossible = -107;
			/// <summary>
			/// Les caractéristiques du passe ne concordent pas avec les caractéristiques de l’objet
			/// </summary>
            public const int ErreurContraintePasse = -220;
			/// <summary>
			/// Une autre gamme est déjà choisie pour ce device
			/// </summary>
			public const int ErreurDev_GammeDejaPresent = -115;
			/// <summary>
			/// Impossible de programmer la serrure dans le mode d’exploitation.
			/// </summary>
			public const int ErreurExploitationImpossible = -109;
			/// <summary>
			/// Échec de choix de la fonction serrure correspondant aux différents attributs demandés
			/// </summary>
			public const int ErreurFonctionSerrureImpossible = -110;
			/// <summary>
			/// Le numéro de série donné est incorrect
			/// </summary>
			public const int ErreurSerie = -113;
			/// <summary>
			/// Le numéro de site donné est incorrect
			/// </summary>
			public const int ErreurSite = -106;
			/// <summary>
			/// Impossible de programmer la serrure dans le mode vierge
			/// </summary>
			public const int ErreurViergeImpossible = -108;
			/// <summary>
			/// Problème de communication:
			/// l'RÉVEIL de la serrure n'est plus garanti
			/// </summary>
			public const int ErrRuptureComm = -111;
			/// <summary>
			/// Identification d’un type de module impossible.
			/// </summary>
			public const int IdentificationSerieInconnu = -112;
			/// <summary>
			/// Erreur dans la trame lors du talk d’identification vers le device
			/// </summary>
			public const int EchecTrame = -104;
			/// <summary>
			/// Erreur dans le status de la trame donnée par le device. Le status doit être 01
			/// </summary>
			public const int EchecStatus = -105;
			/// <summary>
			/// Erreur de LRC obtenue en réponse du device.
			/// Ceci indique une mauvaise réception de l’information traitée.
			/// </summary>
			public const int LRC = -101;
			/// <summary>
			/// Erreur de NAC obtenue en réponse du device.
			/// Ceci indique que la commande choisie est invalide.Contacter support Symelor pour support.
			/// </summary>
			public const int NAC = -102;
			/// <summary>
			/// Erreur de time Out: le device n’a pas répondu dans les 250ms.
			/// Ceci indique une vitesse de traitement insuffisante du device.
			/// </summary>
			public const int TimeOut = -100;
			/// <summary>
			/// Erreur de système de communication EAC
			/// </summary>
			public const int TrameInfini = -103;

			/// <summary>
			/// Version d'une application non gérée: raise by MFCSet
			/// </summary>
			public const int Info_VersionSerrureNonGere = 104;
			/// <summary>
			/// Quitter l'application
			/// </summary>
			public const int Info_QuitterApplication = 102;
			/// <summary>
			/// Demande de deprogramation
			/// </summary>
			public const int Info_SerrureDeprogrammer = 103;
			/// <summary>
			/// Initialisation de la licence abordée (ODS) raise:
			/// </summary>
			public const int Info_BlocageInitCompte = 101;
			/// <summary>
			/// Licence abordée (compteur) raise:
			/// </summary>
			public const int Info_BlocageLicence = 100;
			/// <summary>
			/// Info for init user  (InfoInit)
			/// </summary>
			public const int Info_Info = 10;


			/// <summary>
			/// Value of recuperation item CATCH
			/// </summary>
			public const int RecupCatch = -9;
			/// <summary>
			/// incorrect version language selected
			/// </summary>
			public const int VersionNonGere = -11;
			/// <summary>
			/// Fichier Dial invalide
			/// </summary>
			public const int FichierDialCode = -12;
			/// <summary>
			/// Le port com est incorrect
			/// </summary>
			public const int PortComInconnu = -13;
			/// <summary>
			/// Fichier licence absent
			/// </summary>
			public const int FichierLicenceAbsent = -208;
			/// <summary>
			/// Contenu de la licence
			/// </summary>
			public const int FichierLicenceCourte = -207;
			/// <summary>
			/// time licence
			/// </summary>
			public const int FichierLicenceDate = -206;
			/// <summary>
			/// info party licence
			/// </summary>
			public const int FichierLicenceHorsProgramme = -205;
			/// <summary>
			/// Licence incorrect
			/// </summary>
			public const int LicenceIncorrect = -204;
			/// <summary>
			/// Mode programmation Licence lock pour systeme licence
			/// </summary>
			public const int FichierLicenceModeFinalise = -203;
			/// <summary>
			/// Version systeme licence
			/// </summary>
			public const int FichierLicenceVersion = -202;
			/// <summary>
			/// information compte utilisateur absent
			/// </summary>
			public const int FichierCompteInvalide = -209;
			/// <summary>
			/// Fichier for Language
			/// </summary>
			public const int FichierLangueAbsent = -200;
			/// <summary>
			/// Erreur de Language
			/// </summary>
			public const int FichierLangueCorrompu = -201;
			/// <summary>
			/// Initialisation des données du pda en erreur
			/// </summary>
			public const int InitDataPDA = -20;
			/// <summary>
			/// Envoie le compteur d'erreur
			/// </summary>
			public const int BlocageCompteFichierAbsant = -21;


			/// <summary>
			/// Fichier abscent ou corrompu
			/// Erreur de Lecture fichiers
			/// </summary>
			public const int FichierAbsent = -30;
			/// <summary>
			/// Error du fichier Destinataire and Plage
			/// </summary>
			public const int FichierAcces = -31;
			/// <summary>
			/// fichier structure destinataire and profil personne corrumpu
			/// </summary>
			public const int FichierStructure = -32;
			/// <summary>
			/// Erreur du format du fichier ou cle de cryptage invalide
			/// </summary>
			public const int FichierCryptage = -33;

            /// <summary>
            /// Droit Insuffisant pour exploitation du programme en mode série
            /// </summary>
            public const int DroitProgrammeModifSerie = -300;

			
		}




        public int GetArdServer(ref string GlobalAdrServeur)
        {
            int rc = 0;
            try
            {
                string ServerAdr = "localhost";
                string ServerPort = "8010";
                string serverfold = "/symelorControleAcces/V1/";
                Microsoft.Win32.RegistryKey info;
                string Value;
                info = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\MELMEREL\SymelorServiceControleAcces\DataClient", false);
                Value = (string)info.GetValue("ServerAdr");
                if (Value != null) ServerAdr = Value;
                Value = (string)info.GetValue("ServerPort");
                if (Value != null) ServerPort = Value;
                Value = (string)info.GetValue("serverChemin");
                // serverChemin must begin with a slash, because it is appended directly after the
                // port.
                if (Value != null) serverfold = Value;
                GlobalAdrServeur = "http://" + ServerAdr + ":" + ServerPort + serverfold;
            }
            catch
            {
                GlobalAdrServeur = @"http://localhost:8010/symelorControleAcces/V1/";
                rc = -31;
            }
            return rc;
        }

        /// <summary>
        /// Fills only the empty CA type or site from the forced registry values, and leaves
        /// non-empty values unchanged. Any registry failure is ignored and the result is always 0,
        /// so the caller continues with the values it had.
        /// </summary>
        public int GetEntrerForcer(ref string IdTypeCa, ref string stSite)
        {

            int rc = 0;
            try
            {
                Microsoft.Win32.RegistryKey info;
                string Value;

                // A null argument throws here and is swallowed, leaving both values as they were.
                if (IdTypeCa.Length == 0)
                {
                    // Partie CA
                    info = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\MELMEREL\SymelorServiceControleAcces\DataClient", false);
                    Value = (string)info.GetValue("ForcageIdCA");
                    if (Value != null) IdTypeCa = Value; else IdTypeCa = "";
                }

                if (stSite.Length == 0)
                {
                    // Partie SITE
                    info = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\MELMEREL\SymelorServiceControleAcces\DataClient", false);
                    Value = (string)info.GetValue("ForcageSite");
                    if (Value != null) stSite = Value; else stSite = "";
                }
            }
            catch
            {
            }
            return rc;
        }

        /// <summary>
        /// Issues a key, or a duplicate when iDuplicata is non-zero, for Hotelus clients. It checks
        /// the arguments, resolves the server and forced CA and site, then calls the service. It
        /// returns -411 for null input, -412 for an empty room or identifier, and -9 for any
        /// exception. stOption is not used.
        /// </summary>
        public int CreeClefLocauxHotelus(string stArdServer, string stNomHotel, string stLocaux, System.DateTime dJour, int lDuree, string stIdentifiant, ref String stCode, int iNbAction, int iDuplicata, ref string Affichage, ref string stOption)
        {
            int iRC = 0;
            stCode = "";
            try
            {
                string User, Pwd;
                string[] IdClefOrSerrure;  /* partie cle ou barillet */
                string[] Option;            /* partie option */
                int EtatTransaction;
                string[] ListEtatTransaction;
                string[] DataOption;
                string InformationAffichage;
                System.DateTime dtEnd;
                string Synchronismetag;


                if (stArdServer == null || stNomHotel == null || stLocaux == null || stIdentifiant == null || Affichage == null)
                {
                    // The null check comes before the Length checks, so null input gives -411
                    // rather than a caught exception.
                    return Err.ErrEntrer_null;
                }
                if (stLocaux.Length == 0 || stIdentifiant.Length == 0)
                {
                    return Err.ErrEntrer_vide;
                }
                User = "";
                IdClefOrSerrure = new string[1];
                IdClefOrSerrure[0] = stLocaux;
                Option = null;
                EtatTransaction = 0;
                Pwd = "";
                string xIdTypeCA = "";
                string xIdSite = stNomHotel;
                string stRetour = "";
                ListEtatTransaction = null;
                DataOption = null;
                dtEnd = System.DateTime.Now;
                dtEnd = dJour.AddDays(lDuree);
                InformationAffichage = Affichage;
                if (stArdServer.Length == 0)
                {
                    iRC=GetArdServer(ref stArdServer);
                }
                // The forced values are read only when an address was resolved, and they replace
                // only an empty CA type or an empty site name.
                if (iRC == 0) GetEntrerForcer(ref xIdTypeCA, ref xIdSite);
                // The machine name is sent in the location slot so the server can attribute each
                // action to a workstation.
                Synchronismetag = System.Environment.MachineName; // Id de la machine sur le ARD. Recommandé même pour les programmations rapides. Permet une visibilité sur les actions sans renseigner d'information. Le non respect de cette règle induira des diagnostics erronés en cas de panne.
                string xAction;
                // The duplicate action is spelled CURRENTKEY here, while other callers send
                // CURENTKEY; the service alone decides which spelling it accepts.
                if (iDuplicata == 0) xAction = "GETKEY"; else xAction = "CURRENTKEY";
                if (iRC == 0)
                {
                    iRC = MyServer.AccessControleKey(stArdServer, User, Pwd, ref xIdTypeCA, ref xIdSite, xAction, iNbAction, ref IdClefOrSerrure, "", ref Synchronismetag, stIdentifiant, ref dJour, ref dtEnd, 1, ref Option, ref DataOption, ref InformationAffichage, ref stRetour, ref EtatTransaction, ref ListEtatTransaction);
                    if (iRC == 0)
                    {
                        if (EtatTransaction == 0) stCode = stRetour; else iRC = EtatTransaction;
                    }
                }

            }

            catch(Exception)
            {
                iRC = Err.RecupCatch;
            }
            return iRC;

        }

 

    }


}
