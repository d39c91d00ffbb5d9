/*
 * Walks a container's logical tree once, at construction, and wraps each element whose Tag carries
 * the key marker in a ModelABControl and an ABControl. While doing so, Add hooks the element's own
 * events so that selection, check and committed value changes are raised again with the element's
 * key, and it forwards the model's ExecuteCommand. After that, lookups, BindData, SetBindings,
 * ClearData and ValidateData all iterate this list, matching by Key or by the model's Field. Find
 * returns the first match, so when two controls share a key, only the earlier one is reachable by
 * key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Models;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    /// <summary>
    /// One auto-bound element: the element, its tag model and its key.
    /// </summary>
    public class ABControl
    {
        public ABControl(FrameworkElement element, ModelABControl model)
        {
            this.element = element;
            this.model = model;
        }

        public FrameworkElement element;
        public ModelABControl model;

        /// <summary>
        /// Add returns before creating an ABControl when the model's Key fails IsNullEmpty, so
        /// every collected control has passed that check.
        /// </summary>
        public string Key { get { return model.Key; } }

        /// <summary>
        /// Reads and writes go straight to the model; how the element itself follows a change is up
        /// to ModelABControl.
        /// </summary>
        public dynamic Value
        {
            get { return model.Value; }
            set { model.Value = value; }
        }
    }

    /// <summary>
    /// Auto-binding of a container: every element below it whose Tag holds "Key=..." gets a
    /// ModelABControl; values are read and written by key, and selection, check, value and
    /// command changes are raised with the key.
    /// </summary>
    public class ABControls : List<ABControl>
    {
        #region Delegates / Events
        public delegate void SelectionChangedHandler(ABControls abControls, ABControl abControl, string key, string display, object value, int selectedIndex);
        public delegate void CheckChangedHandler(ABControls abControls, ABControl abControl, string key, bool IsChecked);
        public delegate void ValueChangedCommitHandler(ABControls abControls, ABControl abControl, string key, object preValue, object newValue);
        public delegate void ExecuteCommandHandler(ModelBase mb, CommandBase cb, object parameter);

        public event SelectionChangedHandler SelectionChanged;
        public event CheckChangedHandler CheckChanged;
        public event ValueChangedCommitHandler ValueChangedCommit;
        public event ExecuteCommandHandler ExecuteCommand;
        #endregion

        /// <summary>
        /// Collect only checks that the Tag contains this marker through IndexOfSame; the key
        /// itself is read out by ModelABControl.
        /// </summary>
        private const string _TAG_KEY = "key=";

        public ABControls(FrameworkElement container)
        {
            // The container is passed as root, so it is collected even when it is itself a View.
            Collect(container, true);
        }

        public ABControls(FrameworkElement container, ModelBase model) : this(container)
        {
        }

        #region Build
        private void Collect(DependencyObject parent, bool isRoot)
        {
            // A nested View has its own handler, so its fields are not taken over.
            if (!isRoot && parent is View) return;

            // The return above comes before the child loop, so a nested View's whole subtree is
            // skipped, not just the View itself.
            FrameworkElement fe = parent as FrameworkElement;
            // Only a string Tag is inspected here, while GetTagItemValue reads any Tag through
            // ToString.
            if (fe != null && fe.Tag is string && ((string)fe.Tag).IndexOfSame(_TAG_KEY))
            {
                Add(fe);
            }

            foreach (object child in LogicalTreeHelper.GetChildren(parent))
            {
                // Logical children can be plain objects such as strings, so only dependency
                // objects are descended into.
                if (child is DependencyObject) Collect((DependencyObject)child, false);
            }
        }

        private void Add(FrameworkElement el)
        {
            ModelABControl model = new ModelABControl(el);
            // An element without a usable key gets no ABControl and none of the event hooks below.
            if (model.Key.IsNullEmpty()) return;
            ABControl abControl = new ABControl(el, model);
            base.Add(abControl);

            // The handler is checked when the model raises, so subscribers added after
            // construction still receive commands.
            model.ExecuteCommand += (mb, cb, parameter) =>
            {
                if (ExecuteCommand != null) ExecuteCommand(mb, cb, parameter);
            };

            // Selector and ToggleButton are exclusive branches, so an element gets either the
            // selection hook or the check hooks, never both.
            if (el is Selector)
            {
                (el as Selector).SelectionChanged += (s, e) =>
                {
                    // SelectionChanged is a routed event, so a selector nested inside this one
                    // (for example in an item template) bubbles its own changes up here; only the
                    // element's own changes are passed on.
                    if (e.OriginalSource != el) return;
                    Selector selector = el as Selector;
                    if (SelectionChanged != null)
                    {
                        SelectionChanged(this, abControl, abControl.Key, ItemPairs.GetDisplay(selector.SelectedItem), ItemPairs.GetValue(selector.SelectedItem), selector.SelectedIndex);
                    }
                };
            }
            else if (el is ToggleButton)
            {
                (el as ToggleButton).Checked += (s, e) => RaiseCheckChanged(abControl, true);
                (el as ToggleButton).Unchecked += (s, e) => RaiseCheckChanged(abControl, false);
            }

            // A text box commits on leaving focus rather than on each Value change. For example,
            // focus with "a", type "ab", then leave: (a, ab) is raised. Leaving with "a" unchanged
            // raises nothing.
            if (el is TextBox)
            {
                // The value is committed when the text box is left.
                object preValue = null;
                // preValue lives in this closure, one per text box, and is refreshed on every
                // focus.
                el.GotFocus += (s, e) => preValue = (el as TextBox).Text;
                el.LostFocus += (s, e) =>
                {
                    string newValue = (el as TextBox).Text;
                    if (!object.Equals(preValue, newValue)) RaiseValueChangedCommit(abControl, preValue, newValue);
                };
            }
            else
            {
                // lastValue starts from the value at Add time and only moves when a change is
                // raised. For example, Value 1 then 2 raises (1, 2); setting 2 again raises
                // nothing.
                object lastValue = model.Value;
                model.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName != "Value") return;
                    object newValue = model.Value;
                    if (object.Equals(lastValue, newValue)) return;
                    object preValue = lastValue;
                    lastValue = newValue;
                    RaiseValueChangedCommit(abControl, preValue, newValue);
                };
            }
        }

        private void RaiseCheckChanged(ABControl abControl, bool isChecked)
        {
            if (CheckChanged != null) CheckChanged(this, abControl, abControl.Key, isChecked);
        }

        private void RaiseValueChangedCommit(ABControl abControl, object preValue, object newValue)
        {
            if (ValueChangedCommit != null) ValueChangedCommit(this, abControl, abControl.Key, preValue, newValue);
        }
        #endregion

        #region Tag
        /// <summary>
        /// Value of "name=value" in the element's Tag ("Key=a;DefaultWidth=100"); null when
        /// absent.
        /// </summary>
        public static string GetTagItemValue(FrameworkElement el, string key)
        {
            if (el == null || el.Tag == null) return null;
            foreach (string item in el.Tag.ToString().SplitDiv(";"))
            {
                int idx = item.IndexOf("=");
                if (idx > 0 && item.Substring(0, idx).Trim().IsSame(key))
                {
                    return item.Substring(idx + 1).Trim();
                }
            }
            return null;
        }
        #endregion

        #region By key
        /// <summary>
        /// Value of the control with the key (null when there is none).
        /// </summary>
        public dynamic this[string key]
        {
            get { return GetValue(key); }
            // The cast to object makes the dynamic call bind to SetValue(string, object).
            set { SetValue(key, (object)value); }
        }

        private ABControl Find(string key)
        {
            // The first control whose key passes IsSame wins; later duplicates are never returned.
            return this.FirstOrDefault(p => p.Key.IsSame(key));
        }

        public bool ContainsKey(string key)
        {
            return Find(key) != null;
        }

        public FrameworkElement GetElement(string key)
        {
            ABControl abControl = Find(key);
            return abControl == null ? null : abControl.element;
        }

        public object GetValue(string key)
        {
            ABControl abControl = Find(key);
            // Value is dynamic, so it is cast to object to keep the conditional's type fixed. A
            // missing key gives null.
            return abControl == null ? null : (object)abControl.Value;
        }

        public void SetValue(string key, object value)
        {
            ABControl abControl = Find(key);
            if (abControl != null) abControl.Value = value;
        }

        /// <summary>
        /// A missing key hands null to the conversion together with defaultValue; Int, Dbl and Bool
        /// below do the same.
        /// </summary>
        public string Str(string key, string defaultValue = "")
        {
            return TypeHelper.c.Str(GetValue(key), defaultValue);
        }

        public int Int(string key, int defaultValue = 0)
        {
            return TypeHelper.c.Int(GetValue(key), defaultValue);
        }

        public double Dbl(string key, double defaultValue = 0.0)
        {
            return TypeHelper.c.Dbl(GetValue(key), defaultValue);
        }

        public bool Bool(string key)
        {
            return TypeHelper.c.Bool(GetValue(key));
        }

        public void IsEnabled(string key, bool isEnabled)
        {
            FrameworkElement el = GetElement(key);
            if (el != null) el.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Every control except the one with the given key.
        /// </summary>
        public IEnumerable<ABControl> Filter(string exceptKey)
        {
            // ToList gives a snapshot, so later changes to this list do not show in the result.
            return this.Where(p => !p.Key.IsSame(exceptKey)).ToList();
        }
        #endregion

        #region Data
        /// <summary>
        /// Fills the controls from a DataRow (column = Field) or an object's
        /// properties; controls without a matching source keep their value.
        /// </summary>
        public void BindData(object source)
        {
            if (source == null) return;
            foreach (ABControl abControl in this)
            {
                string field = abControl.model.Field;
                // A DataRow is checked before any property lookup. A missing column leaves the
                // control as it is, and DBNull becomes null.
                if (source is DataRow)
                {
                    DataRow dr = source as DataRow;
                    if (!dr.Table.Columns.Contains(field)) continue;
                    abControl.Value = dr[field] == DBNull.Value ? null : dr[field];
                }
                else if (TypeHelper.PropertyInfo.HasProperty(source, field))
                {
                    abControl.Value = TypeHelper.PropertyInfo.GetValue(source, field);
                }
            }
        }

        /// <summary>
        /// Keeps each control and the model property named like its Field in step, both ways.
        /// </summary>
        public void SetBindings(ModelBase model)
        {
            foreach (ABControl abControl in this)
            {
                ABControl ab = abControl;
                string field = ab.model.Field;
                if (!TypeHelper.PropertyInfo.HasProperty(model, field)) continue;

                // A null model value does not overwrite the control, so the control's current
                // value stays until the model changes.
                object modelValue = TypeHelper.PropertyInfo.GetValue(model, field);
                if (modelValue != null) ab.Value = modelValue;

                // One flag is shared by this control's pair of handlers. Without it, a control
                // change would write the model, the model's PropertyChanged would write the
                // control back, and so on. The handlers are never removed, so each SetBindings
                // call adds another pair.
                bool isUpdating = false;
                ab.model.PropertyChanged += (s, e) =>
                {
                    if (isUpdating || e.PropertyName != "Value") return;
                    isUpdating = true;
                    try { TypeHelper.PropertyInfo.SetValue(model, field, (object)ab.Value); }
                    finally { isUpdating = false; }
                };
                model.PropertyChanged += (s, e) =>
                {
                    if (isUpdating || e.PropertyName != field) return;
                    isUpdating = true;
                    try { ab.Value = TypeHelper.PropertyInfo.GetValue(model, field); }
                    finally { isUpdating = false; }
                };
            }
        }

        /// <summary>
        /// Puts every control (or only the one with the key) back to its Default.
        /// </summary>
        public void ClearData(string key = null)
        {
            foreach (ABControl abControl in this)
            {
                // A null key clears every control; otherwise only keys passing IsSame are cleared.
                if (key != null && !abControl.Key.IsSame(key)) continue;
                abControl.Value = abControl.model.Default;
            }
        }

        /// <summary>
        /// Pushes each bound value through its validation rules; failed keys carry the rule's
        /// message.
        /// </summary>
        public ValidReturnDataSet ValidateData()
        {
            ValidReturnDataSet result = new ValidReturnDataSet();
            foreach (ABControl abControl in this)
            {
                FrameworkElement el = abControl.element;
                DependencyProperty dp = abControl.model.ValueDependencyProperty;
                // Controls with no value dependency property, or no Valid set on the model, are
                // left out of the result entirely.
                if (dp == null || abControl.model.Valid == null) continue;

                BindingExpression be = el.GetBindingExpression(dp);
                // UpdateSource pushes the current value through the binding now, so its validation
                // rules run even if the binding would normally update later.
                if (be != null) be.UpdateSource();

                ValidReturnData vrd = new ValidReturnData();
                // A control that passes validation is added with only its Name set here.
                vrd.Name = abControl.Key;
                if (Validation.GetHasError(el))
                {
                    vrd.Return = false;
                    // All error messages are joined with CRLF; appending "" turns a null
                    // ErrorContent into an empty string.
                    vrd.Message = string.Join("\r\n", Validation.GetErrors(el).Select(p => p.ErrorContent + ""));
                }
                result.Add(vrd);
            }
            return result;
        }
        #endregion
    }
}
