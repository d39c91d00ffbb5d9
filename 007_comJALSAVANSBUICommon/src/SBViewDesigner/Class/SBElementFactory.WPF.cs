/*
 * Links a key to a generator object: GeneratorAttribute creates a SeriesGenerator or a
 * ConstantLineGenerator for its key, and each generator turns a Type parameter into default
 * settings.
 */
namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    using System;

    class GeneratorAttribute : Attribute
    {
        public enum emKey
        {
            SeriesTypes, SeriesTypesBasic, SeriesTypesCircle, ConstantLine
        }
        public GeneratorAttribute(emKey key)
        {
            // Only SeriesTypes and ConstantLine set Generator; SeriesTypesBasic and
            // SeriesTypesCircle leave it null.
            if (key == emKey.SeriesTypes)
            {
                this.Generator = new SeriesGenerator();
            }
            else if (key == emKey.ConstantLine)
            {
                this.Generator = new ConstantLineGenerator();
            }
        }

        public object Generator
        {
            get;
            private set;
        }
    }

    class SeriesGenerator : IGenerator
    {
        public object Generate(object parameter)
        {
            // A parameter that is not a Type reaches the call as null.
            return WPF.DevExpress.Controls.SeriesSettings.GetDefaultSeriesSettings(parameter as Type);
        }
    }

    class ConstantLineGenerator : IGenerator
    {
        public object Generate(object parameter)
        {
            return WPF.DevExpress.Controls.ConstantLineSettings.GetInstance(parameter as Type);
        }
    }
}
