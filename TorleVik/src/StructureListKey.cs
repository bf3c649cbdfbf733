namespace TorleVik
{
    using System.Collections.Generic;
   using System.Runtime.Serialization;

    /// <summary>
    /// StructureListKey
    /// </summary>
    [DataContract]
    public class StructureListKey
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
        /// List BTE Puce
        /// </summary>
        private string[] _ListIdKey;
        /// <summary>
        /// List BTE Labels
        /// </summary>
        private string[] _ListLibKey;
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
            // Passed by ref in GetListKey2, so the service may echo back a resolved value in place
            // of what was sent.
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
        /// List BTE Puce
        /// </summary>
        [DataMember]
        public string[] ListIdKey
        {
            // ListIdKey and ListLibKey are parallel; the label at i belongs to the key at i.
            get { return this._ListIdKey; }
            set { this._ListIdKey = value; }
        }


        /// <summary>
        /// List BTE Labels
        /// </summary>
        [DataMember]
        public string[] ListLibKey
        {
            get { return this._ListLibKey; }
            set { this._ListLibKey = value; }
        }

        /// <summary>
        /// State
        /// </summary>
        [DataMember]
        public int State
        {
            // Result code matching GetListKey2's return values; defaults to 0 when never assigned.
            get { return this._State; }
            set { this._State = value; }
        }
    }
}
