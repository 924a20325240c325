/*
 * Builds a text cell from the first value of a directory property. The value then passes through
 * up to three optional steps in a fixed order: regex replacement, composite formatting, then upper
 * or lower casing. Each step works on the output of the one before it.
 */
using System;
using System.DirectoryServices;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

using TrueLastLogon.Exporting.Database;

namespace TrueLastLogon.ActiveDirectory.Columns
{
	
	[Serializable]
	public class StringColumn : Column
	{
		#region Properties
		[XmlAttribute]
		public String RegexPattern { get; set; }
		
		[XmlAttribute]
		public String ReplaceBy { get; set; }
		
		[XmlAttribute]
		public String Format { get; set; }
		
		[XmlAttribute]
		public CharacterCasing CharacterCasing { get; set; }
		#endregion

		#region Column Implementation
		public override object GetValue(ResultPropertyValueCollection ldapProperty)
		{
			// A missing value or a null first value gives null. Values after the first are
			// ignored.
			if(ldapProperty.Count == 0 || ldapProperty[0] == null)
				return null;
			
			string propertyValue = ldapProperty[0].ToString();
			
			//Check RegEx capture properties
			if(!String.IsNullOrEmpty(RegexPattern) && ReplaceBy != null)
			{
				// This runs only when a pattern is set and ReplaceBy is not null, so an empty
				// ReplaceBy deletes the matches. Example: pattern ^CN=([^,]+),.* with $1 turns
				// CN=Sales,OU=X into Sales.
				propertyValue = Regex.Replace(propertyValue, RegexPattern, ReplaceBy);
			}
			
			//Check Format properties
			if(!String.IsNullOrEmpty(Format))
			{
				// Format may only refer to {0}. For example, Name: {0} gives Name: Sales, while a
				// {1} throws FormatException.
				propertyValue = String.Format(Format, propertyValue);
			}
			
			//Check for casing properties
			switch(this.CharacterCasing)
			{
				case CharacterCasing.Upper:
					propertyValue = propertyValue.ToUpper();
					break;
				case CharacterCasing.Lower:
					propertyValue = propertyValue.ToLower();
					break;
			}
			
			return propertyValue;
		}
		#endregion
	}
	
}
