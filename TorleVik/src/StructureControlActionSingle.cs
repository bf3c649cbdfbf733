namespace TorleVik
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    /// <summary>
    /// StructureControlActionSingle
    /// </summary>
    [DataContract]
    public class StructureControlActionSingle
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
        /// Site Id
        /// </summary>
        private string _IdSite;
        /// <summary>
        /// Action Index
        /// </summary>
        private string _IdAction;
        /// <summary>
        /// Location
        /// </summary>
        private string _Location;
        /// <summary>
        /// Mode Synchrone
        /// </summary>
        private int _Synchrone;
        /// <summary>
        /// List Options
        /// </summary>
        private string[] _Option;
        /// <summary>
        /// List Valeurs Options
        /// </summary>
        private string[] _DataOption;
        /// <summary>
        /// Data
        /// </summary>
        private string _Data;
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
            get { return this._User; }
            set { this._User = value; }
        }

        /// <summary>
        /// Passowrd
        /// </summary>
        [DataMember]
        public string Pwd
        {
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
        /// Site Id
        /// </summary>
        [DataMember]
        public string IdSite
        {
            get { return this._IdSite; }
            set { this._IdSite = value; }
        }

        /// <summary>
        /// Action Index
        /// </summary>
        [DataMember]
        public string IdAction
        {
            // Input only; ControlActionSingle2 documents 25 when no action is passed.
            get { return this._IdAction; }
            set { this._IdAction = value; }
        }

        /// <summary>
        /// Location
        /// </summary>
        [DataMember]
        public string Location
        {
            get { return this._Location; }
            set { this._Location = value; }
        }


        /// <summary>
        /// Synchronous Mode
        /// </summary>
        [DataMember]
        public int Synchrone
        {
            // An int flag; unset reads as 0, and in ControlActionSingle2 it is input only.
            get { return this._Synchrone; }
            set { this._Synchrone = value; }
        }

        /// <summary>
        /// List Options
        /// </summary>
        [DataMember]
        public string[] Option
        {
            // Option and DataOption are parallel arrays; DataOption[i] is the value for Option[i].
            get { return this._Option; }
            set { this._Option = value; }
        }

        /// <summary>
        /// List Valeurs Options
        /// </summary>
        [DataMember]
        public string[] DataOption
        {
            get { return this._DataOption; }
            set { this._DataOption = value; }
        }

        /// <summary>
        /// Data
        /// </summary>
        [DataMember]
        public string Data
        {
            // Both request input and reply output, mirroring the ref string Data in
            // ControlActionSingle2.
            get { return this._Data; }
            set { this._Data = value; }
        }

        /// <summary>
        /// State Transaction
        /// </summary>
        [DataMember]
        public int StateTransaction
        {
            // Set by the service; ref in ControlActionSingle2, so it may also be sent in.
            get { return this._StateTransaction; }
            set { this._StateTransaction = value; }
        }

        /// <summary>
        /// List State Transaction
        /// </summary>
        [DataMember]
        public string[] ListStateTransaction
        {
            // An out parameter in ControlActionSingle2, so only the service's value matters; the
            // structure form still carries whatever the client sets.
            get { return this._ListStateTransaction; }
            set { this._ListStateTransaction = value; }
        }
    }
}
