namespace Narzedzia
{
    /// <summary>
    /// Static helpers that switch a DevExpress button between a highlighted (selected) and a normal
    /// look; the two methods are meant to be used as a pair.
    /// </summary>
    public class MalowaniePrzycisku
    {
        #region ZaznaczPrzycisk (public static void)
        /// <summary> ZaznaczPrzycisk
        /// <para>Metoda zaznacza przycisk (użytkownik kliknął dany przycisk)</para>
        /// </summary>
        /// <param name="Przycisk">
        /// Parametry przekazane do procedury:<br />
        /// * Przycisk - nazwa przycisku np. BtnDokumentSkaszuj<br />
        /// </param>
        public static void ZaznaczPrzycisk(Kontrolki.BtnButton Przycisk)
        {
            Przycisk.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            Przycisk.Appearance.BackColor2 = System.Drawing.Color.Coral;
            Przycisk.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            // The default skin must be turned off, otherwise it overrides the gradient colours set
            // above.
            Przycisk.LookAndFeel.UseDefaultLookAndFeel = false;
            // Without this flag the Appearance colours are ignored and the button keeps its skin
            // background.
            Przycisk.Appearance.Options.UseBackColor = true;
            Przycisk.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
        }
        #endregion
        #region OdznaczPrzycisk (public static void)
        /// <summary> OdznaczPrzycisk
        /// <para>Metoda odznacza przycisk (użytkownik kliknął inny przycisk)</para>
        /// </summary>
        /// <param name="Przycisk">
        /// Parametry przekazane do procedury:<br />
        /// * Przycisk - nazwa przycisku np. BtnDokumentSkaszuj<br />
        /// </param>
        public static void OdznaczPrzycisk(Kontrolki.BtnButton Przycisk)
        {
            Przycisk.Appearance.BackColor = System.Drawing.Color.White;
            Przycisk.Appearance.BackColor2 = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ButtonFace);
            Przycisk.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            // Returns the button to the application-wide skin, which undoes the highlight from
            // ZaznaczPrzycisk.
            Przycisk.LookAndFeel.UseDefaultLookAndFeel = true;
            // Hands the background back to the skin, so the colours set above have no effect while
            // this is false.
            Przycisk.Appearance.Options.UseBackColor = false;
            Przycisk.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
        }
        #endregion
    }
}
