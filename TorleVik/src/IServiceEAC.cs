namespace TorleVik
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;

    /// <summary>
    /// TorleVik
    /// </summary>
    [ServiceContract(Namespace = "http://symelorControleAcces/V1/", Name = "ServiceEAC")]
    public interface IServiceEAC
    {
        /// <summary>
        /// TestAccess
        /// </summary>
        /// <returns>
        /// -1 : No Return
        /// 0 : OK
        /// 2 : Service Unavailable
        /// </returns>
        [OperationContract]
        int TestAccess();
        /// <summary>
        /// GetVersion
        /// </summary>
        /// <param name="lVersion">
        /// Indice service version
        /// </param>
        /// <returns>
        /// -1: Error Return
        /// 0 : Ok
        /// 1 : CSP Not Found
        /// 2 : Error CSP
        /// </returns>
        [OperationContract]
        int GetVersion(ref string  lVersion);
        /// <summary>
        /// ControlKey
        /// </summary>
        /// <param name="User">
        /// User ACM
        /// </param>
        /// <param name="Pwd">
        /// Passowrd
        /// </param>
        /// <param name="IdTypeCA">
        /// Id Type CA
        /// </param>
        /// <param name="IdSite">
        /// Site Id
        /// </param>
        /// <param name="IdAction">
        /// Action Index
        /// </param>
        /// <param name="NbAction">
        /// Nombre Actions
        /// </param>
        /// <param name="IdKeyLock">
        /// BTE Puce
        /// </param>
        /// <param name="UserLocal">
        /// Emplacement
        /// </param>
        /// <param name="Location">
        /// Location
        /// </param>
        /// <param name="RefTransaction">
        /// RefTransaction
        /// </param>
        /// <param name="DateStart">
        /// Date Controle
        /// </param>
        /// <param name="DateEnd">
        /// Date Validation
        /// </param>
        /// <param name="Synchrone">
        /// Synchronous Mode
        /// </param>
        /// <param name="Option">
        /// Option
        /// </param>
        /// <param name="DataOption">
        /// DataOption
        /// </param>
        /// <param name="InformationDisplay">
        /// InformationDisplay
        /// </param>
        /// <param name="DataReturn">
        /// DataReturn
        /// </param>
        /// <param name="StateTransaction">
        /// StateTransaction
        /// </param>
        /// <param name="ListStateTransaction">
        /// List State Transaction
        /// </param>
        /// <returns>
        /// -1: Error Return
        /// 0 : Ok
        /// 1 : Service Unavailable
        /// 3 : Error Protocole Security
        /// 4 : Error Authentification
        /// 5 : Error Action Invalid
        /// 6 : Error Key
        /// 7 : Error Entry
        /// 8 : Error Type CA Invalid
        /// 9 : Error Type CA Blocked
        /// 10 : Error User
        /// 11 : Error Command Desynchronized
        /// 12 : Error Site Invalid
        /// 13 : Error Site Blocked
        /// 14 : Error Authorization
        /// 15 : Accepted
        /// 16 : Error Player
        /// 17 : Access Denied
        /// 18 : Error on CSP key target for the access
        ///  19 : Error of action if the lock
        ///  20 : Error Player, badge does not accept this type of function
        ///  21 : Error Player, too disk not accept this type of function
        ///  22:  Error Player, lock not accept this type of function
        ///  23:  Error Player, site isn’t allowed to the badge
        ///  24:  Blocked User
        ///  25:  No Action passed in parameter
        ///  26:  No key passed in parameter
        ///  27:  Error Player, too disc not audited
        ///  28:  Error Player, key not audited
        ///  29:  Audit Data corrupted
        /// </returns>
        [OperationContract]
        int ControlKey2(string User, string Pwd, ref string IdTypeCA, ref string IdSite, string IdAction, int NbAction, ref string[] IdKeyLock, string UserLocal, ref string Location, string RefTransaction, ref DateTime DateStart, ref DateTime DateEnd, int Synchrone, ref string[] Option, ref string[] DataOption, ref string InformationDisplay, ref string DataReturn, ref int StateTransaction, ref string[] ListStateTransaction);
        /// <summary>
        /// ControlKey
        /// </summary>
        /// <param name="Data">
        /// strucrure StructureControlAcces
        /// </param>
        /// <returns>
        /// strucrure StructureControlAcces
        /// </returns>
        [OperationContract]
        StructureControlAcces ControlKey(StructureControlAcces Data);
        /// <summary>
        /// GetListTypeCA2
        /// </summary>
        /// <param name="User">
        /// User ACM
        /// </param>
        /// <param name="Pwd">
        /// Passowrd
        /// </param>
        /// <param name="DefaultCA">
        /// Defaut Id Type CA
        /// </param>
        /// <param name="ListIdTypeCA">
        /// Liste Id Type CA
        /// </param>
        /// <param name="informationTypeCA">
        /// Liste information Type CA
        /// </param>
        /// <param name="VersionTypeCA">
        /// VersionTypeCA
        /// </param>
        /// <param name="TypeAccesCA">
        /// Type Access Control Actions
        /// </param>
        /// <returns>
        /// -1: Error Return
        /// 0 : Ok
        /// 1 : Service Unavailable
        /// </returns>
        [OperationContract]
        int GetListTypeCA2(string User, string Pwd, ref string DefaultCA, ref string[] ListIdTypeCA, ref string[] informationTypeCA, ref string[] VersionTypeCA, ref int[] TypeAccesCA);
        /// <summary>
        /// GetListTypeCA
        /// </summary>
        /// <param name="Data">
        /// strucrure StructureListTypeCA
        /// </param>
        /// <returns>
        /// strucrure StructureListTypeCA
        /// </returns>
        [OperationContract]
        StructureListTypeCA GetListTypeCA(StructureListTypeCA Data);
        /// <summary>
        /// GetListSite2
        /// </summary>
        /// <param name="User">
        /// User ACM
        /// </param>
        /// <param name="Pwd">
        /// Passowrd
        /// </param>
        /// <param name="IdTypeCA">
        /// Id Type CA
        /// </param>
        /// <param name="DefaultIdSite">
        /// Default Site Id.
        /// </param>
        /// <param name="ListIdSite">
        /// List Sites Id.
        /// </param>
        /// <param name="informationSite">
        /// informationSite
        /// </param>
        /// <returns>
        /// -1: Error Return
        /// 0 : Ok
        /// 1 : Service Unavailable
        /// 3 : Error Protocole Security
        /// 4 : Error Authentification
        /// 8 : Error Type CA Invalid
        /// 9 : Error Type CA Blocked
        /// 10 : Error User
        /// 24 : Blocked User
        /// </returns>
        [OperationContract]
        int GetListSite2(string User, string Pwd, ref string IdTypeCA, ref string DefaultIdSite, ref string[] ListIdSite, ref string[] informationSite);
        /// <summary>
        /// GetListSite
        /// </summary>
        /// <param name="Data">
        /// strucrure StructureListSite
        /// </param>
        /// <returns>
        /// strucrure StructureListSite
        /// </returns>
        [OperationContract]
        StructureListSite GetListSite(StructureListSite Data);
        /// <summary>
        /// GetListAction2
        /// </summary>
        /// <param name="User">
        /// User ACM
        /// </param>
        /// <param name="Pwd">
        /// Passowrd
        /// </param>
        /// <param name="IdTypeCA">
        /// Id Type Controle d'Acces
        /// </param>
        /// <param name="IdSite">
        /// Id Site
        /// </param>
        /// <param name="IdKey">
        /// BTE Puce
        /// </param>
        /// <param name="ListAction">
        /// List Actions Index
        /// </param>
        /// <param name="ListTypeFunction">
        /// List Types Action
        /// </param>
        /// <param name="ListLibFunction">
        /// Liste Labels Action
        /// </param>
        /// <returns>
        /// -1: Error Return
        /// 0 : Ok
        /// 1 : Service Unavailable
        /// 3 : Error Protocole Security
        /// 4 : Error Authentification
        /// 8 : Error Type CA Invalid
        /// 9 : Error Type CA Blocked
        /// 10 : Error User
        /// 12 : Error Site Invalid
        /// 13 : Error Site Blocked
        /// 18 : Error on CSP key target for the access
        /// 24 : Blocked User
        /// </returns>
        [OperationContract]
        int GetListAction2(string User, string Pwd, ref string IdTypeCA, ref string IdSite, string IdKey, ref string[] ListAction, ref int[] ListTypeFunction, ref string[] ListLibFunction);
        /// <summary>
        /// GetListAction
        /// </summary>
        /// <param name="Data">
        /// strucrure StructureListAction
        /// </param>
        /// <returns>
        /// strucrure StructureListAction
        /// </returns>
        [OperationContract]
        StructureListAction GetListAction(StructureListAction Data);
        /// <summary>
        /// GetListKey2
        /// </summary>
        /// <param name="User">
        /// User ACM
        /// </param>
        /// <param name="Pwd">
        /// Passowrd
        /// </param>
        /// <param name="IdTypeCA">
        /// Id Type Controle d'Acces
        /// </param>
        /// <param name="IdSite">
        /// Id Site
        /// </param>
        /// <param name="ListIdKey">
        /// List cle BTE Puce
        /// </param>
        /// <param name="ListLibKey">
        /// List BTE Labels
        /// </param>
        /// <returns>
        /// -1: Error Return
        /// 0 : Ok
        /// 1 : Service Unavailable
        /// 3 : Error Protocole Security
        /// 4 : Error Authentification
        /// 8 : Error Type CA Invalid
        /// 9 : Error Type CA Blocked
        /// 10 : Error User
        /// 12 : Error Site Invalid
        /// 13 : Error Site Blocked
        /// 24 : Blocked User
        /// </returns>
        [OperationContract]
        int GetListKey2(string User, string Pwd, ref string IdTypeCA, ref string IdSite, ref string[] ListIdKey, ref string[] ListLibKey);
        /// <summary>
        /// GetListKey
        /// </summary>
        /// <param name="Data">
        /// strucrure StructureListKey
        /// </param>
        /// <returns>
        /// strucrure StructureListKey
        /// </returns>
        [OperationContract]
        StructureListKey GetListKey(StructureListKey Data);
        /// <summary>
        /// GetListLock2
        /// </summary>
        /// <param name="User">
        /// User ACM
        /// </param>
        /// <param name="Pwd">
        /// Passowrd
        /// </param>
        /// <param name="IdTypeCA">
        /// Id Type Controle d'Acces
        /// </param>
        /// <param name="IdSite">
        /// Id Site
        /// </param>
        /// <param name="ListIdLock">
        /// List Serrure BTE
        /// </param>
        /// <param name="ListLibLock">
        /// List Serrure Labels
        /// </param>
        /// <returns>
        /// -1: Error Return
        /// 0 : Ok
        /// 1 : Service Unavailable
        /// 3 : Error Protocole Security
        /// 4 : Error Authentification
        /// 8 : Error Type CA Invalid
        /// 9 : Error Type CA Blocked
        /// 10 : Error User
        /// 12 : Error Site Invalid
        /// 13 : Error Site Blocked
        /// 24 : Blocked User
        /// </returns>
        [OperationContract]
        int GetListLock2(string User, string Pwd, ref string IdTypeCA, ref string IdSite, ref string[] ListIdLock, ref string[] ListLibLock);
        /// <summary>
        /// GetListLock
        /// </summary>
        /// <param name="Data">
        /// strucrure StructureListLock
        /// </param>
        /// <returns>
        /// strucrure StructureListLock
        /// </returns>
        [OperationContract]
        StructureListLock GetListLock(StructureListLock Data);
        /// <summary>
        /// GetListFunction2
        /// </summary>
        /// <param name="User">
        /// User ACM
        /// </param>
        /// <param name="Pwd">
        /// Passowrd
        /// </param>
        /// <param name="IdTypeCA">
        /// Id Type Controle d'Acces
        /// </param>
        /// <param name="ListIdFunction">
        /// List Fonction Index
        /// </param>
        /// <param name="ListTypeFunction">
        /// List Type Fonction
        /// </param>
        /// <param name="ListLibFunction">
        /// Liste Labels Fonction
        /// </param>
        /// <returns>
        /// -1: Error Return
        /// 0 : Ok
        /// 1 : Service Unavailable
        /// 3 : Error Protocole Security
        /// 4 : Error Authentification
        /// 8 : Error Type CA Invalid
        /// 9 : Error Type CA Blocked
        /// 10 : Error User
        /// 24 : Blocked User
        /// </returns>
        [OperationContract]
        int GetListFunction2(string User, string Pwd, ref string IdTypeCA, out string[] ListIdFunction, out int[] ListTypeFunction, out string[] ListLibFunction);
        /// <summary>
        /// GetListFunction
        /// </summary>
        /// <param name="Data">
        /// strucrure StructureListFunction
        /// </param>
        /// <returns>
        /// strucrure StructureListFunction
        /// </returns>
        [OperationContract]
        StructureListFunction GetListFunction(StructureListFunction Data);
        /// <summary>
        /// ControlActionSingle2
        /// </summary>
        /// <param name="User">
        /// User ACM
        /// </param>
        /// <param name="Pwd">
        /// Passowrd
        /// </param>
        /// <param name="IdTypeCA">
        /// Id Type CA
        /// </param>
        /// <param name="IdSite">
        /// Site Id
        /// </param>
        /// <param name="IdAction">
        /// Action Index
        /// </param>
        /// <param name="Synchrone">
        /// Mode Synchrone
        /// </param>
        /// <param name="Location">
        /// Location
        /// </param>
        /// <param name="Option">
        /// List Options
        /// </param>
        /// <param name="DataOption">
        /// List Valeurs Options
        /// </param>
        /// <param name="Data">
        /// Data
        /// </param>
        /// <param name="StateTransaction">
        /// State Transaction
        /// </param>
        /// <param name="ListStateTransaction">
        /// List State Transaction
        /// </param>
        /// <returns>
        /// 0 : Ok
        /// 1 : Service Unavailable
        /// 3 : Error Protocole Security
        /// 4 : Error Authentification
        /// 8 : Error Type CA Invalid
        /// 9 : Error Type CA Blocked
        /// 10 : Error User
        /// 11 : Error Command Desynchronized
        /// 12 : Error Site Invalid
        /// 13 : Error Site Blocked
        /// 17 : Access Denied
        /// 24 : Blocked User
        /// 25 : No Action passed in parameter
        /// </returns>
        [OperationContract]
        int ControlActionSingle2(string User, string Pwd, ref string IdTypeCA, ref string IdSite, string IdAction, int Synchrone, ref string Location, ref string[] Option, ref string[] DataOption, ref string Data, ref int StateTransaction, out string[] ListStateTransaction);
        /// <summary>
        /// ControlActionSingle
        /// </summary>
        /// <param name="Data">
        /// strucrure StructureControlActionSingle
        /// </param>
        /// <returns>
        /// strucrure StructureControlActionSingle
        /// </returns>
        [OperationContract]
        StructureControlActionSingle ControlActionSingle(StructureControlActionSingle Data);
        /// <summary>
        ///GetListTransaction2
        /// </summary>
        /// <param name="User">
        /// User ACM
        /// </param>
        /// <param name="Pwd">
        /// Passowrd
        /// </param>
        /// <param name="IdTypeCA">
        /// "RP001".
        /// </param>
        /// <param name="IdSite">
        /// CSP Site
        /// </param>
        /// <param name="IdClefLock">
        /// BTE puce
        /// </param>
        /// <param name="Filter">
        /// Date NOW - 7 DAY 
        /// </param>
        /// <param name="ListIdTransaction">
        /// Reference Transaction List
        /// </param>
        /// <returns>
        ///  0 : Ok
        ///  1 : Error Return
        /// 16 : Service Unavailable
        /// </returns>
        [OperationContract]
        int GetListTransaction2(string User, string Pwd, ref string IdTypeCA, ref string IdSite, string IdClefLock, string Filter, ref string[] ListIdTransaction);
        /// <summary>
        ///GetListTransaction
        /// </summary>
        /// <param name="Data">
        /// strucrure StructureListTransaction
        /// </param>
        /// <returns>
        /// strucrure StructureListTransaction
        /// </returns>
        [OperationContract]
        StructureListTransaction GetListTransaction(StructureListTransaction Data);
    }
}
