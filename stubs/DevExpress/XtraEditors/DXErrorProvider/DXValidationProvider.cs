// Stand-in for DevExpress DXValidationProvider and validation rules (outside UI suite, not served here): only the members Back end calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }
    public enum ValidationMode { Default, Manual, Auto, Inherited }
    public enum ConditionOperator { None, Equals, NotEquals, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, BeginsWith, EndsWith, Contains, NotContains, Like, NotLike, IsBlank, IsNotBlank, AnyOf, NotAnyOf }

    /// <summary>A rule a control's value must meet; ErrorText/ErrorType are shown when it does not.</summary>
    public abstract class ValidationRuleBase
    {
        public string ErrorText { get; set; } = string.Empty;
        public ErrorType ErrorType { get; set; } = ErrorType.Default;
        public bool CaseSensitive { get; set; }

        public abstract bool Validate(Control control, object value);

        /// <summary>Null, DBNull and an empty or white string are blank.</summary>
        protected static bool CzyPusta(object p_wartosc)
        {
            return p_wartosc == null || p_wartosc == DBNull.Value || (p_wartosc is string && string.IsNullOrWhiteSpace((string)p_wartosc));
        }
    }

    /// <summary>A rule that a value is present: the base of the code's own rules.</summary>
    public class ValidationRule : ValidationRuleBase
    {
        public override bool Validate(Control control, object value) { return !CzyPusta(value); }
    }

    /// <summary>A rule comparing the value with Value1 (and Value2) by ConditionOperator.</summary>
    public class ConditionValidationRule : ValidationRule
    {
        public ConditionValidationRule() { }

        public ConditionValidationRule(string name, ConditionOperator conditionOperator) { ConditionOperator = conditionOperator; }

        public ConditionValidationRule(string name, ConditionOperator conditionOperator, object value1) : this(name, conditionOperator) { Value1 = value1; }

        public ConditionValidationRule(string name, ConditionOperator conditionOperator, object value1, object value2) : this(name, conditionOperator, value1) { Value2 = value2; }

        public ConditionOperator ConditionOperator { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }

        private int Porownaj(object a, object b)
        {
            if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string) && !(a is DateTime))
                return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            if (a is IComparable && b != null && a.GetType() == b.GetType()) return ((IComparable)a).CompareTo(b);
            return string.Compare(Convert.ToString(a), Convert.ToString(b), CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase);
        }

        public override bool Validate(Control control, object value)
        {
            string s = Convert.ToString(value) ?? string.Empty, s1 = Convert.ToString(Value1) ?? string.Empty;
            StringComparison cmp = CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
            switch (ConditionOperator)
            {
                case ConditionOperator.IsBlank: return CzyPusta(value);
                case ConditionOperator.IsNotBlank: return !CzyPusta(value);
                case ConditionOperator.None: return true;
            }
            if (CzyPusta(value)) return false;
            switch (ConditionOperator)
            {
                case ConditionOperator.Equals: return Porownaj(value, Value1) == 0;
                case ConditionOperator.NotEquals: return Porownaj(value, Value1) != 0;
                case ConditionOperator.Between: return Porownaj(value, Value1) >= 0 && Porownaj(value, Value2) <= 0;
                case ConditionOperator.NotBetween: return Porownaj(value, Value1) < 0 || Porownaj(value, Value2) > 0;
                case ConditionOperator.Less: return Porownaj(value, Value1) < 0;
                case ConditionOperator.Greater: return Porownaj(value, Value1) > 0;
                case ConditionOperator.GreaterOrEqual: return Porownaj(value, Value1) >= 0;
                case ConditionOperator.LessOrEqual: return Porownaj(value, Value1) <= 0;
                case ConditionOperator.BeginsWith: return s.StartsWith(s1, cmp);
                case ConditionOperator.EndsWith: return s.EndsWith(s1, cmp);
                case ConditionOperator.Contains: return s.IndexOf(s1, cmp) >= 0;
                case ConditionOperator.NotContains: return s.IndexOf(s1, cmp) < 0;
                // Like, NotLike, AnyOf and NotAnyOf fall to this branch and always pass in this
                // stub, while DevExpress tests them (a wildcard pattern, a list of values).
                default: return true;
            }
        }
    }

    public class ValidationFailedEventArgs : EventArgs
    {
        public ValidationFailedEventArgs(Control invalidControl, string errorText, ErrorType errorType, object invalidValue)
        {
            InvalidControl = invalidControl; ErrorText = errorText; ErrorType = errorType; InvalidValue = invalidValue;
        }

        public Control InvalidControl { get; private set; }
        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; }
        public object InvalidValue { get; private set; }
    }

    public delegate void ValidationFailedEventHandler(object sender, ValidationFailedEventArgs e);

    public class ValidationSucceededEventArgs : EventArgs
    {
        public ValidationSucceededEventArgs(Control validControl, object validValue) { ValidControl = validControl; ValidValue = validValue; }
        public Control ValidControl { get; private set; }
        public object ValidValue { get; private set; }
    }

    public delegate void ValidationSucceededEventHandler(object sender, ValidationSucceededEventArgs e);

    /// <summary>
    /// Runs the rules set on controls: Validate() checks each (BaseEdit by EditValue, others by Text), marks a failing
    /// control with its ErrorText and raises ValidationFailed/ValidationSucceeded. In Auto mode a control is checked
    /// when it validates on losing focus.
    /// </summary>
    public class DXValidationProvider : Component, ISupportInitialize
    {
        private readonly Dictionary<Control, ValidationRuleBase> m_reguly = new Dictionary<Control, ValidationRuleBase>();
        private readonly List<Control> m_bledne = new List<Control>();
        private readonly ErrorProvider m_bledy = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        private ValidationMode m_tryb = ValidationMode.Default;

        public DXValidationProvider() { }

        public DXValidationProvider(IContainer container) : this() { if (container != null) container.Add(this); }

        public void BeginInit() { }
        public void EndInit() { }

        public ContainerControl Owner { get; set; }

        public ValidationMode ValidationMode
        {
            get { return m_tryb; }
            set
            {
                if (m_tryb == value) return;
                bool bByloAuto = m_tryb == ValidationMode.Auto;
                m_tryb = value;
                foreach (Control c in m_reguly.Keys)
                {
                    if (bByloAuto) c.Validating -= Validating;
                    if (m_tryb == ValidationMode.Auto) c.Validating += Validating;
                }
            }
        }

        public event ValidationFailedEventHandler ValidationFailed;
        public event ValidationSucceededEventHandler ValidationSucceeded;

        public void SetValidationRule(Control control, ValidationRuleBase rule)
        {
            if (control == null) return;
            if (m_reguly.ContainsKey(control) && m_tryb == ValidationMode.Auto) control.Validating -= Validating;
            if (rule == null) { m_reguly.Remove(control); RemoveControlError(control); return; }
            m_reguly[control] = rule;
            if (m_tryb == ValidationMode.Auto) control.Validating += Validating;
        }

        public ValidationRuleBase GetValidationRule(Control control)
        {
            ValidationRuleBase r;
            return control != null && m_reguly.TryGetValue(control, out r) ? r : null;
        }

        /// <summary>Checks every control that has a rule; true when all pass.</summary>
        public bool Validate()
        {
            bool bWynik = true;
            foreach (Control c in new List<Control>(m_reguly.Keys))
                if (!Validate(c)) bWynik = false;
            return bWynik;
        }

        /// <summary>Checks one control against its rule.</summary>
        public bool Validate(Control control)
        {
            ValidationRuleBase regula = GetValidationRule(control);
            if (regula == null) return true;
            object wartosc = control is BaseEdit ? ((BaseEdit)control).EditValue : control.Text;
            if (regula.Validate(control, wartosc))
            {
                RemoveControlError(control);
                if (ValidationSucceeded != null) ValidationSucceeded(this, new ValidationSucceededEventArgs(control, wartosc));
                return true;
            }
            if (!m_bledne.Contains(control)) m_bledne.Add(control);
            // Every failure gets the same ErrorProvider icon here, because ErrorType only reaches
            // the ValidationFailed arguments; DevExpress picks the icon by ErrorType (information,
            // warning, critical).
            m_bledy.SetError(control, regula.ErrorText ?? string.Empty);
            if (ValidationFailed != null) ValidationFailed(this, new ValidationFailedEventArgs(control, regula.ErrorText, regula.ErrorType, wartosc));
            return false;
        }

        /// <summary>A control with a rule is validating (Auto mode): it may not be left while its value fails.</summary>
        protected virtual void Validating(object sender, CancelEventArgs e)
        {
            var c = sender as Control;
            if (c != null && !Validate(c)) e.Cancel = true;
        }

        public IList<Control> GetInvalidControls() { return m_bledne.AsReadOnly(); }

        public string GetError(Control control) { return m_bledy.GetError(control); }

        public void RemoveControlError(Control control)
        {
            m_bledne.Remove(control);
            m_bledy.SetError(control, string.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_bledy.Dispose();
            base.Dispose(disposing);
        }
    }
}
