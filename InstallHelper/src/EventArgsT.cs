using System;

namespace InstallHelper
{
    /// <summary>
    /// Argument zdarzenia jednej wartości, np. komunikat instalatora plików (InstalatorPlikow.KomunikatInstalacji).
    /// </summary>
    public class EventArgs<T> : EventArgs
    {
        private readonly T m_argument;

        public EventArgs(T p_argument)
        {
            m_argument = p_argument;
        }

        public T Argument
        {
            get { return m_argument; }
        }
    }
}
