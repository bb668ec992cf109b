using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;

namespace WELRONEX.MetaDraw
{
	// The About property's button in a PropertyGrid: it opens the about box of the edited control
	public class AboutPropEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			MetaDraw pCtrl = (context != null) ? context.Instance as MetaDraw : null;
			if ( pCtrl != null )
				pCtrl.ShowAboutBox();
			return value;
		}
	}	// AboutPropEditor

	// Shows the About property as "(About)" rather than its version number
	public class AboutPropConverter : TypeConverter
	{
		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			if ( destinationType == typeof(string) )
				return "(About)";
			return base.ConvertTo( context, culture, value, destinationType );
		}
	}	// AboutPropConverter

}	// WELRONEX.MetaDraw namespace
