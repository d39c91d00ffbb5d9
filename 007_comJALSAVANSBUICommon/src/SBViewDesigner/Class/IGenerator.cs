namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    /// <summary>
    /// IGenerator 인터페이스를 상속하면 Element에 변경을 직접 가할 수 있음<br/>
    /// 대상 Element에 대한 정보를 가지고, object를 반환함
    /// </summary>
    public interface IGenerator
    {
        /// <summary>
        /// Takes target element information and returns the generated object.
        /// </summary>
        object Generate(object parameter);
    }
}
