using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace WELRONEX.MetaDraw
{
	// Drop-down editor of a [Flags] enum property: one check box a named flag
	public class EnumFlagsEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			IWindowsFormsEditorService pService = (provider != null) ?
				(IWindowsFormsEditorService)provider.GetService( typeof(IWindowsFormsEditorService) ) : null;
			if ( pService == null || value == null || !value.GetType().IsEnum )
				return value;

			Type tEnum = value.GetType();
			long lValue = Convert.ToInt64( value );
			CheckedListBox pList = new CheckedListBox();
			pList.CheckOnClick = true;
			pList.BorderStyle = BorderStyle.None;
			// Only the single-bit flags get a box; None, All and other combinations do not
			foreach ( string strName in Enum.GetNames( tEnum ) )
			{
				long lFlag = Convert.ToInt64( Enum.Parse( tEnum, strName ) );
				if ( lFlag > 0 && (lFlag & (lFlag - 1)) == 0 )
					pList.Items.Add( strName, (lValue & lFlag) == lFlag );
			}
			pService.DropDownControl( pList );

			long lResult = 0;
			foreach ( object pItem in pList.CheckedItems )
				lResult += Convert.ToInt64( Enum.Parse( tEnum, (string)pItem ) );
			pList.Dispose();
			return Enum.ToObject( tEnum, lResult );
		}
	}	// EnumFlagsEditor

}	// WELRONEX.MetaDraw namespace
