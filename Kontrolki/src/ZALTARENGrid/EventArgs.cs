/*
 * Generic EventArgs carrying one settable value of type T; the parameterless constructor leaves
 * Argument at default(T).
 */
using System;

namespace Kontrolki.ZALTARENGrid
{

    public class EventArgs<T> : EventArgs
    {
        private T _argument;
        public T Argument
        {
            get { return _argument; }
            set { _argument = value; }
        }

        public EventArgs(T argument)
        {
            _argument = argument;
        }

        public EventArgs()
        {
        }
    }
}
