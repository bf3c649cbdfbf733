/*
 * Declares what a card-system integration must provide: card descriptions, point amounts, card
 * reading, saving, cancelling and confirming a transaction, and two DataSet reports.
 * m_iZalogowanyOPR is a public field read and written directly.
 */
using System;
using System.Data;

namespace RalvoLia.S4HISAK
{
    public abstract class ISAKabstract
    {
        public int m_iZalogowanyOPR;

        public abstract string _PodajPelnyOpisKarty(string p_strKarta);
        
        public abstract string _PodajOpisPunktow(string p_strKarta);
        
        public abstract int _CzytajEdytujKarte(string p_strKarta, int p_iKONID, Int64 p_lDSR_ID);

        public abstract decimal _IlePunktowWISAK(string p_strKarta);

        public abstract decimal _IlePunktowISAKZuzytoWRachunku(Int64 p_lDSRID);

        /// <summary>
        /// Besides the Int64 result, the transaction id comes back through the ref string, the type
        /// that cancel and confirm take.
        /// </summary>
        public abstract Int64 _ZapiszTransakcje(string p_strKarta, int p_iKONID, Int64 p_lDSR_ID, Int64 p_lDKB_ID, ref string p_strIDTransakcji);
        
        public abstract int _AnulujTransakcje(string p_strIDTransakcji);
        
        public abstract int _ZatwierdzTransakcje(string p_strIDTransakcji);

        public abstract DataSet _SummaryReport(DateTime p_dtStart, DateTime p_dtStop, string p_strKarta, bool p_bCzyFull);

        public abstract DataSet _Report(DateTime p_dtStart, DateTime p_dtStop);
    }
}
