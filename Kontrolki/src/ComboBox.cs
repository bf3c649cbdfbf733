/*
 * Combo box editors that bind to a caller's object, fill their items from a DataTable column and
 * turn Enter into Tab. The POS subclass enlarges fonts, drop-down rows and the button, and fixes
 * the editor size.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Kontrolki.Dialogi;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Controls;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(ComboBox))]
    public class CbeComboBoxEdit : DevExpress.XtraEditors.ComboBoxEdit
    {
        private bool _enterPrzenosiFocus = true;

        public void Podlacz( object Obiekt, string NazwaPola ) // musi być wywoływane po każdej zmianie obiektu w binding source
        {
            // Clearing first drops every existing binding, including one made by PodlaczIndex, so
            // only the last Podlacz or PodlaczIndex call stays in effect.
            DataBindings.Clear();
            DataBindings.Add( "EditValue", Obiekt, NazwaPola );
        }
        public void PodlaczIndex( object Obiekt, string NazwaPola ) // musi być wywoływane po każdej zmianie obiektu w binding source
        {
            DataBindings.Clear();
            DataBindings.Add( "SelectedIndex", Obiekt, NazwaPola );
        }

        public CbeComboBoxEdit()
        {
        }
        public void PowiazZKolumnaDataSeta( DataTable Tabela, string NazwaPolaWyswietlanego )
        {
            // Items are replaced, not appended; each row adds the ToString of the named column, so
            // duplicates stay and DBNull becomes an empty string. A column name the table lacks
            // makes the row indexer throw.
            Properties.Items.Clear();
            foreach( DataRow wiersz in Tabela.Rows )
            {
                Properties.Items.Add( wiersz[NazwaPolaWyswietlanego].ToString() );
            }
        }

        public bool EnterPrzenosiFocus
        {
            get { return _enterPrzenosiFocus; }
            set { _enterPrzenosiFocus = value; }
        }

        protected override void OnKeyDown( KeyEventArgs e )
        {
            if( e.KeyCode == Keys.Return && EnterPrzenosiFocus )
            {
                // Zapobiega bąbelkom w skutek wyjątku na nowych ComboBoxach
                try
                {
                    SendKeys.Send( "{TAB}" );
                }
                catch( System.Exception )
                {
                }
            }
            // Unlike ChCheckBox, base.OnKeyDown still runs after Tab is sent, including for
            // Return.
            base.OnKeyDown( e );
        }
    }

    public class CbeComboBoxEditPOS : CbeComboBoxEdit
    {
        public CbeComboBoxEditPOS():base()
        {
           this.Properties.Appearance.Font = new Font("Tahoma", 15.0F);
           this.Properties.Appearance.Options.UseFont = true;
           this.Properties.AppearanceDropDown.Font = new Font("Tahoma", 15.0F);
           this.Properties.AppearanceDropDown.Options.UseFont = true;
            this.Properties.DropDownItemHeight = 50;
           // With AutoHeight off, the fixed 52-pixel height set below takes effect instead of a
           // height derived from the font.
           this.Properties.AutoHeight = false;
            // Adds a 50-pixel-wide combo button that shows an image from the resources.
            this.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", 50, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Kontrolki.Properties.Resources.down_edited_48)});
            this.Properties.NullText = "";
            this.Size = new System.Drawing.Size(450, 52);
        }
    }
}
