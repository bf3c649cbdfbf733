/*
 * Event data for moving an item on a chart grid diagram. It carries the reservation identifiers
 * RZNID, RZLID and RZMID, the reservation number, the old and new place, the new resource's ID and
 * name, the new date range, and the diagram's edit mode and view. Every value has a public setter,
 * so a handler can change what is passed back to the raiser, and Cancel starts false for a handler
 * to set. TabelaPrzekodowanZasobow starts empty and is not filled by the constructor.
 */
using System;
using System.Collections.Generic;
using Kontrolki.ChartGrid.Enums;

namespace Kontrolki.ChartGrid.EventArguments
{
    public class PrzesuwanieNaGrafikuEventArgs : EventArgs
    {
        /// <summary>
        /// Starts false in the constructor; handlers change it through Cancel.
        /// </summary>
        private bool m_Cancel;
        private DateTime m_DataPoczatku;
        private DateTime m_DataKonca;
        private int m_NowyZASID;   // nowy zasób
        private int m_NumerRezerwacji;
        private bool m_CzyRezerwacjaHotelowa;
        /// <summary>
        /// Places are bytes, so only values 0 to 255 can be carried.
        /// </summary>
        private byte m_NoweMiejsce;
        private byte m_Miejsce;
        private long m_RZNID;
        private long m_RZLID;
        private long m_RZMID;
        private EnumTrybEdycjiDiagramu m_TrybEdycjiDiagramu;
        private EnumRodzajWidokuDiagramu m_WidokDiagramu;
        private string m_NazwaNowegoZasobu;


        /// <summary>
        /// Public field, so handlers share and can replace the same list; keys stay sorted, and Add
        /// with a key already present throws.
        /// </summary>
        public SortedList<string, string> TabelaPrzekodowanZasobow = new SortedList<string, string>();

        /// <summary>
        /// Argument order matters: the three identifiers, then the old place, the new resource ID
        /// and new place, then Od becomes DataPoczatku and Do becomes DataKonca. The range is not
        /// checked, so Od after Do is passed through as given.
        /// </summary>
        public PrzesuwanieNaGrafikuEventArgs(long pRZNID, long pRZLID, long pRZMID, byte p_Miejsce, int pNowyZasob, byte pNoweMiejsce, DateTime Od, DateTime Do, int p_NumerRezerwacji, bool CzyRezerwacjaHotelowa, EnumTrybEdycjiDiagramu pTrybEdycji, EnumRodzajWidokuDiagramu p_WidokDiagramu, string p_NazwaNowegoZasobu)
        {
            m_NazwaNowegoZasobu = p_NazwaNowegoZasobu;
            m_TrybEdycjiDiagramu = pTrybEdycji;
            // Goes through the property, which only assigns the field, so the effect matches the
            // neighbouring direct field assignments.
            WidokDiagramu = p_WidokDiagramu;
            m_NumerRezerwacji = p_NumerRezerwacji;
            m_Cancel = false;
            this.m_DataPoczatku = Od;
            this.m_DataKonca = Do;
            this.m_NowyZASID = pNowyZasob;
            this.m_CzyRezerwacjaHotelowa = CzyRezerwacjaHotelowa;
            this.m_NoweMiejsce = pNoweMiejsce;
            this.m_Miejsce = p_Miejsce;

            m_RZNID = pRZNID;
            m_RZLID = pRZLID;
            m_RZMID = pRZMID;
        }

        public bool Cancel
        {
            get { return this.m_Cancel; }
            set { this.m_Cancel = value; }
        }

        public DateTime DataPoczatku
        {
            get { return m_DataPoczatku; }
            set { m_DataPoczatku = value; }
        }

        public DateTime DataKonca
        {
            get { return m_DataKonca; }
            set { m_DataKonca = value; }
        }

        public int NowyZASID
        {
            get { return m_NowyZASID; }
            set { m_NowyZASID = value; }
        }

        public bool CzyRezerwacjaHotelowa
        {
            get { return m_CzyRezerwacjaHotelowa; }
            set { m_CzyRezerwacjaHotelowa = value; }
        }

        /// <summary>
        /// Public name of the new place; the parameter is pNoweMiejsce and the field m_NoweMiejsce.
        /// </summary>
        public byte _NoweMiejsce
        {
            get { return m_NoweMiejsce; }
            set { m_NoweMiejsce = value; }
        }

        public byte Miejsce
        {
            get { return m_Miejsce; }
            set { m_Miejsce = value; }
        }

        public long RZNID
        {
            get { return m_RZNID; }
            set { m_RZNID = value; }
        }
        public long RZLID
        {
            get { return m_RZLID; }
            set { m_RZLID = value; }
        }
        public long RZMID
        {
            get { return m_RZMID; }
            set { m_RZMID = value; }
        }

        public int NumerRezerwacji
        {
            get { return m_NumerRezerwacji; }
            set { m_NumerRezerwacji = value; }
        }

        public EnumTrybEdycjiDiagramu TrybEdycjiDiagramu
        {
            get { return m_TrybEdycjiDiagramu; }
            set { m_TrybEdycjiDiagramu = value; }
        }

        public EnumRodzajWidokuDiagramu WidokDiagramu
        {
            get { return m_WidokDiagramu; }
            set { m_WidokDiagramu = value; }
        }

        public string NazwaNowegoZasobu
        {
            get { return m_NazwaNowegoZasobu; }
            set { m_NazwaNowegoZasobu = value; }
        }
    }
}
