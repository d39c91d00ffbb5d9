using System.Windows;
using System.Windows.Controls.Primitives;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    /// <summary>
    /// 이동 시작 시점 이벤트 핸들러
    /// </summary>
    public delegate void MoveThumbDragStartedHandler(UIElement el, DragStartedEventArgs e);

    /// <summary>
    /// 이동 종료 시점 이벤트 핸들러
    /// </summary>
    public delegate void MoveThumbDragCompletedHandler(UIElement el, DragCompletedEventArgs e);

    /// <summary>
    /// 드래그 시작 시점에 사용하는 델리게이트.
    /// </summary>
    public delegate void ThumbDragStartedHandler(UIElement el, object sender, DragStartedEventArgs e);

    /// <summary>
    /// 드래그 종료 시점에 사용하는 델리게이트.
    /// </summary>
    public delegate void ThumbDragCompletedHandler(UIElement el, object sender, DragCompletedEventArgs e);

    /// <summary>
    /// 드래그 진행 시 호출 델리게이트.
    /// </summary>
    public delegate void ThumbMovedHandler(UIElement el, emThumbType thumbType, DragDeltaEventArgs e);

    /// <summary>
    /// 선택 상태 변경 시점 이벤트 핸들러
    /// </summary>
    public delegate void SelectedChangedHandler(UIElement el, bool IsSelected);
}
