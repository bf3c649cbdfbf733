/*
 * Holds one receipt line under English property names, filled either property by property or from
 * a RozkazDFLinijka. Every property is a plain pass-through to its backing field with no checks. A
 * new object starts with empty strings, zero numbers, returnPack false, discountType NONE and
 * discountValueType AMOUNT.
 */
namespace DrukarkaFiskalna
{
    public class Linijka
    {
        private string m_productName = string.Empty;
        private string m_productPLU = string.Empty;
        private string m_unit = string.Empty;
        private string m_vatLetter = string.Empty;
        private string m_positionDescription = string.Empty;
        private decimal m_productId;
        private decimal m_quantity;
        private decimal m_PriceGross;
        private decimal m_discountValue;
        private decimal m_priceFinal;

        /// <summary>
        /// These two are the only fields with non-empty defaults, and the RozkazDFLinijka
        /// constructor leaves them unchanged.
        /// </summary>
        private string m_discountType = "NONE";
        private string m_discountValueType = "AMOUNT";
        bool m_returnPack;

        public Linijka() { }

        /// <summary>
        /// Maps a printer command line onto this object. The PLU becomes both productPLU as text
        /// and productId as a number, and positionDescription is cleared.
        /// </summary>
        public Linijka(RozkazDFLinijka L)
        {
            productName = L.NazwaTowaru;
            productPLU = L.PLU.ToString();
            unit = L.JM;
            // Appending string.Empty always yields a string and turns a null value into an empty
            // string.
            vatLetter = L.StawkaVATLiterami + string.Empty;
            positionDescription = string.Empty;
            productId = L.PLU;
            quantity = L.Ilosc;
            // priceGross takes the base price and priceFinal takes the gross price, so the two can
            // differ for the same line.
            priceGross = L.CenaPodstawowa;
            priceFinal = L.CenaBrutto;
            // discountValue is not copied here and stays 0, so a mapped line carries no discount
            // amount.
            returnPack = L.CzyOpakowanieZwrotne;
        }

        public string productName
        {
            get
            {
                return m_productName;
            }
            set
            {
                m_productName = value;
            }
        }

        public string productPLU
        {
            get
            {
                return m_productPLU;
            }
            set
            {
                m_productPLU = value;
            }
        }
        public string unit
        {
            get
            {
                return m_unit;
            }
            set
            {
                m_unit = value;
            }
        }

        public string vatLetter
        {
            get
            {
                return m_vatLetter;
            }
            set
            {
                m_vatLetter = value;
            }
        }

        public string positionDescription
        {
            get
            {
                return m_positionDescription;
            }
            set
            {
                m_positionDescription = value;
            }
        }

        public decimal productId
        {
            get
            {
                return m_productId;
            }
            set
            {
                m_productId = value;
            }
        }

        public decimal quantity
        {
            get
            {
                return m_quantity;
            }
            set
            {
                m_quantity = value;
            }
        }


        public decimal priceGross
        {
            get
            {
                return m_PriceGross;
            }
            set
            {
                m_PriceGross = value;
            }
        }

        public decimal discountValue
        {
            get
            {
                return m_discountValue;
            }
            set
            {
                m_discountValue = value;
            }
        }

        public decimal priceFinal
        {
            get
            {
                return m_priceFinal;
            }
            set
            {
                m_priceFinal = value;
            }
        }

        public string discountType
        {
            get
            {
                return m_discountType;
            }
            set
            {
                m_discountType = value;
            }
        }

        public string discountValueType
        {
            get
            {
                return m_discountValueType;
            }
            set
            {
                m_discountValueType = value;
            }
        }

        public bool returnPack
        {
            get
            {
                return m_returnPack;
            }
            set
            {
                m_returnPack = value;
            }
        }
    }
}
