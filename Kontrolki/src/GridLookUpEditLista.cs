/*
 * A grid lookup editor with its own registered repository item, an optional delete button that
 * clears the selection, and helpers that bind or set the edit value. The static constructor
 * registers the repository type before any instance is built. The instance constructor creates the
 * delete button, but the button joins the editor's buttons only once the editor loads. Its
 * visibility then follows PozwalUsunacWybor. Podlacz stores a source object and a property name,
 * then binds EditValue to them.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using System.Windows.Forms;

namespace Kontrolki
{
    /// <summary>
    /// Zmienia DxControl w lookupa 
    /// </summary>
    public class GridLookUpEditLista : GridLookUpEdit
    {
        public override string EditorTypeName
        {
            get { return "GridLookUpEditLista"; }
        }

        private bool _pozwalUsunacWybor;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit fProperties;
        private DevExpress.XtraGrid.Views.Grid.GridView fPropertiesView;
        /// <summary>
        /// Created in the constructor, but not in design mode, and added to Properties.Buttons only
        /// on load.
        /// </summary>
        private EditorButton _deleteButton;
        private object m_oObiekt;

        private string m_strPodlaczNazwaPola = "";

        public void Podlacz(Object Obiekt, String NazwaPola)
        {
            m_oObiekt = Obiekt;
            m_strPodlaczNazwaPola = NazwaPola;

            mPodlacz();
        }

        // Konstruktor // 

        static GridLookUpEditLista()
        {
            RepositoryItemGridLookUpEditLista
              .RegisterCustomRepository();
        }

        public GridLookUpEditLista()
        {
            // In design mode the grid view setup and the delete button creation are both skipped.
            if (DesignMode)
                return;

            InitializeComponent();
            this._deleteButton = new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete);
        }

        [ToolboxItem(true), DefaultValue(false)]
        public bool PozwalUsunacWybor
        {
            get { return _pozwalUsunacWybor; }
            set
            {
                // Null input is switched on whichever value is set; only the delete button's
                // visibility follows the value.
                Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
                _pozwalUsunacWybor = value;
                _deleteButton.Visible = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemGridLookUpEditLista Properties
        {
            get { return base.Properties as RepositoryItemGridLookUpEditLista; }
        }

        // DELETE BUTTON // 
        public event EventHandler WyborUsuniety;

        /// <summary>
        /// The base handler runs first, and the clearing steps run only for a Delete-kind button
        /// while deletion is allowed.
        /// </summary>
        protected override void OnClickButton(EditorButtonObjectInfoArgs
          buttonInfo)
        {
            base.OnClickButton(buttonInfo);

            // User hit delete action 

            if (buttonInfo.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete && PozwalUsunacWybor)
            {
                // A Standard-style text editor is hidden while the value and both text boxes are
                // cleared, and its style is restored afterwards.
                bool needResetStyle = Properties.TextEditStyle
                    == DevExpress.XtraEditors.Controls.TextEditStyles.Standard;

                if (needResetStyle)
                {
                    Properties.TextEditStyle
                        = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                }

                // Tak dla pweności  
                Text = string.Empty;
                EditValue = null;

                var textEdit = InnerControl as DevExpress.XtraEditors.TextBoxMaskBox;
                if (textEdit != null) textEdit.Clear();

                if (MaskBox != null) MaskBox.Clear();

                if (needResetStyle)
                {
                    Properties.TextEditStyle
                        = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                }

                // Focus returns to the editor before WyborUsuniety is raised, so handlers see an
                // empty, focused editor.
                Select();

                if (WyborUsuniety != null) WyborUsuniety(this, EventArgs.Empty);
            }
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();

            if (DesignMode) return;

            PrzygotujPrzyciski();
        }

        /// <summary>
        /// Does nothing unless both an object and a non-empty property name have been supplied
        /// through Podlacz.
        /// </summary>
        private void mPodlacz()
        {
            if (m_oObiekt != null && m_strPodlaczNazwaPola != null && m_strPodlaczNazwaPola != "")
            {
                // Clearing first leaves one binding after repeated calls, since WinForms rejects a
                // second binding on the same property.
                DataBindings.Clear();
                DataBindings.Add("EditValue", m_oObiekt, m_strPodlaczNazwaPola);
            }
        }

        public void UstawWartosc(int Wartosc)
        {
            EditValue = Wartosc;
        }
        
        private void PrzygotujPrzyciski()
        {
            // The Contains check keeps repeated loads from adding the button twice.
            if (!Properties.Buttons.Contains(this._deleteButton))
            {
                Properties.Buttons.Add(this._deleteButton);
            }

            // ustawiaj zawsze widoczność
            this._deleteButton.Visible = this.PozwalUsunacWybor;
        }

        /// <summary>
        /// Builds a repository item with a combo button, and a grid view that highlights whole
        /// focused rows and hides the group panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.fProperties = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.fPropertiesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.fProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fPropertiesView)).BeginInit();
            this.SuspendLayout();
            // 
            // fProperties
            // 
            this.fProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fProperties.Name = "fProperties";
            this.fProperties.View = this.fPropertiesView;
            // 
            // fPropertiesView
            // 
            this.fPropertiesView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.fPropertiesView.Name = "fPropertiesView";
            this.fPropertiesView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.fPropertiesView.OptionsView.ShowGroupPanel = false;
            ((System.ComponentModel.ISupportInitialize)(this.fProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fPropertiesView)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
