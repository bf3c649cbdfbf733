namespace TorleVik
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// StructureListFunction
    /// </summary>
    [DataContract]
    public class StructureListFunction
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
        /// List Fonction Index
        /// </summary>
        private string[] _ListIdFunction;
        /// <summary>
        /// List Type Fonction
        /// </summary>
        private int[] _ListTypeFunction;
        /// <summary>
        /// Liste Labels Fonction
        /// </summary>
        private string[] _ListLibFunction;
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
        /// List Fonction Index
        /// </summary>
        [DataMember]
        public string[] ListIdFunction
        {
            // ListIdFunction, ListTypeFunction and ListLibFunction are parallel by index.
            get { return this._ListIdFunction; }
            set { this._ListIdFunction = value; }
        }

        /// <summary>
        /// List Type Fonction
        /// </summary>
        [DataMember]
        public int[] ListTypeFunction
        {
            // GetListFunction2 declares these three as out parameters, so any request value is
            // discarded; here the structure form still serializes whatever the client sets.
            get { return this._ListTypeFunction; }
            set { this._ListTypeFunction = value; }
        }

        /// <summary>
        /// Liste Labels Fonction
        /// </summary>
        [DataMember]
        public string[] ListLibFunction
        {
            get { return this._ListLibFunction; }
            set { this._ListLibFunction = value; }
        }

        /// <summary>
        /// State
        /// </summary>
        [DataMember]
        public int State
        {
            // Result code matching GetListFunction2's return; 0 is also the unset default.
            get { return this._State; }
            set { this._State = value; }
        }
    }
}
