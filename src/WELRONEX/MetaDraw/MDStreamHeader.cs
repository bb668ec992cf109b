/*
 * Provides a serializable stream header: four version bytes, a property count, a reserved field
 * and a serial-number string, written and read under fixed key names. AssemblyVersionBinder
 * resolves types by type name alone.
 */
using System;
using System.Runtime.Serialization;

namespace WELRONEX.MetaDraw
{
	class AssemblyVersionBinder : SerializationBinder 
	{
		public override Type BindToType( string assemblyName, string typeName ) {
			// The assembly name is ignored. Type.GetType with an unqualified name searches only
			// the calling assembly and mscorlib, and returns null when the type is not there.
			return Type.GetType( typeName );
		}
	}

	[Serializable]
	internal class MDStreamHeader : ISerializable
	{
		private byte 	m_ubVerMajor;
		private byte 	m_ubVerMinor;
		private byte 	m_ubVerBuild;
		private byte 	m_ubRevision;
		private uint 	m_ulCount;
		private uint 	m_ulReserved;
		private string	m_strSerNum;

	// Constructors:

		MDStreamHeader( SerializationInfo pInfo, StreamingContext Context )
		{
			m_ubVerMajor = pInfo.GetByte( "VerMajor");
			m_ubVerMinor = pInfo.GetByte( "VerMinor");
			m_ubVerBuild = pInfo.GetByte( "VerBuild");
			m_ubRevision = pInfo.GetByte( "Revision");
			m_ulCount 	 = pInfo.GetUInt32( "PropCount");
			m_ulReserved = pInfo.GetUInt32( "Reserved");
			m_strSerNum  = pInfo.GetString( "SerNumber");
		}

		public MDStreamHeader( int lPropCount, string strSerNum)
		{
			m_ubVerMajor = 4;
			m_ubVerMinor = 1;
			m_ubVerBuild = 0;
			m_ubRevision = 0;
			// The cast is unchecked by default, so a negative count wraps: -1 becomes 4294967295.
			m_ulCount =  (uint)lPropCount;
			m_ulReserved = 0;
			m_strSerNum = strSerNum;
		}

	// Public Methods:

	public uint GetCount()
	{
		return m_ulCount;
	}
	 
	public virtual void GetObjectData( SerializationInfo pInfo, StreamingContext Context )
	{
		pInfo.AddValue("VerMajor", m_ubVerMajor);
		pInfo.AddValue("VerMinor", m_ubVerMinor);
		pInfo.AddValue("VerBuild", m_ubVerBuild);
		pInfo.AddValue("Revision", m_ubRevision);
		pInfo.AddValue("PropCount", m_ulCount);
		pInfo.AddValue("Reserved", m_ulReserved);
		pInfo.AddValue("SerNumber", m_strSerNum);
	}

	}	// MDStreamHeader

}	// WELRONEX.MetaDraw namespace
