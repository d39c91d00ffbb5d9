using System;
using System.Windows.Data;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.AppCore.Converters {
	/// <summary>
	/// Shows a value as whole-number percent text, scaled by the binding parameter (default 100):
	/// 0.25 reads "25%".
	/// </summary>
	public class ConvPersent : IValueConverter {

		public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture ) {
			decimal v = TypeHelper.c.Dec( value );
			decimal p = TypeHelper.c.Dec( parameter, 100 );
			decimal dv = v * p;

			return ( decimal.Round( dv, 0 ) + "%" );
		}

		public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture ) {
			decimal v = TypeHelper.c.Dec( value );

            
			// Inputs below 1, including zero and negatives, come back as 1 rather than being
			// divided.
			if( v >= 1 ) {
				return v / 100;
			} else
				return 1;
		}
	}
}
