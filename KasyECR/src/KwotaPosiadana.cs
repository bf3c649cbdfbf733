/*
 * Public data holder pairing an amount with OPRID and FPLID values; fields stay mutable after
 * construction.
 */
using System;
using System.Windows.Forms;

namespace KasyECR
{
    //kwota posiadana przez dane OP
    public class KwotaPosiadana
    {
        public Int32 OPRID;
        public Byte FPLID;
        public Decimal Kwota;

        //konstruktor
        public KwotaPosiadana()
        {
            // All three fields start at zero, so a bare instance carries no amount.
            OPRID = 0;
            FPLID = 0;
            Kwota = 0;
        }
        /// <summary>
        /// Arguments are stored as given with no checks, so negative amounts are accepted.
        /// </summary>
        public KwotaPosiadana(Int32 pOPRID,Byte pFPLID,Decimal pKwota)
        {
            OPRID = pOPRID;
            FPLID = pFPLID;
            Kwota = pKwota;
        }
    }
}
