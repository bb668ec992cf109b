// STAND-IN for the native MetaDraw drawing engine, not the engine: the engine calls that the
// control makes for its window, its view settings, units, colours, strings and coordinates.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ModuleSupport;

namespace WELRONEX.MetaDraw
{
	// The mapping of logical picture coordinates to pixels, shared by agy, the painter and hit testing
	internal class MDMap
	{
		public double ox, oy, sx, sy;
		public int l, t;

		public MDMap( CMDPicture p, double x, double y, double cx, double cy )
		{
			l = p.Left; t = p.Top; ox = x; oy = y; sx = cx / p.Width; sy = cy / p.Height;
		}
		public float X( int v ) { return (float)(ox + (v - l) * sx); }
		public float Y( int v ) { return (float)(oy + (v - t) * sy); }
		public int InvX( int v ) { return (int)Math.Round( l + (v - ox) / sx ); }
		public int InvY( int v ) { return (int)Math.Round( t + (v - oy) / sy ); }
	}	// MDMap

	internal static partial class Module1
	{
		// Engine status codes (Win32 error numbers)
		public const int MDS_OK = 0, MDS_NOFILE = 2, MDS_BADFORMAT = 11, MDS_UNSUPPORTED = 50, MDS_NOOBJECT = 1168;

		// The engine's global picture handle table
		private static Dictionary<uint, CMDPicture> g_Pictures = new Dictionary<uint, CMDPicture>();
		private static uint g_NextPicture = 1;
		private static int g_NextHandle = 0x100;

		static Module1()
		{
			// The engine's clean-up of its global tables when the module unloads
			ModuleUninitializer._ModuleUninitializer.AddHandler( new EventHandler( ModuleCleanUp ) );
		}

		private static void ModuleCleanUp( object source, EventArgs e )
		{
			lock ( g_Pictures )
				g_Pictures.Clear();
		}

	// Window and sink

		// Attaches the engine to the control's window
		public static void ti( CMDrawWrapper w, int hWnd )
		{
			w.hWnd = hWnd;
			w.pWnd = Control.FromHandle( new IntPtr( hWnd ) );
			w.bDesign = (w.pWnd.Site != null && w.pWnd.Site.DesignMode) ? 1 : 0;
			using ( Graphics g = w.pWnd.CreateGraphics() ) { w.fDpiX = g.DpiX; w.fDpiY = g.DpiY; }
			w.iClientW = w.pWnd.ClientSize.Width; w.iClientH = w.pWnd.ClientSize.Height;
			ApplyAutoScale( w );
			agg( w, w.bCustom );
		}

		// Sets (or clears with null) the event sink
		public static void tj( CMDrawWrapper w, IEventSink pSink ) { w.pSink = pSink; }

		// The window is being destroyed
		public static void ahv( CMDrawWrapper w ) { w.hWnd = 0; w.pWnd = null; }

		// The window was resized: AutoScale follows it
		public static void ahy( CMDrawWrapper w )
		{
			if ( w.pWnd == null ) return;
			Size sz = w.pWnd.ClientSize;
			if ( w.bAutoScale == (int)AutoScaleMode.Resize && w.iClientW > 0 && w.iClientH > 0 )
			{
				w.iXSize = w.iXSize * sz.Width / w.iClientW;
				w.iYSize = w.iYSize * sz.Height / w.iClientH;
			}
			w.iClientW = sz.Width; w.iClientH = sz.Height;
			ApplyAutoScale( w );
			Inv( w );
		}

		// The window got the focus
		public static void ahx( CMDrawWrapper w ) { Inv( w ); }

		// End of the designer's initialisation
		public static void abr( CMDrawWrapper w ) { ApplyAutoScale( w ); Inv( w ); }

		// Repaints now
		public static void adi( CMDrawWrapper w )
		{
			if ( w.pWnd != null && w.bNoRepaint == 0 ) { w.pWnd.Invalidate(); w.pWnd.Update(); }
		}

		// Engine commands
		public static void ahd( CMDrawWrapper w, CVCommand cmd, int lParam )
		{
			if ( cmd == CVCommand.CVCOMMAND_REPAINT ) Inv( w );
		}

		// Shows the about box with the control's version
		public static void tk( CMDrawWrapper w )
		{
			MetaDraw pCtrl = w.pSink as MetaDraw;
			int iVer = (pCtrl != null) ? pCtrl.About : 0;
			using ( Form f = new Form() )
			{
				f.Text = "About MetaDraw";
				f.FormBorderStyle = FormBorderStyle.FixedDialog;
				f.StartPosition = FormStartPosition.CenterScreen;
				f.ClientSize = new Size( 260, 90 );
				Label l = new Label();
				l.Dock = DockStyle.Fill;
				l.TextAlign = ContentAlignment.MiddleCenter;
				l.Text = string.Format( "MetaDraw\nVersion {0}.{1}.{2}", iVer / 10000, iVer / 100 % 100, iVer % 100 );
				f.Controls.Add( l );
				f.ShowDialog();
			}
		}

		internal static void Inv( CMDrawWrapper w )
		{
			if ( w.pWnd != null && w.bNoRepaint == 0 ) w.pWnd.Invalidate();
		}

		internal static MDMap ScreenMap( CMDrawWrapper w )
		{
			return new MDMap( w.pCurrentPicture, w.iXOfs, w.iYOfs, w.iXSize * w.fZoom, w.iYSize * w.fZoom );
		}

		private static void ApplyAutoScale( CMDrawWrapper w )
		{
			if ( w.bAutoScale == (int)AutoScaleMode.FitToWindow && w.pWnd != null )
			{
				w.iXOfs = w.iYOfs = 0; w.fZoom = 1;
				w.iXSize = w.pWnd.ClientSize.Width; w.iYSize = w.pWnd.ClientSize.Height;
			}
			else if ( w.bAutoScale == (int)AutoScaleMode.Original )
			{
				w.fZoom = 1;
				w.iXSize = w.pCurrentPicture.OrigWidth; w.iYSize = w.pCurrentPicture.OrigHeight;
			}
		}

	// Units, colours and strings

		private static float PerInch( CMDrawWrapper w )
		{
			switch ( (ScaleUnits)w.mScaleUnits )
			{
				case ScaleUnits.Twips:			return 1440;
				case ScaleUnits.Points:			return 72;
				case ScaleUnits.Inches:			return 1;
				case ScaleUnits.Millimeters:	return 25.4f;
				case ScaleUnits.Centimeters:	return 2.54f;
				default:						return 0;
			}
		}

		// ScaleUnits to engine units (pixels) for X, and back (rn); ro and rp for Y
		public static int rm( CMDrawWrapper w, float v ) { float pi = PerInch( w ); return (int)Math.Round( pi == 0 ? v : v * w.fDpiX / pi ); }
		public static float rn( CMDrawWrapper w, int v ) { float pi = PerInch( w ); return pi == 0 ? v : v * pi / w.fDpiX; }
		public static int ro( CMDrawWrapper w, float v ) { float pi = PerInch( w ); return (int)Math.Round( pi == 0 ? v : v * w.fDpiY / pi ); }
		public static float rp( CMDrawWrapper w, int v ) { float pi = PerInch( w ); return pi == 0 ? v : v * pi / w.fDpiY; }

		// Color to a Win32 COLORREF, and back (rf)
		public static uint rg( Color c ) { return (uint)(c.R | (c.G << 8) | (c.B << 16)); }
		public static Color rf( uint c ) { return Color.FromArgb( (int)(c & 0xFF), (int)((c >> 8) & 0xFF), (int)((c >> 16) & 0xFF) ); }

		// The engine's wide strings to managed strings (rc), its narrow strings (rd), and a managed
		// string to an engine string (re)
		public static string rc( char[] s )
		{
			if ( s == null ) return null;
			int n = Array.IndexOf( s, '\0' );
			return new string( s, 0, n < 0 ? s.Length : n );
		}
		public static string rd( byte[] s )
		{
			if ( s == null ) return null;
			int n = Array.IndexOf( s, (byte)0 );
			return Encoding.Default.GetString( s, 0, n < 0 ? s.Length : n );
		}
		public static char[] re( string s ) { return (s + "\0").ToCharArray(); }

	// View settings

		// Redraw: 1 repaints after changes, 0 holds them back
		public static void agb( CMDrawWrapper w, int v ) { w.bNoRepaint = (v != 0) ? 0 : 1; Inv( w ); }

		// MousePointer: the control's cursor
		public static void agg( CMDrawWrapper w, int v )
		{
			w.bCustom = v;
			if ( w.pWnd != null ) w.pWnd.Cursor = PointerCursor( w, (MousePointer)v );
		}

		private static Cursor PointerCursor( CMDrawWrapper w, MousePointer mp )
		{
			switch ( mp )
			{
				case MousePointer.Arrow:	return Cursors.Arrow;
				case MousePointer.Cross:	return Cursors.Cross;
				case MousePointer.HBeam:	return Cursors.IBeam;
				case MousePointer.SizeNESW:	return Cursors.SizeNESW;
				case MousePointer.SizeNS:	return Cursors.SizeNS;
				case MousePointer.SizeNWSE:	return Cursors.SizeNWSE;
				case MousePointer.SizeWE:	return Cursors.SizeWE;
				case MousePointer.UpArrow:	return Cursors.UpArrow;
				case MousePointer.HourGlass: return Cursors.WaitCursor;
				case MousePointer.NoDrop:	return Cursors.No;
				case MousePointer.Size:
				case MousePointer.Move:		return Cursors.SizeAll;
				case MousePointer.HotSpot:	return Cursors.Hand;
				case MousePointer.Scroll:
				case MousePointer.ScrollAll: return Cursors.NoMove2D;
				case MousePointer.User:		return UserCursor( w ) ?? Cursors.Default;
				default:					return Cursors.Default;
			}
		}

		// AutoScale
		public static void agf( CMDrawWrapper w, int v ) { w.bAutoScale = v; ApplyAutoScale( w ); Inv( w ); }

		// ZoomFactor; with ZoomCentering the centre of the window stays on the same point
		public static float age( CMDrawWrapper w ) { return w.fZoom; }
		public static void agd( CMDrawWrapper w, float v )
		{
			if ( w.bZoomCenter != 0 && w.fZoom != 0 )
			{
				w.iXOfs = (int)Math.Round( w.iClientW / 2 - (w.iClientW / 2 - w.iXOfs) * v / w.fZoom );
				w.iYOfs = (int)Math.Round( w.iClientH / 2 - (w.iClientH / 2 - w.iYOfs) * v / w.fZoom );
			}
			w.fZoom = v;
			Inv( w );
		}

		// HotSpots
		public static void agc( CMDrawWrapper w, int v ) { w.bHotSpots = v; w.pHotSpot = null; }

		// Visible offsets and sizes in engine units
		public static int agu( CMDrawWrapper w ) { return w.iXOfs; }
		public static int agt( CMDrawWrapper w ) { return w.iYOfs; }
		public static int ags( CMDrawWrapper w ) { return w.iXSize; }
		public static int agr( CMDrawWrapper w ) { return w.iYSize; }
		public static void ahg( CMDrawWrapper w, int v, WHProperty prop )
		{
			switch ( prop )
			{
				case WHProperty.RPIC_XOFS:	w.iXOfs = v; Scrolled( w ); break;
				case WHProperty.RPIC_YOFS:	w.iYOfs = v; Scrolled( w ); break;
				case WHProperty.RPIC_XSIZE:	w.iXSize = v; break;
				case WHProperty.RPIC_YSIZE:	w.iYSize = v; break;
			}
			Inv( w );
		}

		internal static void Scrolled( CMDrawWrapper w )
		{
			if ( w.pSink != null ) w.pSink._Scroll();
			Inv( w );
		}

		// The logical picture rectangle
		public static int agq( CMDrawWrapper w ) { return w.pCurrentPicture.Left; }
		public static int agp( CMDrawWrapper w ) { return w.pCurrentPicture.Top; }
		public static int ago( CMDrawWrapper w ) { return w.pCurrentPicture.Width; }
		public static int agn( CMDrawWrapper w ) { return w.pCurrentPicture.Height; }
		public static void ahe( CMDrawWrapper w, int v, WHProperty prop )
		{
			CMDPicture p = w.pCurrentPicture;
			switch ( prop )
			{
				case WHProperty.OPIC_LEFT:		p.Left = v; break;
				case WHProperty.OPIC_TOP:		p.Top = v; break;
				case WHProperty.OPIC_WIDTH:		p.Width = v; break;
				case WHProperty.OPIC_HEIGHT:	p.Height = v; break;
			}
			Inv( w );
		}

		// The physical picture size in engine units
		public static int agm( CMDrawWrapper w ) { return w.pCurrentPicture.OrigWidth; }
		public static int agl( CMDrawWrapper w ) { return w.pCurrentPicture.OrigHeight; }
		public static void ahf( CMDrawWrapper w, int v, WHProperty prop )
		{
			if ( prop == WHProperty.OPIC_XSIZE ) w.pCurrentPicture.OrigWidth = v;
			else if ( prop == WHProperty.OPIC_YSIZE ) w.pCurrentPicture.OrigHeight = v;
			ApplyAutoScale( w );
			Inv( w );
		}

		// Logical coordinates to client pixels and back (INV_)
		public static int agy( CMDrawWrapper w, int sel, int v )
		{
			MDMap m = ScreenMap( w );
			switch ( (OBJ_COORD)sel )
			{
				case OBJ_COORD.X:		return (int)Math.Round( m.X( v ) );
				case OBJ_COORD.Y:		return (int)Math.Round( m.Y( v ) );
				case OBJ_COORD.INV_X:	return m.InvX( v );
				default:				return m.InvY( v );
			}
		}

		// Picture colours, gradient and back picture alignment
		public static void agk( CMDrawWrapper w, uint c ) { w.colPicBack = (int)c; Inv( w ); }
		public static void agj( CMDrawWrapper w, uint c ) { w.colPicBorder = (int)c; Inv( w ); }
		public static int aer( CMDrawWrapper w ) { return w.mGradient; }
		public static void aeq( CMDrawWrapper w, int v ) { w.mGradient = v; Inv( w ); }
		public static int aep( CMDrawWrapper w ) { return w.mBackAlign; }
		public static void aeo( CMDrawWrapper w, int v ) { w.mBackAlign = v; Inv( w ); }

		// EditMode
		public static void agv( CMDrawWrapper w, int v ) { w.mEditMode = v; w.bDown = false; }

		// MarkerSize in points
		public static float agi( CMDrawWrapper w ) { return w.fMarkerSize; }
		public static void agh( CMDrawWrapper w, float v ) { w.fMarkerSize = v; Inv( w ); }

		// MetaDC and Hpal: the handles are kept; drawing into them needs Windows
		public static void afz( CMDrawWrapper w, int v ) { w.hMetaDC = v; }
		public static void afx( CMDrawWrapper w, int v ) { w.hPal = v; }
	}	// Module1

}	// WELRONEX.MetaDraw namespace
