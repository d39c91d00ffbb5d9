/*
 * Binds a WPF element to a model object whose Value property stands for that element's value. The
 * element's Tag holds ';'-separated name=value settings. The constructor parses the Tag into the
 * fields held in the Variables struct. It then picks the element's value dependency property and
 * binds it to this object, adding validation rules and a format converter. Input-restriction
 * regexes and editable ComboBox support are attached next, and Value is finally set to Default.
 * Value reads and writes go through GetValue and SetValue, which talk to the control directly when
 * IsCodeinValue is set and otherwise use the stored value.
 */
namespace com.JALSAVAN.WPF.AppCore.Models
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Controls;
    using System.Windows.Data;
    using com.JALSAVAN.WPF.AppCore.Behaviors;
    using com.JALSAVAN.WPF.AppCore.Class;
    using com.JALSAVAN.WPF.AppCore.Controls;
    using com.JALSAVAN.WPF.AppCore.Interface;
    using com.JALSAVAN.WPF.AppCore.Validations;
    using com.JALSAVAN.WPF.Themes.Language;
    using System.Windows.Controls.Primitives;


    public class ModelABControl : ModelBase
    {
        /// <summary>
        /// Everything depends on Key: SetBinding does nothing while it is empty, Field and
        /// ReturnValue fall back to it, and a Button's CommandBase is created with it.
        /// </summary>
        public string Key
        {
            get { return variables.Key; }
            set { variables.Key = value; }
        } // 반드시 없으면 안됨


        /// <summary>
        /// The getter may re-read the control through GetValue before returning. The setter goes
        /// through SetValue, which ignores values equal to the stored one.
        /// </summary>
        public dynamic Value
        {
            get
            {
                return GetValue();
            }
            set
            {
                SetValue(value);
            }
        }

        public string Msg
        {
            get { return variables.Msg; }
            set { variables.Msg = value; }
        } // Msg Box, Toast에 이용 될 Argument 를 받는다. 

        public string Default
        {
            get { return variables.Default; }
            set { variables.Default = value; }
        } // Default 값

        /// <summary>
        /// Falls back to Key when the Tag gives no value or an empty one.
        /// </summary>
        public string Field
        {
            get { return variables.Field; }
            set { variables.Field = value; }
        } // 값 이용시에 Data File에서 이용할 Column Name (Key 하고 다를 때 이용)

        /// <summary>
        /// Falls back to Key only when null, so an explicit empty entry stays empty. SetValue
        /// checks a ToggleButton when the new value equals this string.
        /// </summary>
        public string ReturnValue
        {
            get { return variables.ReturnValue; }
            set { variables.ReturnValue = value; }
        }

        public string[] Tags
        {
            get { return variables.Tags; }
            set { variables.Tags = value; }
        } // Tags

        /// <summary>
        /// Each entry is "Name" or "Name=argument". SetBinding turns NotNull, RangeLen, MinLen,
        /// MaxLen and RangeNumber into binding validation rules and skips any other name.
        /// </summary>
        public string[] Valid
        {
            get { return variables.Valid; }
            set { variables.Valid = value; }
        } // Rule (Validation)

        /// <summary>
        /// ApplyInputValid turns each entry into a regex set on the element through
        /// InputValidate.SetRegex.
        /// </summary>
        public string[] InputValid
        {
            get { return variables.InputValid; }
            set { variables.InputValid = value; }
        } // Input Validation, Rule (Control)

        /// <summary>
        /// Used as the binding's TargetNullValue when not null or empty; when read from the Tag it
        /// is always a string.
        /// </summary>
        public object NullValue
        {
            get { return variables.NullValue; }
            set { variables.NullValue = value; }
        }

        /// <summary>
        /// Built from "Format.*" Tag entries; SetBinding takes the binding's converter and
        /// StringFormat from it.
        /// </summary>
        public FormatItem Format
        {
            get { return variables.Format; }
            set { variables.Format = value; }
        }

        /// <summary>
        /// Only assigned for a Button that had no Command of its own.
        /// </summary>
        public CommandBase Command
        {
            get;
            set;
        }

        /// <summary>
        /// The element property the binding targets. It stays null when Key is empty, for Buttons,
        /// for IABControlValue elements and for element types not recognised. GetValue, SetValue
        /// and the type conversion in SetValue all check it.
        /// </summary>
        public DependencyProperty ValueDependencyProperty { get; set; }
        /// <summary>
        /// Bridge object used when the target cannot be bound directly: a PasswordBox, or an
        /// element already bound to another ModelABControl.
        /// </summary>
        public ValueAssist ValueAssist { get; set; }

        /// <summary>
        /// The order matters. The Tag must be parsed first, because SetBinding needs Key and
        /// ApplyInputValid needs InputValid. Value = Default comes last so the binding already
        /// exists to carry it to the element. Example: Tag "Key=Name;Default=abc" gives Key, Field
        /// and ReturnValue "Name" and an initial Value "abc".
        /// </summary>
        public ModelABControl(FrameworkElement el)
        {
            this.el = el;
            InitProperty();
            SetPropertyByTag(el);
            SetBinding(el);
            ApplyInputValid(el);
            InitControlExtension(el);
            //
            Value = Default;
        }

        public FrameworkElement el;
        /// <summary>
        /// True when the value has to be read from or written to the control in code: Selectors,
        /// PasswordBox, IABControlValue elements, or elements already data-bound before this object
        /// was built. While false, GetValue just returns the stored value.
        /// </summary>
        bool IsCodeinValue = false;

        /// <summary>
        /// Backing storage for the public properties. Because the setters assign through the field
        /// itself, they change this one struct instance in place.
        /// </summary>
        private struct Variables
        {
            internal string Key;
            internal dynamic Value;
            internal string Msg;
            internal string Default;
            internal string Field;
            internal string ReturnValue;
            internal string[] Tags;
            internal string[] Valid;
            internal string[] InputValid;
            internal object NullValue;
            internal FormatItem Format;
        }
        Variables variables = new Variables();

        #region InitProperty (초기화할 규칙또는 값이 있다면 넣어줌, 보통은 안넣어줘도 됨)

        private void InitProperty()
        {
        }
        #endregion

        #region SetPropertyByTag (Tags에 알맞은문자열이 있다면 Property로 넣어줌)

        /// <summary>
        /// Entries are split on ';' and each is cut at its first '=', so a value may itself contain
        /// '='. Names are trimmed and compared with IsSame. Example:
        /// "Key=Age;Valid=NotNull,RangeNumber=0-120" gives Key "Age" and Valid ["NotNull",
        /// "RangeNumber=0-120"].
        /// </summary>
        private void SetPropertyByTag(FrameworkElement el)
        {
            if (TypeHelper.IsNullEmpty(el.Tag)) return;
            string tagString = el.Tag.ToString();
            // Without an '=' or a passing IndexOfSame check for "key=", the method returns here,
            // before the Field and ReturnValue fallbacks below.
            if (!tagString.Contains("=") || !tagString.IndexOfSame("key=")) return;
            foreach (string tagEach in tagString.SplitDiv(";"))
            {
                if (tagEach.Contains("="))
                {
                    string key = tagEach.Substring(0, tagEach.IndexOf("=")).Trim();
                    string value = tagEach.Substring(tagEach.IndexOf("=") + 1).Trim();
                    if (key.IsSame("Key")) Key = value;
                    else if (key.IsSame("Msg")) Msg = value;
                    else if (key.IsSame("Default")) Default = value;
                    else if (key.IsSame("Field")) Field = value;
                    else if (key.IsSame("ReturnValue")) ReturnValue = value;
                    else if (key.IsSame("Tags") || key.IsSame("tag")) Tags = value.SplitDiv(","); //tag deprecated
                    else if (key.IsSame("Valid")) Valid = value.SplitDiv(",");
                    else if (key.IsSame("InputValid")) InputValid = value.SplitDiv(",");
                    else if (key.IsSame("NullValue")) NullValue = value;
                    else if (key.IndexOf(".") > 0)
                    {
                        // A dotted name is cut at its first dot. Only the "Format" head is
                        // handled, and other heads or unknown Format bodies are passed over
                        // without notice. An unknown name without a dot goes to
                        // WindowsHelper.MsgBox개발참조 instead.
                        string keyHead = key.Substring(0, key.IndexOf("."));
                        string keyBody = key.Substring(key.IndexOf(".") + 1);
                        if (keyHead.IsSame("Format"))
                        {
                            // Format is created on the first Format.* entry, so later entries add
                            // to the same item.
                            if (Format == null) Format = new FormatItem();
                            if (keyBody.IsSame("Type"))
                            {
                                // The name is looked up with "System." in front, so
                                // "Format.Type=Int32" yields System.Int32. A name that does not
                                // resolve throws, and the constructor fails with it.
                                Format.Type = System.Type.GetType("System." + value);
                                if (Format.Type == null) throw new Exception("Type Error");
                            }
                            else if (keyBody.IsSame("FormatSpecifier") || keyBody.IsSame("Specifier")) Format.FormatSpecifier = value;
                            else if (keyBody.IsSame("PreFix")) Format.Prefix = value;
                            else if (keyBody.IsSame("PostFix")) Format.Postfix = value;
                            else if (keyBody.IsSame("Regex")) Format.Regex = value;
                        }
                    }
                    else WindowsHelper.MsgBox개발참조("Auto Binding Control의 새로운 키워드");
                }
            }
            // Field falls back when null or empty, but ReturnValue only when null.
            if (Field.IsNullEmpty()) Field = Key;
            if (ReturnValue == null) ReturnValue = Key;
        }

        #endregion

        #region SetBinding 각 엘리먼트에 따라 Binding을 추가함.

        /// <summary>
        /// Builds one binding for the element's value property and applies it. If the element has
        /// no binding yet, the new one ties the property two-way to this.Value and updates on every
        /// change. If it already has one, its path, converter and mode are copied into a new
        /// binding. TargetNullValue, validation rules and Format are then layered on before
        /// SetBinding replaces the old binding.
        /// </summary>
        private void SetBinding(FrameworkElement el)
        {
            // Without a Key the element is left unbound and ValueDependencyProperty stays null.
            if (Key.IsNullEmpty()) return;
            DependencyProperty dp = GetDependencyPropertyByElement(el);
            if (dp != null)
            {
                ValueDependencyProperty = dp;
                // A binding already set on the element means the value can't be read back through
                // this object's Value, so later reads and writes go to the control.
                if (BindingOperations.IsDataBound(el, dp))
                {
                    IsCodeinValue = true;
                    var existingBinding = BindingOperations.GetBinding(el, dp);
                    // When the existing source is another ModelABControl, a ValueAssist is bound
                    // two-way to that source's path. dp is switched to ValueAssist.ValueProperty,
                    // so the final el.SetBinding targets that property rather than the control's
                    // own.
                    if (existingBinding.Source is ModelABControl)
                    {
                        ValueAssist = new ValueAssist(existingBinding.Source as ModelABControl, "Value");
                        dp = ValueAssist.ValueProperty;
                        BindingOperations.SetBinding(ValueAssist, ValueAssist.ValueProperty,
                            new Binding()
                            {
                                Path = existingBinding.Path,
                                Source = existingBinding.Source,
                                Mode = BindingMode.TwoWay
                            });
                    }

                }
                // Read from the original control property, not from dp, which may have been
                // switched above.
                var newBinding = BindingOperations.GetBinding(el, ValueDependencyProperty);
                Binding binding = new Binding();

                if (newBinding == null)
                {
                    binding.Path = new PropertyPath("Value");
                    binding.Source = this;
                    binding.Mode = BindingMode.TwoWay;
                    binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                }
                else if (newBinding.Source is ModelABControl)
                {
                    // Copies the source along with the path, so the rebuilt binding keeps pointing
                    // at the other ModelABControl.
                    binding = new Binding();
                    binding.Path = newBinding.Path;
                    binding.Source = newBinding.Source;
                    binding.Converter = newBinding.Converter;
                    binding.ConverterParameter = newBinding.ConverterParameter;
                    binding.NotifyOnTargetUpdated = true;
                    binding.Mode = newBinding.Mode;
                }
                else
                {
                    // No Source is copied here, so the rebuilt binding resolves its path against
                    // the element's DataContext, as WPF bindings without a source do.
                    binding.Path = newBinding.Path;
                    binding.Converter = newBinding.Converter;
                    binding.ConverterParameter = newBinding.ConverterParameter;
                    binding.NotifyOnTargetUpdated = true;
                    binding.Mode = newBinding.Mode;
                }
                // NotifyOnTargetUpdated is set only on the copied bindings, so this event is
                // raised only for elements that were bound before.
                el.TargetUpdated += new EventHandler<DataTransferEventArgs>(el_TargetUpdated);
                if (!NullValue.IsNullEmpty()) binding.TargetNullValue = NullValue;
                // Validation flags and the error handler are added only when at least one Valid
                // entry exists.
                if (Valid != null && Valid.Length > 0)
                {
                    binding.ValidatesOnDataErrors = true;
                    binding.ValidatesOnExceptions = true;
                    binding.NotifyOnValidationError = true;
                    foreach (var v in Valid)
                    {
                        string vKey; string vValue;
                        // Entries are parsed like Tag entries: a name alone, such as NotNull, gets
                        // a null argument.
                        if (v.IndexOf("=") > 0)
                        {
                            vKey = v.Substring(0, v.IndexOf("=")).Trim();
                            vValue = v.Substring(v.IndexOf("=") + 1).Trim();
                        }
                        else
                        {
                            vKey = v;
                            vValue = null;
                        }
                        if (vKey.IsSame("NotNull"))
                        {
                            binding.ValidationRules.Add(new ValidNotNull(binding));
                        }
                        else if (vKey.IsSame("RangeLen"))
                        {
                            // The argument must have the form "min-max". For example, "3-10" gives
                            // a length-range regex from 3 to 10, and a part that is not a number
                            // becomes 0.
                            string[] values = System.Text.RegularExpressions.Regex.Split(vValue, "-");
                            ValidationRuleRegex rule = new ValidationRuleRegex()
                            {
                                Regex = TypeHelper.c.Int(values[0], 0).GetRangeLength(TypeHelper.c.Int(values[1], 0)),
                                ErrorMessage = String.Format(Lang.Common_Value_RangeLen, values[0], values[1])
                            };
                            binding.ValidationRules.Add(rule);
                        }
                        else if (vKey.IsSame("MinLen"))
                        {
                            // MinLen=4 gives a regex from GetMinLength for 4, and the message is
                            // formatted with the raw argument text.
                            int min = TypeHelper.c.Int(vValue, 0);
                            ValidationRuleRegex rule = new ValidationRuleRegex()
                            {
                                Regex = min.GetMinLength(),
                                ErrorMessage = String.Format(Lang.Common_Value_MinLenArgs, vValue) //"{0}Char이상입니다"
                            };
                            binding.ValidationRules.Add(rule);
                        }
                        else if (vKey.IsSame("MaxLen"))
                        {
                            // The MaxLen message takes no argument, so the limit does not appear
                            // in it.
                            int max = TypeHelper.c.Int(vValue, 0);
                            ValidationRuleRegex rule = new ValidationRuleRegex()
                            {
                                Regex = max.GetMaxLength(),
                                ErrorMessage = Lang.Common_Value_MaxLen
                            };
                            binding.ValidationRules.Add(rule);
                        }
                        else if (vKey.IsSame("RangeNumber"))
                        {
                            // "0-120" gives Minimum 0 and Maximum 120 as doubles, and a part that
                            // is not a number becomes 0.
                            string[] values = System.Text.RegularExpressions.Regex.Split(vValue, "-");
                            ValidationRuleRangeNumber rule = new ValidationRuleRangeNumber()
                            {
                                Minimum = TypeHelper.c.Dbl(values[0], 0d),
                                Maximum = TypeHelper.c.Dbl(values[1], 0d),
                                ErrorMessage = String.Format(Lang.Common_Value_RangeValue, values[0], values[1])
                            };
                            binding.ValidationRules.Add(rule);
                        }
                    }

                    //https://msdn.microsoft.com/en-us/library/ms754030.aspx
                    //XAML에서는 선언적 바인딩을 떠나서, 에러 Handling에대한 Interface를 만들고, 컨트립롤은 이벤트를 Bubble 할 수 있다.
                    //이때에 Property에 Converter와 Rule을 설정해주면 편하다.
                    //Validation.ErrorTemplate 속성 또는 AddErrorHandler 메서드를 사용하여 오류를 처리합니다.
                    Validation.AddErrorHandler(this.el, ValidError);
                }
                // Applied last, so Format's converter replaces any converter copied from an
                // existing binding.
                if (Format != null)
                {
                    binding.Converter = Format.GetConverter();
                    binding.StringFormat = Format.FullRegex;
                }
                // Applying to the same property replaces the binding that was copied above.
                el.SetBinding(dp, binding);
            }
        }

        void el_TargetUpdated(object sender, DataTransferEventArgs e)
        {

        }

        /// <summary>
        /// Selector is checked before ItemsControl because every Selector is also an ItemsControl.
        /// Besides returning the property, this sets IsCodeinValue, creates a ValueAssist or a
        /// Button command as the element type requires. It returns null for Buttons,
        /// IABControlValue elements and types not listed.
        /// </summary>
        private DependencyProperty GetDependencyPropertyByElement(FrameworkElement el)
        {
            DependencyProperty dp = null;
            if (el is TextBox) dp = TextBox.TextProperty;
            else if (el is TextBlock) dp = TextBlock.TextProperty;
            else if (el is Label) dp = Label.ContentProperty;
            else if (el is Image) dp = Image.SourceProperty;
            else if (el is uListView) dp = uListView.DataTableProperty;
            else if (el is Selector)
            {
                // A Selector's value is handled in code through SelectedItem and ItemPairs, not
                // through SelectedValue.
                dp = Selector.SelectedValueProperty;
                IsCodeinValue = true;
            }
            else if (el is ItemsControl) dp = ItemsControl.ItemsSourceProperty;
            else if (el is ToggleButton) dp = ToggleButton.IsCheckedProperty;
            else if (el is IAutoBinding)
            {
                // The element names its own value property.
                IAutoBinding inf_Control = el as IAutoBinding;
                dp = inf_Control.GetValueProperty();
            }
            else if (el is IABControlValue || el is PasswordBox)
            {
                IsCodeinValue = true;

                // PasswordBox.Password is not a dependency property, so it cannot be bound. The
                // ValueAssist follows this.Value one-way, and PasswordChanged writes typed text
                // back into Value.
                if (el is PasswordBox)
                {
                    ValueAssist = new ValueAssist(this, "Password");
                    dp = com.JALSAVAN.WPF.AppCore.Class.ValueAssist.ValueProperty;
                    BindingOperations.SetBinding(ValueAssist, ValueAssist.ValueProperty,
                        new Binding()
                        {
                            Path = new PropertyPath("Value"),
                            Source = this,
                            Mode = BindingMode.OneWay
                        }
                    );
                    (el as PasswordBox).PasswordChanged += (a, b) =>
                    {
                        // The assignment goes through SetValue, whose equality checks stop the
                        // write from coming back around.
                        Value = (el as PasswordBox).Password;
                    };
                }
            }
            else if (el is Button)
            {
                Button btn = el as Button;
                // An existing command is kept. dp stays null in both cases, so SetBinding adds no
                // binding to a Button.
                if (btn.Command == null)
                {
                    Command = new CommandBase(this, Key);
                    btn.Command = Command;
                }
            }
            else WindowsHelper.MsgBox개발참조("Auto Binding Control의 EL");
            return dp;
        }
        #endregion

        /// <summary>
        /// When IsCodeinValue is set, the stored value is refreshed from the control first, in this
        /// order of preference: editable ComboBox text, Selector item, IABControlValue,
        /// ValueAssist, then the dependency property.
        /// </summary>
        public object GetValue()
        {
            if (IsCodeinValue)
            {
                // An editable ComboBox is checked before the general Selector case so that typed
                // text counts as the value.
                if (this.el is ComboBox && (this.el as ComboBox).IsEditable)
                {
                    variables.Value = (this.el as ComboBox).Text;
                }
                else if (this.el is Selector)
                {
                    object v = (this.el as Selector).SelectedItem;
                    // If the selected item is not an ItemPairs, null included, the stored value is
                    // left as it was.
                    if (v is ItemPairs)
                    {
                        variables.Value = (v as ItemPairs).Value;
                    }
                }
                else if (this.el is IABControlValue)
                {
                    variables.Value = (this.el as IABControlValue).ValueSource; // 아마도 getValue 를 호출해도 무방할듯..
                }
                else if (ValueAssist != null)
                {
                    variables.Value = ValueAssist.Value;
                }
                else if (ValueDependencyProperty != null)
                {
                    variables.Value = el.GetValue(ValueDependencyProperty);
                }
                else
                {
                    WindowsHelper.MsgBox개발참조("Control에서 Value를 가져오는방법");
                }
            }
            return variables.Value;
        }
        /// <summary>
        /// Skips values equal to the stored one both before and after conversion to the target
        /// property's type, so a value that only matches once converted is skipped too. Otherwise
        /// it stores the value, pushes it to the control when IsCodeinValue is set, checks a
        /// matching ToggleButton and raises the change notification.
        /// </summary>
        private void SetValue(dynamic value)
        {
            // A null value is never skipped by this check; the check after conversion covers it
            // when the stored value is not null.
            if (value != null && value.Equals(variables.Value)) return;
            if (ValueDependencyProperty != null)
            {
                value = TypeHelper.ConvertValueByType(ValueDependencyProperty.PropertyType, value);
            }
            if (variables.Value != null && variables.Value.Equals(value)) return;

            variables.Value = value;
            if (IsCodeinValue)
            {
                if (el is ComboBox && (el as ComboBox).IsEditable)
                {
                    (el as ComboBox).Text = value;
                }
                else if (el is Selector)
                {
                    // ItemPairs are selected directly, and any other value is looked up with
                    // SelectByIpValue.
                    if (value is ItemPairs)
                        (el as Selector).SelectedItem = value;
                    else
                        (el as Selector).SelectByIpValue((object)value); // SelectedValue 대체
                }
                else if (el is IABControlValue)
                {
                    (el as IABControlValue).ValueSource = value;
                }
                else if (el is PasswordBox)
                {
                    // Setting Password raises PasswordChanged, whose handler writes Value again,
                    // so an unchanged password is not set again.
                    if ((el as PasswordBox).Password.Equals(value) != true)
                    {
                        (el as PasswordBox).Password = value;
                    }
                }
                else if (ValueDependencyProperty != null)
                {
                    // The property is written only while it is data-bound.
                    if (BindingOperations.IsDataBound(el, ValueDependencyProperty))
                    {
                        TypeHelper.PropertyInfo.SetValue(el, ValueDependencyProperty, value);
                    }
                }
                else
                {
                    WindowsHelper.MsgBox개발참조("Control에서 Value를 설정하는방법");
                }

                // Keeps the bridge object in step with the value just written.
                if (ValueAssist != null) ValueAssist.Value = value;
            }

            // Only checks the button and never unchecks it. With ReturnValue defaulting to Key, a
            // ToggleButton with Tag "Key=Y" becomes checked when Value is set to "Y".
            if (ReturnValue != null && ReturnValue.Equals(value) && el is ToggleButton)
            {
                (el as ToggleButton).IsChecked = true;
            }
            // Raised after every accepted change, so a binding whose source is this object carries
            // the value to the element.
            NotifyPropertyChanged("Value");
        }

        #region Element의 ValidError를 ABControl에서 받음 (ErrorStyle을 Element에 적용하지 않고 ABControl에서 처리함.)
        /// <summary>
        /// Registered on the element only when Valid rules exist, and receives the validation
        /// errors raised by its binding.
        /// </summary>
        private void ValidError(object sender, ValidationErrorEventArgs e)
        {
            if (sender is ComboBox)
            {
                bool isEditable = (sender as ComboBox).IsEditable;
            }
        }

        #endregion

        #region InputValidate
        /// <summary>
        /// Each entry sets a regex on the element. MinLen and MaxLen take a number, with 0 for
        /// anything else, and other names are resolved with GetRegex. Example: Tag
        /// "InputValid=MaxLen=5" splits at its first '=' into the entry "MaxLen=5".
        /// </summary>
        private void ApplyInputValid(FrameworkElement el)
        {
            if (TypeHelper.IsNullEmpty(InputValid)) return;
            foreach (var i in InputValid)
            {
                string vKey; string vValue;
                if (i.IndexOf("=") > 0)
                {
                    vKey = i.Substring(0, i.IndexOf("=")).Trim();
                    vValue = i.Substring(i.IndexOf("=") + 1).Trim();
                }
                else
                {
                    vKey = i;
                    vValue = null;
                }
                if (vKey.IsSame("MinLen"))
                {
                    InputValidate.SetRegex(el, TypeHelper.c.Int(vValue, 0).GetMinLength());
                }
                else if (vKey.IsSame("MaxLen"))
                {
                    InputValidate.SetRegex(el, TypeHelper.c.Int(vValue, 0).GetMaxLength());
                }
                else
                {
                    InputValidate.SetRegex(el, vKey.GetRegex());
                }
            }
        }
        #endregion

        #region InitControlExtension
        /// <summary>
        /// Only editable ComboBoxes get the extra support, and the object made here is not kept in
        /// a field.
        /// </summary>
        private void InitControlExtension(FrameworkElement el)
        {
            if (el is ComboBox && (el as ComboBox).IsEditable)
            {
                new ControlExtension.EditableComboBoxSupport(el as ComboBox);
            }
        }
        #endregion
    }
}
