/*
 * Holds a numeric code, a language string and a list of text strings as public fields.
 */
using System;
using System.Collections.Generic;

namespace Narzedzia
{
    public class Yandex
    {
        public int code;
        public string lang = String.Empty;
        public List<string> text = new List<string>();
    }
}
