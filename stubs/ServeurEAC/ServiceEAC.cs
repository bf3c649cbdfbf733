// Stand-in for the key-encoding server that hosts the WCF contract TorleVik.IServiceEAC (TorleVik),
// the server the BeltaLix client calls. It holds one access-control type, its sites and their locks (rooms)
// in memory, issues, reissues and deletes room keys, and lists them. Written from the client's calls only;
// the operations the client never calls answer NotSupportedException.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using TorleVik;

namespace ServeurEAC
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class ServiceEAC : IServiceEAC
    {
        // Return codes of the contract (IServiceEAC comments).
        const int OK = 0, ErrActionInvalid = 5, ErrKey = 6, ErrEntry = 7, ErrTypeCAInvalid = 8, ErrSiteInvalid = 12, NoKey = 26;

        class Clef { public string Code, Site, Serrure, RefTransaction, Location, Affichage; public DateTime Debut, Fin; }

        readonly string m_TypeCA;
        readonly Dictionary<string, string[]> m_Sites;     // site -> locks (rooms)
        readonly List<Clef> m_Clefs = new List<Clef>();
        int m_Serie;

        public ServiceEAC(string p_TypeCA, Dictionary<string, string[]> p_Sites)
        {
            m_TypeCA = p_TypeCA;
            m_Sites = p_Sites;
        }

        // The client counts 1 as success for both calls (APIControleAccess.TestServer).
        public int TestAccess() { return 1; }

        public int GetVersion(ref string lVersion)
        {
            lVersion = typeof(ServiceEAC).Assembly.GetName().Version.ToString();
            return 1;
        }

        // Empty type/site mean the defaults; the resolved values go back through the refs.
        int Resoudre(ref string IdTypeCA, ref string IdSite)
        {
            if (string.IsNullOrEmpty(IdTypeCA)) IdTypeCA = m_TypeCA;
            if (IdTypeCA != m_TypeCA) return ErrTypeCAInvalid;
            if (string.IsNullOrEmpty(IdSite)) IdSite = m_Sites.Keys.First();
            return m_Sites.ContainsKey(IdSite) ? OK : ErrSiteInvalid;
        }

        public int ControlKey2(string User, string Pwd, ref string IdTypeCA, ref string IdSite, string IdAction, int NbAction, ref string[] IdKeyLock, string UserLocal, ref string Location, string RefTransaction, ref DateTime DateStart, ref DateTime DateEnd, int Synchrone, ref string[] Option, ref string[] DataOption, ref string InformationDisplay, ref string DataReturn, ref int StateTransaction, ref string[] ListStateTransaction)
        {
            int rc = Resoudre(ref IdTypeCA, ref IdSite);
            if (rc != OK) return rc;
            string site = IdSite, refTr = RefTransaction ?? "";
            switch (IdAction)
            {
                case "GETKEY":
                case "CALCULATEKEY":
                    if (IdKeyLock == null || IdKeyLock.Length == 0) return NoKey;
                    string serrure = IdKeyLock[0];
                    if (!m_Sites[site].Contains(serrure)) return ErrKey;
                    if (DateEnd < DateStart) return ErrEntry;
                    Clef c = new Clef { Site = site, Serrure = serrure, RefTransaction = refTr, Location = Location, Affichage = InformationDisplay, Debut = DateStart, Fin = DateEnd };
                    c.Code = string.Format("{0:D6}-{1}-{2:yyMMddHHmm}", ++m_Serie, serrure, DateEnd);
                    if (IdAction == "GETKEY") m_Clefs.Add(c);
                    DataReturn = c.Code;
                    break;
                case "CURENTKEY":
                case "CURRENTKEY":
                    Clef derniere = m_Clefs.LastOrDefault(k => k.Site == site && k.RefTransaction == refTr);
                    if (derniere == null) return ErrKey;
                    DataReturn = derniere.Code;
                    break;
                case "DELKEY":
                    if (m_Clefs.RemoveAll(k => k.Site == site && k.RefTransaction == refTr) == 0) return ErrKey;
                    break;
                default:
                    return ErrActionInvalid;
            }
            StateTransaction = 0;
            ListStateTransaction = new[] { IdAction + " " + refTr };
            return OK;
        }

        public int GetListTypeCA2(string User, string Pwd, ref string DefaultCA, ref string[] ListIdTypeCA, ref string[] informationTypeCA, ref string[] VersionTypeCA, ref int[] TypeAccesCA)
        {
            DefaultCA = m_TypeCA;
            ListIdTypeCA = new[] { m_TypeCA };
            informationTypeCA = new[] { m_TypeCA };
            VersionTypeCA = new[] { typeof(ServiceEAC).Assembly.GetName().Version.ToString() };
            TypeAccesCA = new[] { 1 };
            return OK;
        }

        public int GetListSite2(string User, string Pwd, ref string IdTypeCA, ref string DefaultIdSite, ref string[] ListIdSite, ref string[] informationSite)
        {
            int rc = Resoudre(ref IdTypeCA, ref DefaultIdSite);
            if (rc != OK) return rc;
            ListIdSite = m_Sites.Keys.ToArray();
            informationSite = m_Sites.Select(s => s.Key + " (" + s.Value.Length + ")").ToArray();
            return OK;
        }

        // Keys issued on the site: their codes and "lock guest" labels.
        public int GetListKey2(string User, string Pwd, ref string IdTypeCA, ref string IdSite, ref string[] ListIdKey, ref string[] ListLibKey)
        {
            int rc = Resoudre(ref IdTypeCA, ref IdSite);
            if (rc != OK) return rc;
            string site = IdSite;
            ListIdKey = m_Clefs.Where(k => k.Site == site).Select(k => k.Code).ToArray();
            ListLibKey = m_Clefs.Where(k => k.Site == site).Select(k => k.Serrure + " " + k.RefTransaction).ToArray();
            return OK;
        }

        public int GetListAction2(string User, string Pwd, ref string IdTypeCA, ref string IdSite, string IdKey, ref string[] ListAction, ref int[] ListTypeFunction, ref string[] ListLibFunction)
        {
            int rc = Resoudre(ref IdTypeCA, ref IdSite);
            if (rc != OK) return rc;
            ListAction = new[] { "GETKEY", "CURENTKEY", "CURRENTKEY", "CALCULATEKEY", "DELKEY" };
            ListTypeFunction = new[] { 1, 1, 1, 1, 1 };
            ListLibFunction = ListAction;
            return OK;
        }

        // Transactions (guest references) of the site, for one key or lock when IdClefLock is given.
        public int GetListTransaction2(string User, string Pwd, ref string IdTypeCA, ref string IdSite, string IdClefLock, string Filter, ref string[] ListIdTransaction)
        {
            int rc = Resoudre(ref IdTypeCA, ref IdSite);
            if (rc != OK) return rc;
            string site = IdSite;
            ListIdTransaction = m_Clefs.Where(k => k.Site == site && (string.IsNullOrEmpty(IdClefLock) || k.Serrure == IdClefLock || k.Code == IdClefLock))
                                       .Select(k => k.RefTransaction).Distinct().ToArray();
            return OK;
        }

        // Operations the client does not call.
        public StructureControlAcces ControlKey(StructureControlAcces Data) { throw new NotSupportedException(); }
        public StructureListTypeCA GetListTypeCA(StructureListTypeCA Data) { throw new NotSupportedException(); }
        public StructureListSite GetListSite(StructureListSite Data) { throw new NotSupportedException(); }
        public StructureListAction GetListAction(StructureListAction Data) { throw new NotSupportedException(); }
        public StructureListKey GetListKey(StructureListKey Data) { throw new NotSupportedException(); }
        public int GetListLock2(string User, string Pwd, ref string IdTypeCA, ref string IdSite, ref string[] ListIdLock, ref string[] ListLibLock) { throw new NotSupportedException(); }
        public StructureListLock GetListLock(StructureListLock Data) { throw new NotSupportedException(); }
        public int GetListFunction2(string User, string Pwd, ref string IdTypeCA, out string[] ListIdFunction, out int[] ListTypeFunction, out string[] ListLibFunction) { throw new NotSupportedException(); }
        public StructureListFunction GetListFunction(StructureListFunction Data) { throw new NotSupportedException(); }
        public int ControlActionSingle2(string User, string Pwd, ref string IdTypeCA, ref string IdSite, string IdAction, int Synchrone, ref string Location, ref string[] Option, ref string[] DataOption, ref string Data, ref int StateTransaction, out string[] ListStateTransaction) { throw new NotSupportedException(); }
        public StructureControlActionSingle ControlActionSingle(StructureControlActionSingle Data) { throw new NotSupportedException(); }
        public StructureListTransaction GetListTransaction(StructureListTransaction Data) { throw new NotSupportedException(); }
    }
}
