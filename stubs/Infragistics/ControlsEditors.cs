// Stand-in for the Infragistics editor controls (Infragistics.Controls.Editors) that 012 and 016 touch:
// plain WPF controls that draw nothing of their own.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Infragistics.Documents;

namespace Infragistics.Controls.Editors
{
    public class DocumentViewBase : Control
    {
    }

    public class EditorDocumentView : DocumentViewBase
    {
        public TextDocumentSnapshot CurrentSnapshot { get; set; }
        public void MakeCaretPositionPreferredAfterNextLayout() { }
        public void VerifyLineWithCaretIsFullyInViewAfterNextLayout() { }
    }

    public class UndoCallbackHelper
    {
        public UndoCallbackHelper(TextLocation location, EditorDocumentView documentView) { }
        public void OnUndoExecuted() { }
    }
}

namespace Infragistics.Controls.Editors.Primitives
{
    public class EditorDocumentViewPresenter : Control
    {
        public DocumentViewBase DocumentView { get; set; }
    }
}

namespace Infragistics.Controls.Editors
{
    public class ColorPalette
    {
        public System.Collections.ObjectModel.ObservableCollection<Color> Colors { get; } = new System.Collections.ObjectModel.ObservableCollection<Color>();
    }

    public class XamColorPicker : Control
    {
        public int DerivedPalettesCount { get; set; }
        public ColorPalette RecentColorPalette { get; } = new ColorPalette();
    }
}
