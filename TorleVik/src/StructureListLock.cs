namespace TorleVik
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// StructureListLock
    /// </summary>
    [DataContract]
    public class StructureListLock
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
        /// List Serrure BTE
        /// </summary>
        private string[] _ListIdLock;
        /// <summary>
        /// List Serrure Labels
        /// </summary>
        private string[] _ListLibLock;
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
        /// List Serrure BTE
        /// </summary>
        [DataMember]
        public string[] ListIdSerrure
        {
            // The member is exposed as ListIdSerrure while the field and GetListLock2 use
            // ListIdLock; the data member name on the wire is ListIdSerrure, so renaming the
            // property breaks existing clients.
            get { return this._ListIdLock; }
            set { this._ListIdLock = value; }
        }

        /// <summary>
        /// List Serrure Labels
        /// </summary>
        [DataMember]
        public string[] ListLibSerrure
        {
            // Likewise serialized as ListLibSerrure; paired by index with ListIdSerrure.
            get { return this._ListLibLock; }
            set { this._ListLibLock = value; }
        }

        /// <summary>
        /// State
        /// </summary>
        [DataMember]
        public int State
        {
            // Result code matching GetListLock2's return values; 0 when unset.
            get { return this._State; }
            set { this._State = value; }
        }
    }
}
