using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Kontrolki.Interfejsy;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors.Mask;

namespace Kontrolki
{
    /// <summary>
    /// Kontrolka TEXTBOX
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.TextBox))]               // pokazuje wÅ‚asnÄ… grafikÄ™ (ikonkÄ™) w Toolbox
    public class TbTextBox : TextEdit, IWalidowalna
    {  
        //przechowuje obiekt, do ktÃ³rego jesteÅ›my podÅ‚Ä…czeni
        private object m_oObiekt = null;

        //przechowuje kontrolkÄ™, ktÃ³ra jest etykietÄ…
        private Control m_ctrlKontrolkaEtykiety = null;

        public bool CzyDomyslniePrzechodzicNaEnter
        {
            get { return this.m_czyDomyslniePrzechodzicNaEnter; }
            set { this.m_czyDomyslniePrzechodzicNaEnter = value; }
        }

        /// <summary>
        /// Przechowuje nazwÄ™ pola, ktĂłrego zawartoÅ›Ä‡ prezentuje obecnie ta kontrolka.
        /// Mechanizm stoi na przeszkodzie ponownemu podpiÄ™ciu tej kontrolki do tego samego obiektu w wielu miejscach, tyle, ile potrzeba...
        /// </summary>
        [DefaultValueAttribute("")]
        [CategoryAttribute("Data")]
        public string PodlaczNazwaPola
        {
            get { return this.m_strPodlaczNazwaPola; }
            // Setting the field name rebinds at once. It binds only once Obiekt is also set, so
            // the order of setting the two does not matter.
            set { this.m_strPodlaczNazwaPola = value; this.mPodlacz(); }
        }

        /// <summary>
        /// Wskazuje do jakiego obiektu (za poÅ›rednictwem ZbiorczyFormularz.Bindy.Add() ) jest dowiÄ…zana ta kontrolka 
        /// </summary>
        [Browsable(false)]                                                                              // nie pokazuje w Designer
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]       // nie traktuje w sposĂłb szczegĂłlny
        public object Obiekt
        {
            get
            {
                return m_oObiekt;
            }
            set
            {
                m_oObiekt = value;
                this.mPodlacz();
            }
        }

        /// <summary>
        /// Czy akceptuje wartoÅ›Ä‡ NULL - jeÅ¼eli nie = to prezentuje siÄ™ w inny sposĂłb (np. pogrubionej czcionki)
        /// </summary>
        public bool CzyAkceptujeWartoscNull
        {
            get
            {
                return m_bCzyAkceptujeWartoscNull;
            }
            // Changing this only restyles the label; the value is not validated here.
            set
            {
                m_bCzyAkceptujeWartoscNull = value;                                         // zapamiÄ™tuj wybÃ³r
                this.mOnCzyAkceptujeWartoscNullChange();
            }
        }

        /// <summary>
        /// OkreÅ›la kontrolkÄ™ etykiety dla tej kontrolki.
        /// Pozwala w prosty sposĂłb informowaÄ‡ uÅ¼ytkownika, Å¼e wartoÅ›Ä‡ w kontrolce powinna byÄ‡ wskazana, jeÅ¼eli nie jest dostarczona,
        /// sygnalizuje brak wymaganej wartoÅ›ci.
        /// </summary>
        public Control KontrolkaEtykiety
        {
            get
            {
                return this.m_ctrlKontrolkaEtykiety;
            }
            // The label font is restyled at once from the current null setting, so setting the
            // label after the flag still gives the bold style.
            set
            {
                this.m_ctrlKontrolkaEtykiety = value;
                this.mOnCzyAkceptujeWartoscNullChange();
            }
        }



        // przechowuje wartoÅ›Ä‡, ktĂłra funkcjÄ… PodlaczNazwaPola
        private string m_strPodlaczNazwaPola = "";

        // przechowuje ustawienie dotyczÄ…ce obowiÄ…zkowej wartoÅ›ci w tej kontrolce
        private bool m_bCzyAkceptujeWartoscNull = true;

        private bool m_czyDomyslniePrzechodzicNaEnter = true;

        


        public TbTextBox()
        {
            // The flag is still its initial true here, since no setter has run yet, so Enter
            // always moves to the next control at construction.
            if (this.CzyDomyslniePrzechodzicNaEnter)
                this.EnterMoveNextControl = true;
        }


        /// <summary>
        /// PodÅ‚Ä…cz TextBox do obiektu
        /// </summary>
        /// <param name="Obiekt">Obiekt, do ktĂłrego naleÅ¼y podÅ‚Ä…czyÄ‡ kontrolkÄ™</param>
        /// <param name="NazwaPola">Nazwa pola we wskazanym obiekcie</param>
        public void Podlacz(object Obiekt, string NazwaPola)
        {
            // Assigns the fields directly so the binding is built once, not once per property
            // setter.
            this.m_oObiekt = Obiekt;
            this.m_strPodlaczNazwaPola = NazwaPola;

            this.mPodlacz();
        }


        /// <summary>
        /// Metoda pozwala ustawiÄ‡ reguÅ‚y walidacji dla danej kontrolki (DXErrorProvider.ValidationRule)
        /// </summary>
        /// <param name="p_valProvider">WskaĹşnik do obiektu DXErrorProvider.DXValidationProvider</param>
        /// <param name="p_vrRegula">ReguĹ‚a walidacji, ktĂłrÄ… ma wykonaÄ‡ obiekt DXErrorProvider.DXValidationProvider na tej kontrolce</param>
        public void UstawWalidator(DXValidationProvider p_valProvider, ValidationRule p_vrRegula)
        {
            // Rules are kept by the given provider, not by this control.
            p_valProvider.SetValidationRule(this, p_vrRegula);
        }


        /// <summary>
        /// Metoda wywoĹ‚ywana w przypadku zmiany wĹ‚aĹ›ciwoĹ›ci CzyAkceptujeWartoscNull
        /// </summary>
        private void mOnCzyAkceptujeWartoscNullChange()
        {
            if (this.m_ctrlKontrolkaEtykiety != null)                                                       // sprawdĹş, czy jest wskazana kontrolka
            {
                if (this.m_bCzyAkceptujeWartoscNull)
                {
                    // dla TAK= Ĺ›cieĹĽka Regular
                    this.m_ctrlKontrolkaEtykiety.Font = new Font(this.m_ctrlKontrolkaEtykiety.Font, FontStyle.Regular);
                }
                else
                {
                    // dla NIE= Ĺ›cieĹĽka Bold
                    this.m_ctrlKontrolkaEtykiety.Font = new Font(this.m_ctrlKontrolkaEtykiety.Font, FontStyle.Bold);
                }
            }
        }



        /// <summary>
        /// Wykonuje wszystkie niezbÄ™dne czynnoĹ›ci powiÄ…zania kontrolki z obiektem (Obiekt + PodlaczNazwaPola)
        /// </summary>
        private void mPodlacz()
        {
            if ((this.m_oObiekt != null) &&                                         // obiekt musi byÄ‡ so
                (this.m_strPodlaczNazwaPola != null) && (this.m_strPodlaczNazwaPola != ""))     // musi byÄ‡ wskazana nazwa pola do podpiÄ™cia
            {
                // Old bindings are removed first, because adding a second "Text" binding would
                // throw. A name made only of spaces clears the binding and adds nothing.
                this.DataBindings.Clear();                                                          // safety location for "changeable objects" - remove existing bindings
                // jeĹĽeli ktoĹ› jawnie wyrzuciĹ‚ odwoĹ‚anie do pola, to nie podczepiać kontrolki, gdyĹĽ traktujemy jak czysty obiekt
                if (this.m_strPodlaczNazwaPola.Trim().Length > 0)
                {
                    //podczep kontrolkÄ™ za Properties.Text do wskazanego obiektu i wskazanego pola.
                    this.DataBindings.Add("Text", this.m_oObiekt, this.m_strPodlaczNazwaPola);
                }
            }
        }

    }

    /// <summary>
    /// Kontrolka TEXTBOX dla wartoĹ›ci pieniÄ™Ĺ¼nych/kwot...
    /// </summary>
    public class TbTextBoxDlaKwoty : TbTextBox
    {

        public TbTextBoxDlaKwoty()
        {
            if (this.CzyDomyslniePrzechodzicNaEnter)
                this.EnterMoveNextControl = true;

            // Set in the constructor, so a mask set in the designer is applied over this one.
            base.Properties.Mask.EditMask = StaleKontrolek.MaskaDlaKwotSkrocona;
            base.Properties.Mask.MaskType = MaskType.Numeric;
            base.Properties.Mask.UseMaskAsDisplayFormat = true;
        }

    }

}
