using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Interface;
using System.Windows;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    /// <summary>
    /// 基础ViewModel
    /// </summary>
    public abstract class ViewModelBase : ModelBase, IViewModelBase
    {
        /// <summary>
        /// The view is stored at construction; InitViewModel can replace it later together with the
        /// model.
        /// </summary>
        public ViewModelBase(View view)
        {
            this.view = view;
        }
        /// <summary>
        /// 视图
        /// </summary>
        public View view { get; set; }
        /// <summary>
        /// 视图接口
        /// </summary>
        public IViewUI viewUI { get; set; }
        /// <summary>
        /// 数据
        /// </summary>
        public ModelBase model { get; set; }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="view"></param>
        /// <param name="model"></param>
        public void InitViewModel(View view, ModelBase model)
        {
            this.view = view;
            this.model = model;
        }
        /// <summary>
        /// 设置子Model
        /// </summary>
        /// <param name="model"></param>
        public virtual void SetSubModel(ModelBase model)
        {
        }
        /// <summary>
        /// 命令集合
        /// </summary>
        public ModelBase CommandSet { get; set; }
    }
}
