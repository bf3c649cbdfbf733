/*
 * Loads gate and zone settings from the database through SqlKomendy, turns the result rows into
 * TicketGateInfo and TicketGateZone objects, passes ticket updates and deletions through, and
 * decides what a gate controller should do with data read at a gate. GetOperationByReadData drops
 * empty or zero reads, then, under a lock, checks operator permissions for the read code before
 * falling back to CheckTicket. CheckTicket chooses its check by gate type. Several methods share
 * the connection P, while GetTicketGates and CheckTicket build a new SqlPolaczenie on each call.
 */
namespace Bramki.DataProvider
{
    using System.Collections.Generic;
    using System.Data;
    using Narzedzia;
    using SQLDostep;
    using TicketGates;
    using TicketGates.Enums;

    /// <summary>
    /// Obsługuje dostęp do danych bramek
    /// </summary>
    public class GateDataProvider  
    {
        /// <summary>
        /// Shared connection used by GetTicketZones, UpdateTicketInfo, DeleteInvalidTickets and the
        /// operator-permission lookup.
        /// </summary>
        private SqlPolaczenie P = new SqlPolaczenie();

        /// <summary>
        /// Pobiera listę bramek
        /// </summary>
        public IList<TicketGateInfo> GetTicketGates()
        {
            var result = new List<TicketGateInfo>();
            DataSet ds = SqlKomendy.ListaBramek(new SqlPolaczenie(), false);
            // A null DataSet or an empty table "T" yields an empty list, so callers get a list and
            // not null.
            if (ds == null || ds.Tables["T"].Rows.Count == 0) return result;

            foreach (DataRow r in ds.Tables["T"].Rows)
            {
                // Columns read through WalkaZNullami or with a DBNull check tolerate nulls.
                // Missing zones become 0 and missing LCD messages become string.Empty. BRA_BRTID
                // and BRA_PortWejscie are cast directly, so a DBNull there throws
                // InvalidCastException.
                var gate = new TicketGateInfo
                    {
                        Id = WalkaZNullami.Int2Int(r["BRA_ID"]),
                        Number = WalkaZNullami.Int2Int(r["BRA_Nr"]),
                        Name = WalkaZNullami.String2String(r["BRA_Nazwa"]),
                        GeteType = (TicketGateType)r["BRA_BRTID"],
                        InputIpAddress = new TicketGateAddressInfo
                        {
                            Ip = WalkaZNullami.String2String(r["BRA_IPWejscie"]),
                            Port = (int)r["BRA_PortWejscie"]
                        },
                        OutputIpAddress = new TicketGateAddressInfo
                        {
                            Ip = WalkaZNullami.String2String(r["BRA_IPWyjscie"]),
                            Port = WalkaZNullami.Int2Int(r["BRA_PortWyjscie"])
                        },
                        Description = WalkaZNullami.String2String(r["BRA_Opis"]),
                        ZoneFrom = (r["BRA_BRSIDSkad"] == System.DBNull.Value) ? 0 : (int)r["BRA_BRSIDSkad"],
                        ZoneTo = (r["BRA_BRSIDDokad"] == System.DBNull.Value) ? 0 : (int)r["BRA_BRSIDDokad"],
                        LcdSuccessMessage = r.IsNull("BRA_KomunikatBiletuWaznego")? string.Empty : (string)r["BRA_KomunikatBiletuWaznego"],
                        LcdErrorMessage = r.IsNull("BRA_KomunikatBiletuNiewaznego") ? string.Empty : (string)r["BRA_KomunikatBiletuNiewaznego"]
                    };
                result.Add(gate);
            }
            return result;
        }

        /// <summary>
        /// Pobiera listę stref obsługiwanych przez bramki
        /// </summary>
        public IList<TicketGateZone> GetTicketZones()
        {
            var ds = SqlKomendy.ListaStref(P);
            var result = new List<TicketGateZone>();
            // Reads the first table by index, whereas GetTicketGates looks up the table named "T".
            if (ds == null || ds.Tables[0].Rows.Count == 0) return result;
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                // Plain casts: a DBNull in BRS_ID, BRS_Nazwa or BRS_CzyWpuszcza throws instead of
                // being defaulted.
                int id = (int)r["BRS_ID"];
                string name = (string) r["BRS_Nazwa"];
                bool isPass = (bool)r["BRS_CzyWpuszcza"];
                result.Add(new TicketGateZone(id, name, isPass));
            }
            return result;
        }

        /// <summary>
        /// Aktualizuje informację o ostatnim przejściu wybranego biletu.
        /// </summary>
        /// <param name="gateId">id bramki</param>
        /// <param name="ticket">Dane biletu, które zostały odczytane</param>
        /// <param name="zoneFrom">Strefa wejściowa</param>
        /// <param name="zoneTo">Strefa odkryta</param>
        public bool UpdateTicketInfo(int gateId, string ticket, int zoneFrom, int zoneTo)
        {
            return SqlKomendy.AktualizujBiletPoPrzejsciuBramki(P, gateId, ticket, zoneFrom, zoneTo);
        }


        /// <summary>
        /// Usuwa nieaktywne bilety.
        /// </summary>
        public void DeleteInvalidTickets()
        {
            SqlKomendy.UsunBiletyDlaBramek(P);
        }


        /// <summary>
        /// Serializes GetOperationByReadData, so each read's permission lookup and ticket check
        /// finish before the next read starts on the shared connection P.
        /// </summary>
        private readonly object _locker = new object();

        /// <summary>
        /// Pobiera status operacji zwracany nastepnie kontrolerowi w celu otwarcia i zamknięcia bramki
        /// </summary>
        /// <param name="readData">Przeczytany kod TEXTX</param>
        /// <param name="gateId">id danej bramki</param>
        /// <param name="zoneForm">strefa wejściowa, dla biletów typu TEXTX</param>
        /// <param name="gateType">typ bramki</param>
        /// <returns>Status operacji GateControllerOperation </returns>
        public GateControllerOperation GetOperationByReadData(string readData, int gateId, int zoneForm, TicketGateType gateType)
        {
            //jeżeli pusty string to return
            if (string.IsNullOrEmpty(readData)) return GateControllerOperation.None;

            //jeżeli odczytano zero, niczego nie rób
            long tmp;
            // "000" parses to 0 and returns None. "123" continues. A non-numeric code such as
            // "AB1" fails TryParse and also continues to the checks.
            if (long.TryParse(readData, out tmp) && tmp == 0) return GateControllerOperation.None;

            lock (_locker)
            {
                //pobierz uprawnienia
                var uprawnieniaOperatorow = SqlKomendy.PobierzUprawnieniaOperatorowDoBramki(P,readData);
                // Operator permissions take priority over ticket validation. When any row matches
                // the read code, only the first row's OPR_CzySerwis is used: 1 gives service mode,
                // any other value gives normal mode.
                if (uprawnieniaOperatorow != null && uprawnieniaOperatorow.Tables.Count > 0 && uprawnieniaOperatorow.Tables["T"].Rows.Count > 0)
                {
                    return ((int)uprawnieniaOperatorow.Tables["T"].Rows[0]["OPR_CzySerwis"] == 1) ? GateControllerOperation.GateModeAsService : GateControllerOperation.GateModeAsNormal;
                }
                //check ticket
                return CheckTicket(readData, gateId, zoneForm, gateType);
            }
        } 

        private static GateControllerOperation CheckTicket(string ticket, int gateId, int zoneFrom, TicketGateType gateType)
        {
            // Tester gates map the spBIL_Sprawdz result to a light colour: 1 gives yellow, 2 or
            // more gives red, and 0 or a negative value gives green. Any exception during the
            // check also gives red.
            if (gateType == TicketGateType.ObvolioTester)
            {
                try
                {
                    // Passes the employee id of the currently logged-in user from DanePobrane, not
                    // the gate id.
                    int result = SqlKomendy.spBIL_Sprawdz(new SqlPolaczenie(), DanePobrane.ZalogowanyUzytkownik.IDPracownika, 0, 0, ticket);
                    if (result == 1) return GateControllerOperation.LightYellow;
                    return (result > 0) ? GateControllerOperation.LightRed : GateControllerOperation.LightGreen;
                }
                catch
                {
                    return GateControllerOperation.LightRed;
                }
            }

            // All other gate types rely only on the boolean from CzyMoznaOtworzycBramke for this
            // gate, entry zone and ticket. True opens the gate and false closes it.
            return SqlKomendy.CzyMoznaOtworzycBramke(new SqlPolaczenie(), gateId, zoneFrom, ticket) ? GateControllerOperation.OpenGate : GateControllerOperation.CloseGate;
        }
    }
}
