/*
 * Defines a cash-register class whose display name is "COMTREX POS" and whose product-name length
 * limit is 20. Every operation override (zeroing, test, clearing, programming, reading) returns
 * false without doing anything else.
 */
using System.IO.Ports;
using System.Windows.Forms;
using DrukarkaFiskalna;

namespace KasyECR
{
    public class ECRComtrex : ECRAbstrakcyjna
    {
        /// <summary>
        /// The SSPID goes to the base constructor unchanged.
        /// </summary>
        public ECRComtrex(int SSPID) : base(SSPID) { }

        public override byte DlugoscNazwyTowaru()
        {
            return 20;
        }

        public override bool Wyzeruj()
        {
            return false;
        }

        public override bool Test()
        {
            return false;
        }

        public override string NazwaTypuKasy()
        {
            return "COMTREX POS";
        }

        public override bool Wyczysc()
        {
            return false;
        }

        public override bool Zaprogramuj()
        {
            return false;
        }

        public override bool Odczytaj()
        {
            return false;
        }
    }
}
