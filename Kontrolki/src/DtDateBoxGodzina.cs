using System;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;


namespace Kontrolki
{
    /// <summary>
    /// Klasa odpowiedzialna za utworzenie pola z datą i godziną
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.DateTimePicker))]
    public class DtDateBoxGodzina : DtDateBox
    {
        /// <summary>
        /// Repozytorium właściwości
        /// </summary>
        private RepositoryItemDateEdit fProperties;

        /// <summary>
        /// Metoda służąca do tworzenia właściwości
        /// </summary>
        public DtDateBoxGodzina()
        {
            // Sets up a date editor repository item in the designer style, using BeginInit/EndInit
            // pairs.
            fProperties = new RepositoryItemDateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.fProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fProperties.VistaTimeProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // fProperties
            // 
            this.fProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            // Display, edit and mask formats share one pattern so typed text and shown text match.
            // Example: 5 March 2024 14:07 shows as 05.03.2024 14:07.
            this.fProperties.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
            this.fProperties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.fProperties.EditFormat.FormatString = "dd.MM.yyyy HH:mm";
            this.fProperties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.fProperties.Mask.EditMask = "dd.MM.yyyy HH:mm";
            // Assign copies this too, so the null input that DtDateBox allows is kept.
            this.fProperties.AllowNullInput = this.Properties.AllowNullInput;
            // fProperties is configured here and copied into the editor's properties below.
            this.fProperties.Name = "fProperties";
            // 
            // fProperties.VistaTimeProperties
            // 
            this.fProperties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});

            //EnterMoveNextControl
            this.EnterMoveNextControl = true;

            ((System.ComponentModel.ISupportInitialize)(this.fProperties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fProperties)).EndInit();
            this.Properties.Assign(this.fProperties);

            // false skips an immediate relayout; the layout runs on the next layout pass.
            this.ResumeLayout(false);
        }
 

    }
}
