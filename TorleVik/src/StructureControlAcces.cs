namespace TorleVik
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// StructureControlAcces
    /// </summary>
    [DataContract]
    public class StructureControlAcces
    {
        /// <summary>
        /// User ACM
        /// </summary>
        private string _User;
        /// <summary>
        /// Passowrd
        /// </summary>
        private string _Pwd;
        /// <summary>
        /// Id Type CA
        /// </summary>
        private string _IdTypeCA;
        /// <summary>
        /// IdSite
        /// </summary>
        private string _IdSite;
        /// <summary>
        /// IdAction
        /// </summary>
        private string _IdAction;
        /// <summary>
        /// Nombre Actions
        /// </summary>
        private int _NbAction;
        /// <summary>
        /// BTE Puce
        /// </summary>
        private string[] _IdKeyLock;
        /// <summary>
        /// Emplacement
        /// </summary>
        private string _UserLocal;
        /// <summary>
        /// Localisation
        /// </summary>
        private string _Location;
        /// <summary>
        /// RefTransaction
        /// </summary>
        private string _RefTransaction;
        /// <summary>
        /// DateStart
        /// </summary>
        private string _DateStart;
        /// <summary>
        /// DateEnd
        /// </summary>
        private string _DateEnd;
        /// <summary>
        /// Synchronous Mode
        /// </summary>
        private int _Synchrone;
        /// <summary>
        /// Option
        /// </summary>
        private string[] _Option;
        /// <summary>
        /// DataOption
        /// </summary>
        private string[] _DataOption;
        /// <summary>
        /// InformationDisplay
        /// </summary>
        private string _InformationDisplay;
        /// <summary>
        /// DataReturn
        /// </summary>
        private string _DataReturn;
        /// <summary>
        /// State Transaction
        /// </summary>
        private int _StateTransaction;
        /// <summary>
        /// List State Transaction
        /// </summary>
        private string[] _ListStateTransaction;

        /// <summary>
        /// User ACM
        /// </summary>
        [DataMember]
        public string User
        {
            // Sent on every call alongside Pwd; the structure-based ControlKey carries credentials
            // in the body rather than in a transport header.
            get { return this._User; }
            set { this._User = value; }
        }

        /// <summary>
        /// Passowrd
        /// </summary>
        [DataMember]
        public string Pwd
        {
            // Pwd travels as a plain string data member, so whatever protects it must come from
            // the binding the service is hosted with.
            get { return this._Pwd; }
            set { this._Pwd = value; }
        }

        /// <summary>
        /// Id Type CA
        /// </summary>
        [DataMember]
        public string IdTypeCA
        {
            get { return this._IdTypeCA; }
            set { this._IdTypeCA = value; }
        }

        /// <summary>
        /// IdSite
        /// </summary>
        [DataMember]
        public string IdSite
        {
            get { return this._IdSite; }
            set { this._IdSite = value; }
        }

        /// <summary>
        /// IdAction
        /// </summary>
        [DataMember]
        public string IdAction
        {
            get { return this._IdAction; }
            set { this._IdAction = value; }
        }

        /// <summary>
        /// Nombre Actions
        /// </summary>
        [DataMember]
        public int NbAction
        {
            // A value type, so when a client omits it the serializer yields 0 rather than null; a
            // count of zero cannot be told apart from an absent one.
            get { return this._NbAction; }
            set { this._NbAction = value; }
        }

        /// <summary>
        /// BTE Puce
        /// </summary>
        [DataMember]
        public string[] IdKeyLock
        {
            // Array form of the ControlKey2 ref parameter of the same name; null and empty are
            // distinct on the wire and the receiver must handle both.
            get { return this._IdKeyLock; }
            set { this._IdKeyLock = value; }
        }

        /// <summary>
        /// Emplacement
        /// </summary>
        [DataMember]
        public string UserLocal
        {
            get { return this._UserLocal; }
            set { this._UserLocal = value; }
        }

        /// <summary>
        /// Localisation
        /// </summary>
        [DataMember]
        public string Location
        {
            // Mirrors a ref parameter in ControlKey2, so the reply may carry a different value
            // than the request did.
            get { return this._Location; }
            set { this._Location = value; }
        }

        /// <summary>
        /// RefTransaction
        /// </summary>
        [DataMember]
        public string RefTransaction
        {
            get { return this._RefTransaction; }
            set { this._RefTransaction = value; }
        }

        /// <summary>
        /// DateStart
        /// </summary>
        [DataMember]
        public string DateStart
        {
            // Held as a string here while ControlKey2 takes a DateTime for the same value, so the
            // structure form relies on an agreed text format that the contract does not fix.
            get { return this._DateStart; }
            set { this._DateStart = value; }
        }

        /// <summary>
        /// DateEnd
        /// </summary>
        [DataMember]
        public string DateEnd
        {
            // Same string-versus-DateTime mismatch as DateStart; both forms must parse and format
            // alike to stay interchangeable.
            get { return this._DateEnd; }
            set { this._DateEnd = value; }
        }

        /// <summary>
        /// Synchrone
        /// </summary>
        [DataMember]
        public int Synchrone
        {
            // An int flag rather than a bool; its meaning per value is not defined by the
            // contract, and absent means 0.
            get { return this._Synchrone; }
            set { this._Synchrone = value; }
        }

        /// <summary>
        /// Option
        /// </summary>
        [DataMember]
        public string[] Option
        {
            // Option and DataOption are parallel arrays: the value for Option[i] is DataOption[i],
            // so both must keep the same length and order.
            get { return this._Option; }
            set { this._Option = value; }
        }

        /// <summary>
        /// DataOption
        /// </summary>
        [DataMember]
        public string[] DataOption
        {
            get { return this._DataOption; }
            set { this._DataOption = value; }
        }

        /// <summary>
        /// InformationDisplay
        /// </summary>
        [DataMember]
        public string InformationDisplay
        {
            get { return this._InformationDisplay; }
            set { this._InformationDisplay = value; }
        }

        /// <summary>
        /// DataReturn
        /// </summary>
        [DataMember]
        public string DataReturn
        {
            get { return this._DataReturn; }
            set { this._DataReturn = value; }
        }
        /// <summary>
        /// StateTransaction
        /// </summary>
        [DataMember]
        public int StateTransaction
        {
            // Filled in by the service on return; an int, so an unset reply reads as 0.
            get { return this._StateTransaction; }
            set { this._StateTransaction = value; }
        }
        /// <summary>
        /// ListStateTransaction
        /// </summary>
        [DataMember]
        public string[] ListStateTransaction
        {
            // Returned to the caller as ref data in ControlKey2, so its request value is only a
            // placeholder.
            get { return this._ListStateTransaction; }
            set { this._ListStateTransaction = value; }
        }
    }
}
