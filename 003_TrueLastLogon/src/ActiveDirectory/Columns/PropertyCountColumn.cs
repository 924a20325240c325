/*
 * Reports how many values a directory property holds, as an Int32 number column, instead of
 * reading the values themselves.
 */
using System;
using System.DirectoryServices;

using TrueLastLogon.Exporting.Database;

namespace TrueLastLogon.ActiveDirectory.Columns
{
	
	[Serializable]
	public class PropertyCountColumn : Column
	{
		public PropertyCountColumn() : base()
		{
			this.DataType = typeof(Int32);
			this.DBType = DBColumnType.Number;
		}
		
		#region Column implementation
		public override object GetValue(ResultPropertyValueCollection ldapProperty)
		{
			// An empty collection gives 0 rather than null, so this column always has a number.
			return ldapProperty.Count;
		}
		#endregion
	}
	
}
