namespace TorleVik
{
    using System.Runtime.Serialization;

    /// <summary>
    /// StructureListTransaction
    /// </summary>
    [DataContract]
    public class StructureListTransaction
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
        /// Id Type Controle d'Acces
        /// </summary>
        private string _IdTypeCA;
        /// <summary>
        /// Id Site
        /// </summary>
        private string _IdSite;
        /// <summary>
        /// Id de la cle destinataire du filtre, serrure, badge
        /// </summary>
        private string _IdKeyLock;
        /// <summary>
        /// Filtre propose
        /// </summary>
        private string _Filter;
        /// <summary>
        /// Liste des Ids des transactions depuis la dernier acces
        /// </summary>
        private string[] _ListIdTransaction;
        /// <summary>
        /// State
        /// </summary>
        private int _State;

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
        /// Id Type Controle d'Acces
        /// </summary>
        [DataMember]
        public string IdTypeCA
        {
            get { return this._IdTypeCA; }
            set { this._IdTypeCA = value; }
        }

        /// <summary>
        /// Id Site
        /// </summary>
        [DataMember]
        public string IdSite
        {
            get { return this._IdSite; }
            set { this._IdSite = value; }
        }


        /// <summary>
        /// Id de la cle destinataire du filtre, serrure, badge
        /// </summary>
        [DataMember]
        public string IdKeyLock
        {
            // Per its own note it may name a key, a lock or a badge; a single string, unlike the
            // array in StructureControlAcces.
            get { return this._IdKeyLock; }
            set { this._IdKeyLock = value; }
        }

        /// <summary>
        /// Preference pour obtenir la liste des transactions
        /// </summary>
        [DataMember]
        public string Filter
        {
            // Free-text filter; GetListTransaction2 documents a default window of seven days back
            // from now, so the server parses its format.
            get { return this._Filter; }
            set { this._Filter = value; }
        }

        /// <summary>
        /// Liste des Ids des transactions depuis la dernier acces
        /// </summary>
        [DataMember]
        public string[] ListIdTransaction
        {
            // Filled by the service with transaction references since the last access.
            get { return this._ListIdTransaction; }
            set { this._ListIdTransaction = value; }
        }

        /// <summary>
        /// State
        /// </summary>
        [DataMember]
        public int State
        {
            // Result code; GetListTransaction2 uses its own numbering, where 1 is an error and 16
            // service unavailable, unlike the other calls, so the codes cannot be shared with
            // ControlKey's table.
            get { return this._State; }
            set { this._State = value; }
        }
    }
}
