/*
 * A disposable designer element that carries an IDsnProperty describing it.
 */
using System;
using System.Windows.Controls;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    public interface IDsnElement : IDisposable
    {
        IDsnProperty DsnProperty
        {
            get;
            set;
        }
    }
}
