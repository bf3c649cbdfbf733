namespace TorleVik
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// StructureListSite
    /// </summary>
    [DataContract]
    public class StructureListSite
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
        /// Default Site Id.
        /// </summary>
        private string _DefaultIdSite;
        /// <summary>
        /// List Sites Id.
        /// </summary>
        private string[] _ListIdSite;
        /// <summary>
        /// List Information Site.
        /// </summary>
        private string[] _InformationSite;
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
        /// Default Site Id
        /// </summary>
        [DataMember]
        public string DefaultIdSite
        {
            // Returned by the service as in GetListSite2, where it is a ref parameter.
            get { return this._DefaultIdSite; }
            set { this._DefaultIdSite = value; }
        }

        /// <summary>
        /// List Sites Id
        /// </summary>
        [DataMember]
        public string[] ListIdSite
        {
            // ListIdSite and InformationSite are parallel: entry i of each describes the same
            // site.
            get { return this._ListIdSite; }
            set { this._ListIdSite = value; }
        }

        /// <summary>
        /// List Information Site
        /// </summary>
        [DataMember]
        public string[] InformationSite
        {
            get { return this._InformationSite; }
            set { this._InformationSite = value; }
        }

        /// <summary>
        /// State
        /// </summary>
        [DataMember]
        public int State
        {
            // Holds what GetListSite2 returns as its int result, including 24 for a blocked user;
            // defaults to 0 when not set.
            get { return this._State; }
            set { this._State = value; }
        }
    }
}
