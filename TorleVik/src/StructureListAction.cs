namespace TorleVik
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// StructureListAction
    /// </summary>
    [DataContract]
    public class StructureListAction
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
        /// BTE Puce
        /// </summary>
        private string _IdKey;
        /// <summary>
        /// List Actions Index
        /// </summary>
        private string[] _ListAction;
        /// <summary>
        /// List Types Action
        /// </summary>
        private int[] _ListTypeAction;
        /// <summary>
        /// Liste Labels Action
        /// </summary>
        private string[] _ListLibAction;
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
        /// BTE Puce
        /// </summary>
        [DataMember]
        public string IdKey
        {
            // A single key here, not the array used in StructureControlAcces; GetListAction2 takes
            // it by value, so it is input only.
            get { return this._IdKey; }
            set { this._IdKey = value; }
        }

        /// <summary>
        /// List Actions Index
        /// </summary>
        [DataMember]
        public string[] ListAction
        {
            // ListAction, ListTypeAction and ListLibAction are parallel arrays; index i of each
            // refers to the same action, so they must stay equal in length.
            get { return this._ListAction; }
            set { this._ListAction = value; }
        }

        /// <summary>
        /// List Types Action
        /// </summary>
        [DataMember]
        public int[] ListTypeAction
        {
            // In GetListAction2 the matching ref parameter is named ListTypeFunction even though
            // it carries action types; the binding is by position there, not by name.
            get { return this._ListTypeAction; }
            set { this._ListTypeAction = value; }
        }

        /// <summary>
        /// Liste Labels Action
        /// </summary>
        [DataMember]
        public string[] ListLibAction
        {
            get { return this._ListLibAction; }
            set { this._ListLibAction = value; }
        }

        /// <summary>
        /// State
        /// </summary>
        [DataMember]
        public int State
        {
            // Result code of the call, the same set as GetListAction2 returns; 0 is also the unset
            // default.
            get { return this._State; }
            set { this._State = value; }
        }
    }
}
