using System;
using System.Collections.Generic;
using System.Data;

namespace Narzedzia
{
    /// <summary>
    /// Klasa do przechowywania błędów podczas prowadzonej sesji
    /// </summary>
    public class SQLErrorLista
    {
        #region Zmienne
        /// <summary>
        /// A single shared instance, created lazily by Get(); the creation itself is not locked,
        /// while access to the list is.
        /// </summary>
        protected static SQLErrorLista m_SQLErrorLista = null;
        private List<SQLErrorOpis> m_listSQLBledy = new List<SQLErrorOpis>();
        #endregion
        #region Get
        /// <summary>
        /// Metoda publiczna odwołująca się do instancji obiektu
        /// </summary>
        /// <returns></returns>
        public static SQLErrorLista Get()
        {
            if (m_SQLErrorLista == null)
            {
                m_SQLErrorLista = new SQLErrorLista();
            }
            return m_SQLErrorLista;
        }
        #endregion
        #region DodajKomunikat
        /// <summary>
        /// Metoda umożliwiająca dodanie pojedyńczego komunikatu do listy
        /// </summary>
        /// <param name="p_sqlBlad">Opis błędu analitycznego</param>
        public void DodajKomunikat(SQLErrorOpis p_sqlBlad)
        {
            // All list access locks on the list itself, so threads can add errors while another
            // thread is reading them.
            lock (m_listSQLBledy)
            {
                m_listSQLBledy.Add(p_sqlBlad);
            }
        }
        #endregion
        #region PodajIloscBledow
        /// <summary>
        /// Metoda umożliwiająca określenie liczby wszystkich wprowadzonych błędów
        /// </summary>
        /// <returns>Liczba wszystkich wprowadzonych błędów</returns>
        public int PodajIloscBledow()
        {
            int iIloscBledow = 0;
            lock (m_listSQLBledy)
            {
                iIloscBledow = m_listSQLBledy.Count;
            }
            return iIloscBledow;
        }
        #endregion
        #region WyczyscBledy
        /// <summary>
        /// Metoda czyszcząca listę z wszystkich wprowadzonych komunikatów błędów
        /// </summary>
        public void WyczyscBledy()
        {
            lock (m_listSQLBledy)
            {
                m_listSQLBledy.Clear();
            }
        }
        #endregion
        #region PodajDataSet
        /// <summary>
        /// Metoda publiczna zwracająca listę błędów w postaci DataSetu
        /// </summary>
        /// <returns></returns>
        public DataSet PodajDataSet()
        {
            // Builds a copy with one table "T" and one string column "Opis"; the copy stays
            // unchanged when the list changes later.
            DataSet dsRet = new DataSet();
            dsRet.Tables.Add("T");
            dsRet.Tables[0].Columns.Add("Opis", System.Type.GetType("System.String"));

            lock (m_listSQLBledy)
            {
                foreach (SQLErrorOpis Err in m_listSQLBledy)
                {
                    dsRet.Tables[0].Rows.Add(new object[] { Err.PodajOpis() });
                }
            }

            return dsRet;
        }
        #endregion

        #region Konstruktor i destruktor
        public SQLErrorLista() { }
        #endregion
    }
}
