using System;

namespace WELRONEX.MetaDraw
{
	// A picture taken from the engine: its type and its data in that type's form. It is
	// serialisable, so the designer and SaveData can carry it, and LoadPicture takes it back.
	[Serializable]
	public class MDPicture
	{
		private PictureType	m_Type;
		private byte[]		m_Data;

	// Constructors:

		// From the engine's current (main) picture
		internal MDPicture( CMDPicture pPicture )
		{
			m_Type = (PictureType)Module1.adu( pPicture, out m_Data );
		}

		// From an engine picture handle, such as the one of PictureImage
		internal MDPicture( uint hPicture ) : this( Module1.adt( hPicture ) )
		{
		}

	// Public Properties:

		public PictureType Type
		{
			get { return m_Type; }
		}

		internal byte[] Data
		{
			get { return m_Data; }
		}

	}	// MDPicture

}	// WELRONEX.MetaDraw namespace
