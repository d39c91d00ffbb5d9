/*
 * Customizes the base property grid in two ways: it swaps the default Brush editor for an inline
 * template from this assembly's resources, and it screens each value change against rules attached
 * to the property. The handler runs before a change is applied and reads string rules of the form
 * Name or Name=Limit from a ValidationAttribute. Setting IsHandled on the event arguments blocks
 * the change; MinValue and MaxValue also write the limit itself back to the property when it is
 * crossed. The first failing rule ends the check.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls.WpfPropertyGrid;
using com.JALSAVAN.WPF.AppCore.Class;
using System.Windows.Controls;
using com.JALSAVAN.WPF.Controls.Controls;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Controls
{
    public class PropertyGrid : uPropertyGrid
    {
        /// <summary>
        /// The resource URI is built from the assembly's simple name, the text before the first
        /// comma of FullName, so the dictionary resolves inside this assembly whatever it is
        /// called.
        /// </summary>
        public PropertyGrid()
        {
            // Editor for Brush
            ResourceDictionary resRc = new ResourceDictionary {
                Source = new System.Uri("pack://application:,,,/" + System.Reflection.Assembly.GetExecutingAssembly().FullName.Split(',')[0] + ";component/SBViewDesigner/Controls/RDPropertyGridEditors.xaml", System.UriKind.RelativeOrAbsolute)
            };
            // The existing Brush editor is removed before the template-based one is added, so only
            // the new editor serves Brush properties.
            TypeEditor brushEditor = this.Editors.FindTypeEditor(typeof(System.Windows.Media.Brush));
            this.Editors.Remove(brushEditor);
            TypeEditor typeEditor = new TypeEditor(typeof(Brush), resRc["BrushEditorInlineTemplate"] as DataTemplate);
            this.Editors.Add(typeEditor);

            // Validation Handler  
            this.PrePropertyValueChanged += new PropertyGrid.PrePropertyValueChangedEventHandler(PropertyGrid_PrePropertyValueChanged);
           

        }

        void PropertyGrid_PrePropertyValueChanged(ValueChangedArgs e)
        {
            var pAttrList = e.PropertyItem.Attributes.Cast<Attribute>();
            // GetType() == demands the exact ValidationAttribute type, so a derived attribute
            // class is ignored; only the first such attribute counts.
            var pAttr = pAttrList.Where(p => p.GetType() == typeof(com.JALSAVAN.WPF.AppCore.Class.ValidationAttribute)).FirstOrDefault() as com.JALSAVAN.WPF.AppCore.Class.ValidationAttribute;
            // if no property validation attribute, return. 
            if (pAttr == null)
            {
                return;
            }

            // Cancel change if not meeting validation rules 

            var newValue = e.NewValue;
            var oldValue = e.OldValue;
            // An unchanged non-null value skips validation; a null new value always goes on to the
            // rules.
            if (newValue != null && newValue.Equals(oldValue))
            {
                return;
            }

            foreach (string rule in pAttr.Rules)
            {                
                // A rule like "MaxLen=20" splits into first "MaxLen" and last "20"; a rule without
                // '=' leaves last null, and names matching none of the checks below have no
                // effect.
                string[] splitRule = rule.Split('=');
                string first = splitRule.ElementAt(0);
                string last = splitRule.Count() > 1 ? splitRule.ElementAt(1) : null;
             
                //Not Null 
                if (TypeHelper.IsSame(first, "NotNull"))
                {
                    // NotNull fails on null and on values TypeHelper.IsNullEmpty reports as empty.
                    if (newValue != null && !TypeHelper.IsNullEmpty(newValue))
                    {
                        continue;
                    }
                    else
                    {
                        e.IsHandled = true;
                        break;
                    }
                }

                // Min Length  
                if (TypeHelper.IsSame(first, "MinLen"))
                {
                    // Length checks use the text from TypeHelper.c.Str; e.g. "MinLen=3" blocks
                    // "ab" because 2 < 3.
                    if (TypeHelper.c.Str(newValue, "").Length >= TypeHelper.c.Int(last, 0))
                    {
                        continue;
                    }
                    else
                    {
                        e.IsHandled = true;
                        break;
                    }
                }

                // Max Length 
                if (TypeHelper.IsSame(first, "MaxLen"))
                {

                    // E.g. "MaxLen=5" blocks "abcdef", whose length is 6.
                    if (TypeHelper.c.Str(newValue, "").Length <= TypeHelper.c.Int(last, 0))
                    {
                        continue;
                    }
                    else
                    {
                        e.IsHandled = true;
                        break;
                    }
                }
 
                // Min Value  
                if (TypeHelper.IsSame(first, "MinValue"))
                {
                    double checkData;

                    // For a Thickness the smallest side is tested, so Left 4, Right 0, Top 2,
                    // Bottom 2 is checked as 0.
                    if (newValue is Thickness)
                    {
                        Thickness th = (Thickness)newValue;
                        Collection<double> list = new Collection<double>() { th.Left, th.Right, th.Top, th.Bottom };
                        checkData = list.Min();
                    }                  
                    else
                    {
                        checkData  = TypeHelper.c.Dbl(newValue, 0);
                    }
                   
                    // Check NaN 
                    if (double.IsNaN(checkData))
                    {
                        // NaN passes only when the rule list also holds a "NaN" entry, and then
                        // the minimum comparison is skipped for this rule.
                        if (TypeHelper.ContainSame(pAttr.Rules, "NaN"))
                        {                            
                            continue;
                        }
                        else
                        {
                            e.IsHandled = true;
                            break;
                        }
                    }

                    // Check Infinity  
                    if (double.IsInfinity(checkData))
                    {
                        // Infinity likewise passes only with an "Infinity" entry in the rules.
                        if (TypeHelper.ContainSame(pAttr.Rules, "Infinity"))
                        {                            
                            continue;
                        }
                        else
                        {
                            e.IsHandled = true;
                            break;
                        }
                    }

                    // MinValue 
                    if (checkData < TypeHelper.c.Dbl(last, 0))
                    {
                        // Below the limit the property is given the limit text and the incoming
                        // value is blocked: with "MinValue=0", a new value of -5 sets the property
                        // to "0".
                        e.PropertyItem.SetValue(last);
                        e.IsHandled = true;
                        break;
                    }
                    
                }
                
                //  Max Value
                if (TypeHelper.IsSame(first, "MaxValue"))
                {                    
                    double checkData;                    

                    if (e.NewValue is Thickness)
                    {
                        Thickness th = (Thickness)newValue;
                        Collection<double> list = new Collection<double>() { th.Left, th.Right, th.Top, th.Bottom };
                        // For a Thickness the largest side is tested against the maximum.
                        checkData = list.Max();
                    }
                    else
                    {
                        checkData = TypeHelper.c.Dbl(newValue, 0);
                    }

                    // Check NaN
                    if (double.IsNaN(checkData))
                    {
                        if (TypeHelper.ContainSame(pAttr.Rules, "NaN"))
                        {
                            continue;
                        }
                        else
                        {
                            e.IsHandled = true;
                            break;
                        }
                    }

                    // Check Infinity 
                    if (double.IsInfinity(checkData))
                    {
                        if (TypeHelper.ContainSame(pAttr.Rules, "Infinity"))
                        {
                            continue;
                        }
                        else
                        {
                            e.IsHandled = true;
                            break;
                        }
                    }

                    // Max Value 
                    if (checkData > TypeHelper.c.Dbl(last, 0))
                    {
                        // Mirror of the minimum case: with "MaxValue=100", 150 sets the property
                        // to "100" and is itself blocked.
                        e.PropertyItem.SetValue(last);
                        e.IsHandled = true;
                        break;
                    }                    
                }        
            }
        }
    }

}
