namespace TorleVik
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// StructureListTypeCA
    /// </summary>
    [DataContract]
    public class StructureListTypeCA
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
        /// Defaut Id Type CA
        /// </summary>
        private string _DefaultCA;
        /// <summary>
        /// Liste Id Type CA
        /// </summary>
        private string[] _ListIdTypeCA;
        /// <summary>
        /// Liste information Type CA
        /// </summary>
        private string[] _InformationTypeCA;
        /// <summary>
        /// VersionTypeCA
        /// </summary>
        private string[] _VersionTypeCA;
        /// <summary>
        /// List Type Access Control Actions
        /// </summary>
        private int[] _TypeAccesCA;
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
        /// Defaut Id Type CA
        /// </summary>
        [DataMember]
        public string DefaultCA
        {
            get { return this._DefaultCA; }
            set { this._DefaultCA = value; }
        }

        /// <summary>
        /// Liste Id Type CA
        /// </summary>
        [DataMember]
        public string[] ListIdTypeCA
        {
            // ListIdTypeCA, InformationTypeCA and VersionTypeCA read as parallel arrays indexed
            // together; a server filling one must fill the others at the same length.
            get { return this._ListIdTypeCA; }
            set { this._ListIdTypeCA = value; }
        }

        /// <summary>
        /// Liste information Type CA
        /// </summary>
        [DataMember]
        public string[] InformationTypeCA
        {
            get { return this._InformationTypeCA; }
            set { this._InformationTypeCA = value; }
        }

        /// <summary>
        /// VersionTypeCA
        /// </summary>
        [DataMember]
        public string[] VersionTypeCA
        {
            get { return this._VersionTypeCA; }
            set { this._VersionTypeCA = value; }
        }

        /// <summary>
        /// Type Access Control Actions
        /// </summary>
        [DataMember]
        public int[] TypeAccesCA
        {
            // The int counterpart of the ref int[] TypeAccesCA in GetListTypeCA2; null arrays
            // survive serialization as null, not empty.
            get { return this._TypeAccesCA; }
            set { this._TypeAccesCA = value; }
        }

        /// <summary>
        /// State
        /// </summary>
        [DataMember]
        public int State
        {
            // Carries the result code in place of the int that GetListTypeCA2 returns; a value
            // type, so 0 doubles as the default when it is never set.
            get { return this._State; }
            set { this._State = value; }
        }
    }
}
