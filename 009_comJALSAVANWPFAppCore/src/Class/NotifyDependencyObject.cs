using System;
using System.ComponentModel;
using System.Windows;

namespace com.JALSAVAN.WPF.AppCore.Class
{
	/// <summary>
	///		Notified WPF Dependency Object Class includes Notify Dependency Property Changed
	/// </summary>
	public abstract class NotifyDependencyObject : DependencyObject, INotifyPropertyChanged
    {
		#region Public Events & Delegates

		public delegate void DependencyPropertyValueChangedHandler( object sender, DependencyPropertyChangedEventArgs e );

		/// <summary>
		///		  Notify propery changed event handler
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		///		  Notify propery changed event handler
		/// </summary>
		public event DependencyPropertyValueChangedHandler DependencyPropertyValueChanged;
		#endregion

		#region Public Methods & Functions

		/// <summary>
		///		Notify Property Changed
		/// </summary>
		/// <param name="propertyName"></param>
		public void NotifyPropertyChanged( string propertyName )
		{
			// Raising an event with no subscribers would throw.
			if ( null != PropertyChanged )
			{
				PropertyChanged( this, new PropertyChangedEventArgs( propertyName ) );
			}
		}

		/// <summary>
		///		Notify Property Changed
		/// </summary>
		/// <param name="propertyName"></param>
		public void NotifyPropertyChanged( string propertyName, object oldValue, object newValue )
		{
			if ( null != PropertyChanged )
			{
				// Listeners get the base argument type and must cast it back to read the old and
				// new values.
				PropertyChanged( this, new PropertyChangedExtendedEventArgs<object>( propertyName, oldValue, newValue ) );
			}
		}
		
		/// <summary>
		///		Notify All Property Changed
		/// </summary>
		public void NotifyAllPropertyChanged()
		{
			if ( null != PropertyChanged )
			{
				// An empty property name tells WPF bindings that every property on this object
				// changed, so all bound values refresh.
				PropertyChanged( this, new PropertyChangedEventArgs( string.Empty ) );
			}
		}

		/// <summary>
		///		Set property with changed event and notify
		/// </summary>
		/// <param name="targetObject"></param>
		/// <param name="propertyName"></param>
		/// <param name="value"></param>
		public void SetValueWithChangedEvent( object targetObject, string propertyName, object value )
		{
			// Read the old value before setting, or the notification would carry the new value as
			// both old and new.
			var prevValue = TypeHelper.PropertyInfo.GetValue( targetObject, propertyName );
			TypeHelper.PropertyInfo.SetValue( targetObject, propertyName, value );

			NotifyPropertyChanged( propertyName, prevValue, value );
		}

		#endregion

		#region Protected Methods & Functions

		protected override void OnPropertyChanged( DependencyPropertyChangedEventArgs e )
		{
			// Calling the base first keeps WPF's own change handling before listeners run.
			base.OnPropertyChanged( e );

			// Notify handler must be fired before object mapping event
			if ( null != DependencyPropertyValueChanged )
			{
				DependencyPropertyValueChanged( this, e );
			}
		}
		#endregion
    }
}
