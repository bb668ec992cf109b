/*
 * Builds an exception that carries an HRESULT in Code. A code whose upper 16 bits are zero becomes
 * 0x8004xxxx: 5 becomes 0x80040005. Other codes, negatives included, are kept as given.
 */
using System;

namespace WELRONEX.MetaDraw
{
	public class CMetaDrawException : Exception
	{
	public CMetaDrawException( int errCode, string msg ) 
		: base(msg)
		{
		if ( (errCode >> 16) == 0 )
			errCode |= unchecked( (int)0x80040000);
		HResult = errCode;
		}

	public int Code
		{
		get { return HResult; }
		}

	}	// CMetaDrawException
}	// WELRONEX.MetaDraw namespace
