/*
 * Uses the DFElzabMeraE behavior unchanged and reports the name "ELZAB - ZETA".
 */
using System;
using Narzedzia;

namespace DrukarkaFiskalna
{
    public class DrukarkaELZABZETA : DFElzabMeraE
    {
        public override String NazwaDrukarki()
        {
            return "ELZAB - ZETA";
        }
    }
}
