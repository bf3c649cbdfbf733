namespace Kontrolki
{
    //https://msdn.microsoft.com/en-us/library/ee330730.aspx#browser_emulation
    public enum RodzajeEmulacjiIE
    {
        /// <summary>
        /// Values are written as the browser emulation mode, so each number must stay exactly as it
        /// is.
        /// </summary>
        Default = 0,
        /// <summary>
        /// Sets the page to display in IE7 Standards mode, regardless of the !DOCTYPE directive.
        /// </summary>
        Version7 = 7000,

        /// <summary>
        /// Sets the page to display in IE8 mode, regardless of the !DOCTYPE directive.
        /// </summary>
        Version8 = 8000,

        /// <summary>
        /// Sets the page to display in the highest mode available,
        /// regardless of the !DOCTYPE directive, which is IE8 mode for IE8, and IE8 Standards mode for IE9.
        /// </summary>
        Version8Standards = 8888,

        /// <summary>
        /// Sets the page to display in IE9 mode, regardless of the !DOCTYPE directive.
        /// </summary>
        Version9 = 9000,

        /// <summary>
        /// Sets the page to display in the highest mode available,
        /// regardless of the !DOCTYPE directive.
        /// Equivalent to not specifying X-UA-Compatible. This is similar to Windows Internet Explorer 7 Standards mode.
        /// </summary>
        Version9Standards = 9999,

        /// <summary>
        /// Sets the page to display in IE10 mode, regardless of the !DOCTYPE directive.
        /// </summary>
        Version10 = 10000,

        /// <summary>
        /// Sets the page to display in the highest mode available, regardless of the !DOCTYPE directive.
        /// This is equivalent to not specifying X-UA-Compatible. This is similar to Windows Internet Explorer 7 Standards mode.
        /// </summary>
        Version10Standards = 10001,

        /// <summary>
        /// Sets the page to display in IE11 mode, regardless of the !DOCTYPE directive.
        /// </summary>
        Version11 = 11000,

        /// <summary>
        /// Sets the page to display in IE11 mode, regardless of the !DOCTYPE directive. 
        /// Equivalent to not specifying X-UA-Compatible.
        /// </summary>
        Version11Edge = 11001,
    }
}
