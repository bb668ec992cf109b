// STAND-IN for the native MetaDraw drawing engine, not the engine: its picture buffers, loading and
// saving (its own MetaDraw form, and BMP, PNG, JPEG, GIF, TIFF through System.Drawing), the
// clipboard, export to a device context and image maps. Metafiles, DXF and device contexts need
// Windows or a CAD library: they are reported unsupported with a status.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WELRONEX.MetaDraw
{
	internal static partial class Module1
	{
		// The start of the stand-in's own MetaDraw form, and its clipboard format name
		private static readonly byte[] MD_MAGIC = Encoding.ASCII.GetBytes( "MDRAW41\0" );
		public const string CF_METADRAW = "MetaDraw Picture";

		// The amount of data in a picture: its objects and its raster
		public static int adx( CMDPicture p, int flags, DrawingSizes sel )
		{
			return (p == null) ? 0 : All( p.Objects ).Count() + ((p.Raster != null) ? 1 : 0);
		}
		public static int adx( uint hPic, int flags, DrawingSizes sel ) { return adx( adt( hPic ), flags, sel ); }

		// The picture of a handle, or null
		public static CMDPicture adt( uint hPic )
		{
			CMDPicture p;
			lock ( g_Pictures ) return g_Pictures.TryGetValue( hPic, out p ) ? p : null;
		}

		// A picture's data in its own type; returns the type, None when it has none
		public static int adu( CMDPicture p, out byte[] data )
		{
			data = null;
			if ( p == null || Encode( p.pOwner, p, p.Type, out data ) != MDS_OK ) return (int)PictureType.None;
			return (int)p.Type;
		}

		// Replaces PictureImage
		private static void SetImage( CMDrawWrapper w, CMDPicture p )
		{
			lock ( g_Pictures )
			{
				g_Pictures.Remove( (uint)w.hPicImage );
				w.hPicImage = 0;
				if ( p == null ) return;
				w.hPicImage = (int)g_NextPicture++;
				g_Pictures[(uint)w.hPicImage] = p;
			}
		}

		private static int Encode( CMDrawWrapper w, CMDPicture p, PictureType type, out byte[] data )
		{
			data = null;
			ImageFormat fmt;
			switch ( type )
			{
				case PictureType.MetaDraw:	data = MD_MAGIC.Concat( Snap( p ) ).ToArray(); return MDS_OK;
				case PictureType.Bitmap:	fmt = ImageFormat.Bmp; break;
				case PictureType.PNG:		fmt = ImageFormat.Png; break;
				case PictureType.JPEG:		fmt = ImageFormat.Jpeg; break;
				case PictureType.GIF:		fmt = ImageFormat.Gif; break;
				case PictureType.TIFF:		fmt = ImageFormat.Tiff; break;
				default:					return MDS_UNSUPPORTED;
			}
			MemoryStream ms = new MemoryStream();
			Bitmap b = (p.Objects.Count == 0 && p.Raster != null) ? p.Raster : Render( w, p );
			b.Save( ms, fmt );
			data = ms.ToArray();
			return MDS_OK;
		}

		private static int Decode( byte[] data, int type, out CMDPicture p )
		{
			p = null;
			if ( type == (int)PictureType.Metafile || type == (int)PictureType.EnhMetafile || type == (int)PictureType.DXF )
				return MDS_UNSUPPORTED;
			try
			{
				if ( data.Length >= MD_MAGIC.Length && data.Take( MD_MAGIC.Length ).SequenceEqual( MD_MAGIC ) )
				{
					p = Unsnap<CMDPicture>( data.Skip( MD_MAGIC.Length ).ToArray() );
					return MDS_OK;
				}
				using ( Image img = Image.FromStream( new MemoryStream( data ) ) )
				{
					Guid f = img.RawFormat.Guid;
					PictureType t = (f == ImageFormat.Png.Guid) ? PictureType.PNG : (f == ImageFormat.Jpeg.Guid) ? PictureType.JPEG :
						(f == ImageFormat.Gif.Guid) ? PictureType.GIF : (f == ImageFormat.Tiff.Guid) ? PictureType.TIFF :
						(f == ImageFormat.Bmp.Guid || f == ImageFormat.MemoryBmp.Guid) ? PictureType.Bitmap : PictureType.None;
					if ( t == PictureType.None ) return MDS_UNSUPPORTED;
					p = new CMDPicture { Raster = new Bitmap( img ), Type = t, OrigWidth = img.Width, OrigHeight = img.Height };
					return MDS_OK;
				}
			}
			catch ( Exception )
			{
				return MDS_BADFORMAT;
			}
		}

		// The picture of a source: the main one, PictureImage, the selected part (PictureClip), the
		// current object(s), or a picture buffer
		private static CMDPicture Source( CMDrawWrapper w, int src )
		{
			switch ( (PictureSource)src )
			{
				case PictureSource.Picture:		return w.pCurrentPicture;
				case PictureSource.PictureImage: return adt( (uint)w.hPicImage );
				case PictureSource.PictureClip:	return Picture( w, ActionTargets( w ) );
				case PictureSource.ByCurrent:	return Picture( w, Targets( w ) );
				case PictureSource.BackPicture:	return w.pBackPicture;
				case PictureSource.FillPattern:	return w.pFillPattern;
				default:						return w.pMouseCursor;
			}
		}

		// Saves a source as a picture type (Default: the PictureType property); returns the status
		public static int ada( CMDrawWrapper w, int src, int type, out byte[] data )
		{
			data = null;
			CMDPicture p = Source( w, src );
			if ( p == null ) return MDS_NOOBJECT;
			return Encode( w, p, (type == (int)PictureType.Default) ? (PictureType)w.mPictureType : (PictureType)type, out data );
		}

		// Loads a picture file into a destination; returns the status
		public static int adc( CMDrawWrapper w, string path, int dst, int type )
		{
			return File.Exists( path ) ? adb( w, File.ReadAllBytes( path ), dst, type ) : MDS_NOFILE;
		}

		// Loads picture data (null clears) into a destination; returns the status
		public static int adb( CMDrawWrapper w, byte[] data, int dst, int type )
		{
			CMDPicture p = null;
			if ( data != null )
			{
				int st = Decode( data, type, out p );
				if ( st != MDS_OK ) return st;
				p.pOwner = w;
			}
			switch ( (PictureSource)dst )
			{
				case PictureSource.Picture:
					w.pCurrentPicture = p ?? new CMDPicture { pOwner = w };
					w.pCurrent = null;
					w.pUndo.Clear(); w.pRedo.Clear();
					w.bPicChanged = 0;
					ApplyAutoScale( w );
					break;
				case PictureSource.PictureImage:
					SetImage( w, p );
					break;
				case PictureSource.PictureClip:
					if ( p == null ) { adf( w, ObjHandle.Selected ); break; }
					Mod( w );
					Insert( w, p );
					Fire( w, ChangeType.Added );
					break;
				case PictureSource.ByCurrent:
					if ( Targets( w ).Count == 0 ) return MDS_NOOBJECT;
					Bitmap b = (p != null) ? RasterOf( p ) : null;
					SetO( w, o => o.Image = b, ChangeType.Changed );
					break;
				case PictureSource.BackPicture:	w.pBackPicture = p; break;
				case PictureSource.FillPattern:	w.pFillPattern = p; break;
				default:
					w.pMouseCursor = p;
					agg( w, w.bCustom );
					break;
			}
			Inv( w );
			return MDS_OK;
		}

		// Inserts a picture's objects (or a picture object of its raster) into the main picture, selected
		internal static void Insert( CMDrawWrapper w, CMDPicture p )
		{
			List<MDObj> copy = CopyObjects( p.Objects );
			if ( p.Raster != null )
			{
				MDObj o = NewObject( w, ObjectTypes.Picture, new Point( p.Left, p.Top ), new Point( p.Left + p.Width, p.Top + p.Height ) );
				o.Image = p.Raster;
				copy.Add( o );
			}
			foreach ( MDObj o in All( w.pCurrentPicture.Objects ) ) o.Status &= ~(int)ObjStatus.Selected;
			foreach ( MDObj o in copy ) { o.Parent = null; o.Status |= (int)ObjStatus.Selected; }
			w.pCurrentPicture.Objects.AddRange( copy );
			w.pCurrent = copy.FirstOrDefault();
		}

		// The MouseCursor picture as a cursor, or null; made through an icon stream, which Mono's
		// cursors take too
		private static Cursor UserCursor( CMDrawWrapper w )
		{
			if ( w.pMouseCursor == null ) return null;
			MemoryStream ms = new MemoryStream();
			using ( Bitmap b = new Bitmap( RasterOf( w.pMouseCursor ), 32, 32 ) )
				Icon.FromHandle( b.GetHicon() ).Save( ms );
			ms.Position = 0;
			return new Cursor( ms );
		}

		// Draws the picture into a device context
		public static void aby( CMDrawWrapper w, int hDC )
		{
			using ( Graphics g = Graphics.FromHdc( new IntPtr( hDC ) ) )
			{
				CMDPicture p = w.pCurrentPicture;
				Draw( w, p, g, new Rectangle( 0, 0, p.OrigWidth, p.OrigHeight ), new MDMap( p, 0, 0, p.OrigWidth, p.OrigHeight ), true,
					((ExportFlags)w.mExportFlags & ExportFlags.Transparent) == 0 );
			}
		}

		// CopyToClipboard: the MetaDraw form under its own format name and a bitmap; returns what moved
		public static int acj( CMDrawWrapper w, int mask, int src )
		{
			if ( (mask & (int)ClipboardFormat.Clear) != 0 ) Clipboard.Clear();
			DataObject d = new DataObject();
			int moved = 0;
			byte[] data;
			if ( (mask & (int)ClipboardFormat.MetaDraw) != 0 && ada( w, src, (int)PictureType.MetaDraw, out data ) == MDS_OK )
			{
				d.SetData( CF_METADRAW, data );
				moved |= (int)ClipboardFormat.MetaDraw;
			}
			CMDPicture p = Source( w, src );
			if ( (mask & (int)ClipboardFormat.Bitmap) != 0 && p != null )
			{
				d.SetData( DataFormats.Bitmap, RasterOf( p ) );
				moved |= (int)ClipboardFormat.Bitmap;
			}
			if ( moved == 0 ) return 0;
			Clipboard.SetDataObject( d, true );
			// Only what the clipboard holds now has moved (Mono's clipboard carries no bitmaps)
			IDataObject r = Clipboard.GetDataObject();
			if ( r == null || !r.GetDataPresent( CF_METADRAW ) ) moved &= ~(int)ClipboardFormat.MetaDraw;
			if ( r == null || !r.GetDataPresent( DataFormats.Bitmap ) ) moved &= ~(int)ClipboardFormat.Bitmap;
			return moved;
		}

		// PasteFromClipboard: the first asked format present goes into the destination; returns it
		public static int aci( CMDrawWrapper w, int mask, int dst )
		{
			IDataObject d = Clipboard.GetDataObject();
			if ( d == null ) return 0;
			byte[] data = d.GetData( CF_METADRAW ) as byte[];
			if ( (mask & (int)ClipboardFormat.MetaDraw) != 0 && data != null && adb( w, data, dst, 0 ) == MDS_OK )
				return (int)ClipboardFormat.MetaDraw;
			Image img = d.GetData( DataFormats.Bitmap ) as Image;
			if ( (mask & (int)ClipboardFormat.Bitmap) == 0 || img == null ) return 0;
			MemoryStream ms = new MemoryStream();
			img.Save( ms, ImageFormat.Png );
			return (adb( w, ms.ToArray(), dst, 0 ) == MDS_OK) ? (int)ClipboardFormat.Bitmap : 0;
		}

		// CreateImageMap: an <area> for each visible object with a URL, in client coordinates
		public static char[] acf( CMDrawWrapper w, string name, int src )
		{
			CMDPicture p = Source( w, src ) ?? new CMDPicture();
			string strBase = rc( w.pszObjURLBase ), strTarget = rc( w.pszTargetFrame );
			MDMap m = ScreenMap( w );
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat( "<map name=\"{0}\">\n", WebUtility.HtmlEncode( name ) );
			foreach ( MDObj o in All( p.Objects ).Where( x => x.Visible && x.URL.Length > 0 ) )
			{
				Rectangle r = Bounds( o );
				sb.AppendFormat( "<area shape=\"rect\" coords=\"{0},{1},{2},{3}\" href=\"{4}\"", Math.Round( m.X( r.Left ) ),
					Math.Round( m.Y( r.Top ) ), Math.Round( m.X( r.Right ) ), Math.Round( m.Y( r.Bottom ) ), WebUtility.HtmlEncode( strBase + o.URL ) );
				if ( strTarget.Length > 0 ) sb.AppendFormat( " target=\"{0}\"", WebUtility.HtmlEncode( strTarget ) );
				sb.Append( ">\n" );
			}
			sb.Append( "</map>\n" );
			return re( sb.ToString() );
		}

		// ReadImageMap: the areas of the named map become rectangles with their URLs; returns how many
		public static int acg( CMDrawWrapper w, string html, string name, int dst )
		{
			Match map = Regex.Match( html, "<map\\s[^>]*name\\s*=\\s*\"" + Regex.Escape( WebUtility.HtmlEncode( name ) ) + "\"[^>]*>(.*?)</map>",
				RegexOptions.IgnoreCase | RegexOptions.Singleline );
			if ( !map.Success ) return 0;
			string strBase = rc( w.pszObjURLBase );
			MDMap m = ScreenMap( w );
			List<MDObj> added = new List<MDObj>();
			foreach ( Match a in Regex.Matches( map.Groups[1].Value, "<area\\s[^>]*>", RegexOptions.IgnoreCase ) )
			{
				Match c = Regex.Match( a.Value, "coords\\s*=\\s*\"\\s*(-?\\d+)\\s*,\\s*(-?\\d+)\\s*,\\s*(-?\\d+)\\s*,\\s*(-?\\d+)", RegexOptions.IgnoreCase );
				Match h = Regex.Match( a.Value, "href\\s*=\\s*\"([^\"]*)\"", RegexOptions.IgnoreCase );
				if ( !c.Success ) continue;
				int[] v = Enumerable.Range( 1, 4 ).Select( i => int.Parse( c.Groups[i].Value ) ).ToArray();
				MDObj o = NewObject( w, ObjectTypes.Rectangle, new Point( m.InvX( v[0] ), m.InvY( v[1] ) ), new Point( m.InvX( v[2] ), m.InvY( v[3] ) ) );
				string url = h.Success ? WebUtility.HtmlDecode( h.Groups[1].Value ) : "";
				o.URL = (strBase.Length > 0 && url.StartsWith( strBase )) ? url.Substring( strBase.Length ) : url;
				o.Status |= (int)ObjStatus.WebURL;
				added.Add( o );
			}
			if ( added.Count == 0 ) return 0;
			CMDPicture p = (dst == (int)PictureSource.PictureImage) ? adt( (uint)w.hPicImage ) : w.pCurrentPicture;
			if ( p == null ) { p = Picture( w, new List<MDObj>() ); SetImage( w, p ); }
			if ( p == w.pCurrentPicture ) Mod( w );
			p.Objects.AddRange( added );
			if ( p == w.pCurrentPicture ) { w.pCurrent = added[added.Count - 1]; w.bCurSelected = false; Fire( w, ChangeType.Added ); }
			Inv( w );
			return added.Count;
		}
	}	// Module1

}	// WELRONEX.MetaDraw namespace
