/*
 * Serializable name/value pair: GetObjectData stores the name under N and the value under V, and
 * the private constructor reads both back by those keys.
 */
using System;
using System.Runtime.Serialization;

namespace WELRONEX.MetaDraw
{
	[Serializable]
	internal class MDStreamData : ISerializable
	{
		string			m_strName;
		Object	 		m_objValue;

	// Constructors:

		MDStreamData( SerializationInfo pInfo, StreamingContext Context )
		{
			m_strName = pInfo.GetString( "N");
			// The value is read as Object, so it comes back as whatever serializable type was
			// stored.
			m_objValue = pInfo.GetValue( "V", typeof(Object) );		
		}

		public MDStreamData( string strName, Object objValue )
		{
			m_strName  = strName;
			m_objValue = objValue;
		}

	// Public Methods:

		public string Name()
		{
			return m_strName;
		}

		public Object Value()
		{
			return m_objValue;
		}

		public virtual void GetObjectData( SerializationInfo pInfo, StreamingContext Context )
		{
			pInfo.AddValue( "N", m_strName );
			pInfo.AddValue( "V", m_objValue );
		}

	}	// MDStreamData

}	// WELRONEX.MetaDraw namespace
