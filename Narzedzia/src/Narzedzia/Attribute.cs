using System;

namespace Narzedzia
{
    /// <summary>
    /// Klasa używana do tworzenia atrybutu
    /// </summary>
    public class Attribute : ICloneable
    {
        #region == Deklaracja Członków ==

        private string m_name;
        private string m_value;
        /// <summary>
        /// The '\0' default used by the shorter constructors means no delimiter is set.
        /// </summary>
        private char m_delim;

        #endregion

        #region == Konstruktory ==


        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="Attribute"/>.
        /// </summary>
        /// <param name="name">Nazwa ogranicznika.</param>
        /// <param name="value">Wartość ogranicznika.</param>
        /// <param name="delim">Ogranicznik.</param>
        public Attribute(string name, string value, char delim)
        {
            m_name = name;
            m_value = value;
            m_delim = delim;
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="Attribute"/>.
        /// </summary>
        public Attribute()
            : this("", "", '\0')
        {
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="Attribute"/>.
        /// </summary>
        /// <param name="name">Nazwa.</param>
        /// <param name="value">Wartość.</param>
        public Attribute(string name, string value)
            : this(name, value, '\0')
        {
        }

        #endregion

        #region == Właściwości ==

        /// <summary>
        /// Zwraca lub ustawia ogranicznik.
        /// </summary>
        public char Delim
        {
            get { return m_delim; }
            set { m_delim = value; }
        }

        /// <summary>
        /// Zwraca lub ustawia nazwę.
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Zwraca lub ustawia wartość.
        /// </summary>
        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        #endregion

        #region == Public Members ==

        /// <summary>
        /// Tworzy nowy obiekt będący kopią bieżącego wystąpienia.
        /// </summary>
        /// <returns>
        /// Nowy obiekt będący kopią tego wystąpienia.
        /// </returns>
        public virtual object Clone()
        {
            // Strings are immutable, so copying the references gives an independent copy.
            return new Attribute(m_name, m_value, m_delim);
        }

        #endregion
    }
}
