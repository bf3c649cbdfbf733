// Stand-in for the DBF reader library (outside code, not served by the registry): only the members
// Narzedzia.DBF calls. Reads dBase III files: the 32-byte header (record count, header and record
// length), the 32-byte field descriptors up to 0x0D, then fixed-length records with a deletion flag.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DbfReader
{
    /// <summary>A DBF file opened for reading record by record.</summary>
    public class DbfFile
    {
        private Stream m_strumien;
        private DbfHeader m_naglowek;
        private int m_iOdczytane;

        public DbfHeader Header { get { return m_naglowek; } }

        /// <summary>Opens the file and reads its header; false when it can't be opened or isn't a DBF file.</summary>
        public bool Open(string p_strPlik, FileMode p_tryb)
        {
            try
            {
                m_strumien = new FileStream(p_strPlik, p_tryb, FileAccess.Read);
                m_naglowek = DbfHeader.Czytaj(m_strumien);
                m_strumien.Position = m_naglowek.DlugoscNaglowka;
                m_iOdczytane = 0;
                return true;
            }
            catch (Exception)
            {
                Close();
                return false;
            }
        }

        /// <summary>Reads the next record into p_rekord; false at the end of the file.</summary>
        public bool ReadNext(DbfRecord p_rekord)
        {
            if (m_strumien == null || m_iOdczytane >= m_naglowek.IloscRekordow) return false;
            byte[] dane = new byte[m_naglowek.DlugoscRekordu];
            int n = 0, k;
            while (n < dane.Length && (k = m_strumien.Read(dane, n, dane.Length - n)) > 0) n += k;
            if (n < dane.Length || dane[0] == 0x1A) return false;
            m_iOdczytane++;
            p_rekord.Ustaw(dane);
            return true;
        }

        public void Close()
        {
            if (m_strumien != null) m_strumien.Close();
            m_strumien = null;
        }
    }

    /// <summary>The header of a DBF file: record count, lengths and the columns.</summary>
    public class DbfHeader
    {
        private readonly List<DbfColumn> m_kolumny = new List<DbfColumn>();

        internal int IloscRekordow { get; private set; }
        internal int DlugoscNaglowka { get; private set; }
        internal int DlugoscRekordu { get; private set; }
        internal Encoding Kodowanie { get { return Encoding.Default; } }

        public int ColumnCount { get { return m_kolumny.Count; } }
        public DbfColumn this[int p_iKolumna] { get { return m_kolumny[p_iKolumna]; } }

        internal static DbfHeader Czytaj(Stream p_strumien)
        {
            BinaryReader br = new BinaryReader(p_strumien);
            byte[] stala = br.ReadBytes(32);
            if (stala.Length < 32) throw new InvalidDataException("Za krótki nagłówek DBF");
            DbfHeader n = new DbfHeader();
            n.IloscRekordow = BitConverter.ToInt32(stala, 4);
            n.DlugoscNaglowka = BitConverter.ToUInt16(stala, 8);
            n.DlugoscRekordu = BitConverter.ToUInt16(stala, 10);
            int iPozycja = 1;
            while (true)
            {
                byte[] pole = br.ReadBytes(32);
                if (pole.Length == 0 || pole[0] == 0x0D) break;
                if (pole.Length < 32) throw new InvalidDataException("Za krótki opis pola DBF");
                int iDlugoscNazwy = Array.IndexOf(pole, (byte)0, 0, 11);
                string strNazwa = Encoding.ASCII.GetString(pole, 0, iDlugoscNazwy < 0 ? 11 : iDlugoscNazwy);
                DbfColumn k = new DbfColumn(strNazwa, (char)pole[11], iPozycja, pole[16], pole[17]);
                n.m_kolumny.Add(k);
                iPozycja += k.Length;
            }
            return n;
        }
    }

    /// <summary>A column (field) of a DBF file.</summary>
    public class DbfColumn
    {
        public enum DbfColumnType { Character, Number, Boolean, Date, Memo, Binary, Integer }

        internal DbfColumn(string p_strNazwa, char p_cTyp, int p_iPozycja, int p_iDlugosc, int p_iDziesietne)
        {
            Name = p_strNazwa;
            Pozycja = p_iPozycja;
            Length = p_iDlugosc;
            DecimalCount = p_iDziesietne;
            switch (char.ToUpper(p_cTyp))
            {
                case 'N': case 'F': ColumnType = DbfColumnType.Number; break;
                case 'L': ColumnType = DbfColumnType.Boolean; break;
                case 'D': ColumnType = DbfColumnType.Date; break;
                case 'M': ColumnType = DbfColumnType.Memo; break;
                case 'B': case 'G': ColumnType = DbfColumnType.Binary; break;
                case 'I': ColumnType = DbfColumnType.Integer; break;
                default: ColumnType = DbfColumnType.Character; break;
            }
        }

        public string Name { get; private set; }
        public DbfColumnType ColumnType { get; private set; }
        public int Length { get; private set; }
        public int DecimalCount { get; private set; }
        internal int Pozycja { get; private set; }
    }

    /// <summary>One record; the indexer gives a field as text (a date as yyyy-MM-dd), Dane its raw bytes.</summary>
    public class DbfRecord
    {
        private readonly DbfHeader m_naglowek;
        private byte[] m_dane = new byte[0];

        public DbfRecord(DbfHeader p_naglowek)
        {
            m_naglowek = p_naglowek;
        }

        internal void Ustaw(byte[] p_dane) { m_dane = p_dane; }

        public bool IsDeleted { get { return m_dane.Length > 0 && m_dane[0] == (byte)'*'; } }
        public int ColumnCount { get { return m_naglowek.ColumnCount; } }
        public DbfColumn Column(int p_iKolumna) { return m_naglowek[p_iKolumna]; }

        public byte[] Dane(int p_iKolumna)
        {
            DbfColumn k = m_naglowek[p_iKolumna];
            byte[] wynik = new byte[k.Length];
            Buffer.BlockCopy(m_dane, k.Pozycja, wynik, 0, k.Length);
            return wynik;
        }

        public string this[int p_iKolumna]
        {
            get
            {
                DbfColumn k = m_naglowek[p_iKolumna];
                byte[] b = Dane(p_iKolumna);
                if (k.ColumnType == DbfColumn.DbfColumnType.Integer && b.Length == 4)
                    return BitConverter.ToInt32(b, 0).ToString();
                string s = m_naglowek.Kodowanie.GetString(b);
                if (k.ColumnType == DbfColumn.DbfColumnType.Date && s.Trim().Length == 8)
                    return s.Substring(0, 4) + "-" + s.Substring(4, 2) + "-" + s.Substring(6, 2);
                return s;
            }
        }
    }
}
