using System;

namespace WELRONEX.MetaDraw
{
	// Marks the properties that SaveData writes and LoadData reads back
	[AttributeUsage(AttributeTargets.Property)]
	public class MDSerializableAttribute : Attribute
	{
	}	// MDSerializableAttribute

}	// WELRONEX.MetaDraw namespace
