/*
 * Extends CbComboBox with two extra editor buttons. Pressing a Combo-kind button resets the edited
 * value to a zero of the matching type. The target type comes from the EditValue binding first,
 * then from the Wartosc binding. Only when neither binding exists does it come from the runtime
 * type of the current EditValue. TypPola looks up the bound field's type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(System.Windows.Forms.ComboBox))]
    public class CbComboBoxNull : CbComboBox
    {
        public CbComboBoxNull():base()
        {
            this.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]{
                new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Right),
                new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo)});
            this.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(ButtonClickTaki);
            // Sets the base field so the popup does not open on its own; the DefaultValue(false)
            // attribute on AutoDisplayPopup matches this, so the designer does not serialize
            // false.
            this.m_bAutoDisplayPopup = false;
        }
        [System.ComponentModel.DefaultValue(false)]
        public override Boolean AutoDisplayPopup
        {
            get
            {
                return base.AutoDisplayPopup;
            }
            set
            {
                base.AutoDisplayPopup = value;
            }
        }
        /// <summary>
        /// Looks the bound field up case-insensitively in the binding manager's item properties.
        /// Failing that, it looks for a public property of that name on the data source's own type,
        /// and returns null if neither exists.
        /// </summary>
        private static Type TypPola(System.Windows.Forms.Binding DataBind)
        {
            PropertyDescriptor pd = DataBind.BindingManagerBase != null
                ? DataBind.BindingManagerBase.GetItemProperties().Find(DataBind.BindingMemberInfo.BindingField, true)
                : null;
            if (pd != null) return pd.PropertyType;
            System.Reflection.PropertyInfo pi = DataBind.DataSource.GetType().GetProperty(DataBind.BindingMemberInfo.BindingField);
            return pi != null ? pi.PropertyType : null;
        }
        void ButtonClickTaki(object sender, ButtonPressedEventArgs e)
        {
            // Disabled or read-only editors ignore every button click.
            if (this.Enabled == false || this.Properties.ReadOnly == true) return;
            if (e.Button.Kind == ButtonPredefines.Combo)
            {
                System.Windows.Forms.Binding DataBind = null;
                if (this.DataBindings["EditValue"] != null)
                {
                    DataBind = this.DataBindings["EditValue"];
                    Type T = TypPola(DataBind);
                    try
                    {
                        // Convert.ChangeType gives a zero of the field's type, e.g. 0m for a
                        // decimal; a DateTime field or a null type throws, and the catch sets null
                        // instead.
                        this.EditValue = Convert.ChangeType(0, T);
                    }
                    catch
                    {
                        this.EditValue = null;
                    }
                }
                else if (this.DataBindings["Wartosc"] != null)
                {
                    DataBind = this.DataBindings["Wartosc"];
                    Type T = TypPola(DataBind);
                    try
                    {
                        this.Wartosc = Convert.ChangeType(0, T);
                    }
                    catch
                    {
                        this.Wartosc = null;
                    }
                }
                else if(this.EditValue != null)
                {
                    Type T = this.EditValue.GetType();
                    // Boxing a zero of the current type keeps the value's type, so a long 5
                    // becomes (long)0 rather than an int 0; values of any other type are left
                    // unchanged.
                    if (T == typeof(Int64))
                    {
                        this.EditValue = (Int64)0;
                    }
                    else if (T == typeof(int))
                    {
                        this.EditValue = 0;
                    }
                    else if(T == typeof(Int16))
                    {
                        this.EditValue = (Int16)0;
                    }
                    else if (T == typeof(byte))
                    {
                        this.EditValue = (byte)0;
                    }
                }
            }
        }
    }
}
