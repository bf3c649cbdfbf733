/*
 * Check box editor that binds its Checked state to one field of a caller-supplied object, turns
 * Enter into a Tab keystroke, and styles a separate label control. Setting Obiekt or
 * PodlaczNazwaPola, or calling Podlacz, rebinds through mPodlacz, which acts only once both an
 * object and a field name are set. The label ties into the focus handlers: its font shows whether
 * null is accepted, and a focus rectangle is painted on it while this editor has focus.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using Kontrolki.Interfejsy;


namespace Kontrolki
{
    [ToolboxBitmap(typeof(CheckBox))]
    public class ChCheckBox : DevExpress.XtraEditors.CheckEdit, IWalidowalna
    {
        #region Składowe
        /// <summary>
        /// Data source object for the Checked binding; while it is null, mPodlacz leaves any
        /// existing binding untouched.
        /// </summary>
        private object m_oObiekt;
        private string m_strPodlaczNazwaPola = "";
        private bool m_bCzyAkceptujeWartoscNull = true;
        private Control m_ctrlKontrolkaEtykiety = null;
        /// <summary>
        /// True only while the label is being invalidated, so mHandleCheckboxFocus returns at once
        /// if it is re-entered during that call.
        /// </summary>
        private bool m_bIgnoreHandleCheckboxFocus = false;
        private bool m_bEnterMoveNextControl;
        #endregion Składowe

        #region Konstrukcja
        public ChCheckBox()
            : base()
        {
            m_bEnterMoveNextControl = true;
            // The editor draws no caption text of its own.
            Properties.Caption = string.Empty;
        }
        #endregion Konstrukcja
        #region Właściwości
        
        [DefaultValue( true )]
        public bool EnterMoveNextControl
        {
            get
            {
                return m_bEnterMoveNextControl;
            }
            set
            {
                m_bEnterMoveNextControl = value;
            }
        }

        public void Podlacz( object Obiekt, string NazwaPola ) // musi być wywoływane po każdej zmianie obiektu w binding sourc
        {
            // Both fields are stored before the single mPodlacz call, so the binding is built from
            // the new pair rather than from the new object and the old field name.
            m_oObiekt = Obiekt;
            m_strPodlaczNazwaPola = NazwaPola;
            mPodlacz();
        }

        protected override void OnPreviewKeyDown( PreviewKeyDownEventArgs e )
        {
            if( m_bEnterMoveNextControl
                && e.KeyCode == Keys.Return )
            {
                try
                {
                    // Enter is replaced by a Tab keystroke so focus moves to the next control; any
                    // exception from SendKeys is swallowed, and base handling is skipped for this
                    // key.
                    SendKeys.Send( "{TAB}" );
                }
                catch( System.Exception )
                {
                }
            }
            else
            {
                base.OnPreviewKeyDown( e );
            }
        }

        protected override void OnKeyDown( KeyEventArgs e )
        {
            if( m_bEnterMoveNextControl
                && e.KeyCode == Keys.Return )
            {
                // Return is marked handled and base.OnKeyDown is skipped, matching
                // OnPreviewKeyDown, which already sent Tab for it.
                e.Handled = true;
            }
            else
            {
                base.OnKeyDown( e );
            }
        }

        [DefaultValue( "" )]
        [Category( "Data" )]
        public string PodlaczNazwaPola
        {
            get
            {
                return m_strPodlaczNazwaPola;
            }
            set
            {
                m_strPodlaczNazwaPola = value;
                mPodlacz();
            }
        }

        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public object Obiekt
        {
            get
            {
                return m_oObiekt;
            }
            set
            {
                m_oObiekt = value;
                mPodlacz();
            }
        }
        private void mPodlacz()
        {
            // Needs a non-null object and a non-empty field name; clearing first leaves exactly
            // one binding on the control, so a rebind replaces the old Checked binding.
            if( m_oObiekt != null && m_strPodlaczNazwaPola != null && m_strPodlaczNazwaPola != "" )
            {
                DataBindings.Clear();
                DataBindings.Add( "Checked", m_oObiekt, m_strPodlaczNazwaPola );
            }
        }

        #region CzyAkceptujeWartoscNull i KontrolkaEtykiety

        // są tu po to, żeby dodać wyświetlanie tego jako Optional w etykiecie

        public bool CzyAkceptujeWartoscNull
        {
            get
            {
                return m_bCzyAkceptujeWartoscNull;
            }
            set
            {
                m_bCzyAkceptujeWartoscNull = value;
                mOnCzyAkceptujeWartoscNullChange();
            }
        }

        public Control KontrolkaEtykiety
        {
            get
            {
                return m_ctrlKontrolkaEtykiety;
            }
            set
            {
                m_ctrlKontrolkaEtykiety = value;
                mOnCzyAkceptujeWartoscNullChange();
            }
        }

        protected override void OnInvalidated( InvalidateEventArgs e )
        {
            base.OnInvalidated( e );
            // This runs on every invalidation, so the focus rectangle on the label is redrawn
            // after each repaint request of this editor while it is focused.
            mHandleCheckboxFocus();
        }

        protected override void OnLostFocus( EventArgs e )
        {
            base.OnLostFocus( e );
            mHandleCheckboxFocus();
        }

        protected override void OnGotFocus( EventArgs e )
        {
            base.OnGotFocus( e );
            mHandleCheckboxFocus();
        }

        /// <summary>
        /// Draws a focus rectangle over the label's whole client area while this editor is focused;
        /// otherwise invalidates the label so it repaints without one. Does nothing when no label
        /// is set.
        /// </summary>
        private void mHandleCheckboxFocus()
        {
            if( m_bIgnoreHandleCheckboxFocus )
            {
                return;
            }
            if( m_ctrlKontrolkaEtykiety != null )
            {
                if( this.Focused )
                {
                    ControlPaint.DrawFocusRectangle( m_ctrlKontrolkaEtykiety.CreateGraphics(), m_ctrlKontrolkaEtykiety.ClientRectangle );
                }
                else
                {
                    // jest to po to, żeby odrysowało sie bez focus rectangle
                    try
                    {
                        m_bIgnoreHandleCheckboxFocus = true;
                        m_ctrlKontrolkaEtykiety.Invalidate();
                    }
                    finally
                    {
                        // The finally resets the flag even if Invalidate throws, so later focus
                        // changes are still handled.
                        m_bIgnoreHandleCheckboxFocus = false;
                    }
                }
            }
        }

        /// <summary>
        /// Regular font when null is accepted (the default true), bold otherwise; the new Font is
        /// built from the label's current one, so only the style changes. Both setters call this,
        /// so assigning a label applies the current style at once.
        /// </summary>
        private void mOnCzyAkceptujeWartoscNullChange()
        {
            if( m_ctrlKontrolkaEtykiety != null )
            {
                if( m_bCzyAkceptujeWartoscNull )
                {
                    m_ctrlKontrolkaEtykiety.Font = new Font( m_ctrlKontrolkaEtykiety.Font, FontStyle.Regular );
                }
                else
                {
                    m_ctrlKontrolkaEtykiety.Font = new Font( m_ctrlKontrolkaEtykiety.Font, FontStyle.Bold );
                }
            }
        }

        #endregion CzyAkceptujeWartoscNull i KontrolkaEtykiety

        #endregion Właściwości

        public void UstawWalidator( DXValidationProvider p_valProvider, ValidationRule p_vrRegula )
        {
            // Registers the rule with the given provider for this control; p_valProvider must not
            // be null.
            p_valProvider.SetValidationRule( this, p_vrRegula );
        }
    }
}
