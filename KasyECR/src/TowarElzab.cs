/*
 * Represents one product record of a cash register. It parses a line read from the register,
 * compares two records, and builds the line written back when programming. The parsing constructor
 * and TowarDoProgramowania use the same field order, separated by DaneStale.TAB, and hold the
 * price as whole hundredths. Rowne finds whether any compared field differs, and CzyTylkoZmiana
 * narrows such a difference to the fields it accepts.
 */
using System;
using System.Linq;
using Narzedzia;

namespace KasyECR
{
    public class TowarElzab
    {
        public int Numer;
        public string Nazwa=string.Empty;
        public byte Stawka;
        public byte Grupa;
        public byte IloscMiejsc;
        public byte JM;
        public string KodPaskowy="";
        public decimal Cena;
        public bool CzyOpakowanie;

        /// <summary>
        /// Each constructor sets this to 0, and neither the parsed nor the built line carries it.
        /// </summary>
        public byte OperacjaDoWykonania;//nie zapisujemy do pliku, stosuje przy porównaniu

        public TowarElzab()
        {
            OperacjaDoWykonania = 0;
        }
        public TowarElzab(int pNumer,string pNazwa,byte pStawka,byte pGrupa,byte pIloscMiejsc,byte pJM,
            string pKodPaskowy,decimal pCena,bool pCzyOpakowanie)
        {
            Numer = pNumer;
            Nazwa = pNazwa;
            Stawka = pStawka;
            Grupa = pGrupa;
            IloscMiejsc = pIloscMiejsc;
            JM = pJM;
            KodPaskowy = pKodPaskowy;
            Cena = pCena;
            CzyOpakowanie = pCzyOpakowanie;

            OperacjaDoWykonania = 0;
        }
        public TowarElzab(string DaneZKasy)
        {
        //$     00025 $     Mleko w kartonie                $     9 $     0 $     3 $     0 $              339622226452 $     323 $     0 $     0

            OperacjaDoWykonania = 0;

            // Input without "$", or with fewer than 10 fields, returns early and keeps the default
            // field values.
            if (DaneZKasy.Contains("$") == false) { return; }

            string ds=DaneZKasy;
            string[] Towary;
            Towary=ds.Split(DaneStale.TAB);
            if (Towary.Length < 10) return;
            // Field 0 starts with "$", which Substring(1) drops, so "$00025" gives 25. Field 6 is
            // never read.
            Numer =Convert.ToInt32( Towary[0].Substring(1).Trim());
            Nazwa = Towary[1];
            Stawka = Convert.ToByte(Towary[2]);
            Grupa = Convert.ToByte(Towary[3]);
            IloscMiejsc = Convert.ToByte(Towary[4]);
            JM = Convert.ToByte(Towary[5]);
            KodPaskowy = Towary[7].Trim();
            // The price arrives in hundredths, so "323" becomes 3.23. Before conversion, '.' is
            // swapped for the first character of DaneStale.KROPKA.
            Cena = Convert.ToDecimal(Towary[8].Replace('.',DaneStale.KROPKA[0]).Trim()) / 100;
            // A "1" anywhere in the field sets the flag.
            if (Towary[9].Contains("1")) { CzyOpakowanie = true; } else { CzyOpakowanie = false; }

        }

        /// <summary>
        /// Trims first and only then cuts to the length limit.
        /// </summary>
        private string StringNieDluzszyNiz(string Wejscie, int Dlugosc)
        {
            Wejscie =Wejscie.Trim();
            if (Wejscie.Length <= Dlugosc) return Wejscie; 
            return Wejscie.Substring(0,Dlugosc);
        }
        /// <summary>
        /// porównuje towary pod poszukiń różnic, zwraca czy są róne w ogóle
        /// </summary>
        public bool Rowne(TowarElzab DrugiTowar)
        {
            // Only the first 18 characters of each trimmed name count, so names that differ after
            // that still pass this check.
            if (StringNieDluzszyNiz(this.Nazwa.Trim(),18) != StringNieDluzszyNiz(DrugiTowar.Nazwa.Trim(),18)) return false;
            if (Numer != DrugiTowar.Numer) return false;
            if (Stawka != DrugiTowar.Stawka) return false;
            if (Grupa != DrugiTowar.Grupa) return false;
            if (IloscMiejsc != DrugiTowar.IloscMiejsc) return false;
            if (JM != DrugiTowar.JM) return false;
            // Left-padding both codes with zeros to 20 characters makes "123" and "00123" equal.
            if (KodPaskowy.Trim().PadLeft(20,'0') != DrugiTowar.KodPaskowy.Trim().PadLeft(20,'0')) return false;
            if (Cena != DrugiTowar.Cena) return false;
            if (CzyOpakowanie != DrugiTowar.CzyOpakowanie) return false;
            return true;
        }
        public bool CzyTylkoZmiana(TowarElzab DrugiTowar)
        {
            // Returns true only when the records differ but name, rate, places and packaging flag
            // are identical, so the difference lies in Numer, Grupa, JM, KodPaskowy or Cena.
            if (Rowne(DrugiTowar)) return false;
            // The full name is compared exactly here, unlike the 18-character check in Rowne.
            if (Nazwa != DrugiTowar.Nazwa) return false;
            if (Stawka != DrugiTowar.Stawka) return false;
            if (CzyOpakowanie != DrugiTowar.CzyOpakowanie) return false;
            if (IloscMiejsc != DrugiTowar.IloscMiejsc) return false;
            return true;
        }
        public string TowarDoProgramowania()
        {
            string s = Convert.ToString(DaneStale.TAB);
            // The number is padded to 5 digits (25 gives "00025") and the barcode to 13. The price
            // is multiplied by 100 without decimals (3.23 gives "323"). Field 7 holds the barcode
            // and field 8 the price, the same positions the parsing constructor reads.
            return  
                "$" + 
                Numer.ToString().Trim().PadLeft(5, '0') +
                s +
                Nazwa +
                s +
                Stawka.ToString().Trim() +
                s +
                Grupa.ToString().Trim() +
                s +
                IloscMiejsc.ToString().Trim() +
                s +
                JM.ToString().Trim() +
                s +
                "0" +
                s +
                KodPaskowy.Trim().PadLeft(13, '0') +
                s +
                (Cena * 100).ToString("f0").Trim() +
                s +
                Narzedzia.SqlKonw.Bol(CzyOpakowanie) +
                s +
                "0" +
                s +
                "0" +
                s +
                "0" +
                s +
                "1" +
                s +
                "0" ;

        }
    }
}
