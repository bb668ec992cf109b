// STAND-IN for the native MetaDraw drawing engine, not the engine: a plain System.Drawing painter
// that serves the screen, export and saving alike.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace WELRONEX.MetaDraw
{
	internal static partial class Module1
	{
		// Paints the window on WM_PAINT, through a bitmap when Repaint is Buffered
		internal static void Paint( CMDrawWrapper w )
		{
			if ( w.pWnd == null || w.bNoRepaint != 0 ) return;
			Size sz = w.pWnd.ClientSize;
			if ( sz.Width <= 0 || sz.Height <= 0 ) return;
			using ( Graphics g = Graphics.FromHwnd( w.pWnd.Handle ) )
			{
				if ( w.mRepaint != (int)RepaintType.Buffered )
				{
					PaintScreen( w, g, sz );
					return;
				}
				using ( Bitmap b = new Bitmap( sz.Width, sz.Height ) )
				{
					using ( Graphics gb = Graphics.FromImage( b ) ) PaintScreen( w, gb, sz );
					g.DrawImageUnscaled( b, 0, 0 );
				}
			}
		}

		private static void PaintScreen( CMDrawWrapper w, Graphics g, Size sz )
		{
			Rectangle rc = new Rectangle( Point.Empty, sz );
			Draw( w, w.pCurrentPicture, g, rc, ScreenMap( w ), false, true );
			// The frame that the window style bits ask for
			if ( (GetWindowLongW( w.hWnd, WindowsStyle.GWL_STYLE ) & WindowsStyle.WS_BORDER) != 0 )
				g.DrawRectangle( Pens.Black, 0, 0, sz.Width - 1, sz.Height - 1 );
			else if ( (GetWindowLongW( w.hWnd, WindowsStyle.GWL_EXSTYLE ) & WindowsStyle.WS_EX_CLIENTEDGE) != 0 )
				ControlPaint.DrawBorder3D( g, rc, Border3DStyle.Sunken );
		}

		// Renders a picture for export as the export settings say
		internal static Bitmap Render( CMDrawWrapper w, CMDPicture p )
		{
			ExportFlags f = (ExportFlags)w.mExportFlags;
			Size sz = new Size( p.OrigWidth, p.OrigHeight );
			MDMap m = new MDMap( p, 0, 0, p.OrigWidth, p.OrigHeight );
			if ( (f & ExportFlags.Visible) != 0 && w.pWnd != null && p == w.pCurrentPicture )
			{
				sz = w.pWnd.ClientSize;
				m = ScreenMap( w );
			}
			else if ( (f & ExportFlags.ExportRect) != 0 )
			{
				sz = new Size( w.iExportLeft + w.iExportWidth, w.iExportTop + w.iExportHeight );
				m = new MDMap( p, w.iExportLeft, w.iExportTop, w.iExportWidth, w.iExportHeight );
			}
			Rectangle clip = ((f & ExportFlags.Clipping) != 0) ? new Rectangle( w.iClipLeft, w.iClipTop, w.iClipWidth, w.iClipHeight ) : new Rectangle( Point.Empty, sz );
			Bitmap b = new Bitmap( Math.Max( clip.Width, 1 ), Math.Max( clip.Height, 1 ) );
			using ( Graphics g = Graphics.FromImage( b ) )
			{
				g.TranslateTransform( -clip.X, -clip.Y );
				Draw( w, p, g, new Rectangle( Point.Empty, sz ), m, true, (f & ExportFlags.Transparent) == 0 );
			}
			return b;
		}

		// A picture's own raster, or its rendering
		internal static Bitmap RasterOf( CMDPicture p )
		{
			return (p.Objects.Count == 0 && p.Raster != null) ? p.Raster : Render( p.pOwner, p );
		}

		private static RectangleF RectF( MDMap m, Rectangle r )
		{
			return RectangleF.FromLTRB( m.X( r.Left ), m.Y( r.Top ), m.X( r.Right ), m.Y( r.Bottom ) );
		}

		// Background, raster, back picture, grid, objects and border; on the screen the markers too.
		// An export calls the sink's _Export with Start, Process per object and Finish.
		internal static void Draw( CMDrawWrapper w, CMDPicture p, Graphics g, Rectangle area, MDMap m, bool bExport, bool bBackground )
		{
			RectangleF pr = RectangleF.FromLTRB( m.X( p.Left ), m.Y( p.Top ), m.X( p.Left + p.Width ), m.Y( p.Top + p.Height ) );
			if ( bBackground )
			{
				Color back = rf( (uint)w.colPicBack );
				GradientStyle gs = (GradientStyle)w.mGradient;
				if ( gs == GradientStyle.None || area.Width <= 0 || area.Height <= 0 )
					using ( Brush br = new SolidBrush( back ) ) g.FillRectangle( br, area );
				else
					using ( LinearGradientBrush br = new LinearGradientBrush( area, back, rf( (uint)w.colPicBorder ),
						(gs == GradientStyle.LeftToRight || gs == GradientStyle.CenterHorz) ? 0f : 90f ) )
					{
						if ( gs == GradientStyle.CenterHorz || gs == GradientStyle.CenterVert ) br.SetBlendTriangularShape( 0.5f );
						g.FillRectangle( br, area );
					}
			}
			if ( p.Raster != null ) g.DrawImage( p.Raster, pr );
			if ( w.pBackPicture != null && w.mBackAlign != (int)BackPictureAlignments.Hidden )
				DrawAligned( g, RasterOf( w.pBackPicture ), pr, w.mBackAlign );
			if ( w.sViewGrid == (short)GridView.Under ) DrawGrid( w, p, g, m );
			int n = 0;
			if ( bExport ) ExportEvent( w, p.Objects.Count, ExportState.Start );
			foreach ( MDObj o in p.Objects ) DrawObj( w, g, m, o, bExport, ref n );
			if ( bExport ) ExportEvent( w, n, ExportState.Finish );
			if ( w.sViewGrid == (short)GridView.Above ) DrawGrid( w, p, g, m );
			using ( Pen pen = new Pen( rf( (uint)w.colPicBorder ) ) ) g.DrawRectangle( pen, pr.X, pr.Y, pr.Width, pr.Height );
			if ( bExport ) return;
			float ms = w.fMarkerSize * w.fDpiX / 72;
			foreach ( MDObj o in All( p.Objects ).Where( x => x.Selected ) )
			{
				RectangleF r = RectF( m, Bounds( o ) );
				for ( int i = 0; i < 9; i++ )
					if ( i != 4 )
						g.FillRectangle( Brushes.Black, r.X + r.Width * (i % 3) / 2 - ms / 2, r.Y + r.Height * (i / 3) / 2 - ms / 2, ms, ms );
			}
		}

		private static ExportState ExportEvent( CMDrawWrapper w, int n, ExportState s )
		{
			if ( w.pSink != null ) w.pSink._Export( n, ref s );
			return s;
		}

		private static void DrawAligned( Graphics g, Bitmap b, RectangleF pr, int align )
		{
			if ( align == (int)BackPictureAlignments.Stretch )
				g.DrawImage( b, pr );
			else if ( align == (int)BackPictureAlignments.Tile )
				using ( TextureBrush br = new TextureBrush( b ) )
				{
					br.TranslateTransform( pr.X, pr.Y );
					g.FillRectangle( br, pr );
				}
			else
				g.DrawImage( b, pr.X + (align / 3) * (pr.Width - b.Width) / 2, pr.Y + (align % 3) * (pr.Height - b.Height) / 2, b.Width, b.Height );
		}

		private static void DrawGrid( CMDrawWrapper w, CMDPicture p, Graphics g, MDMap m )
		{
			if ( w.iViewWidth <= 0 || w.iViewHeight <= 0 || w.iViewWidth * m.sx < 2 || w.iViewHeight * m.sy < 2 ) return;
			using ( Pen pen = new Pen( rf( (uint)w.colViewColor ) ) )
			using ( Brush br = new SolidBrush( pen.Color ) )
			{
				GridStyle gs = (GridStyle)w.sViewType;
				pen.DashStyle = (gs == GridStyle.Dotted) ? DashStyle.Dot : (gs == GridStyle.Dashed) ? DashStyle.Dash : DashStyle.Solid;
				float t = m.Y( p.Top ), b = m.Y( p.Top + p.Height ), l = m.X( p.Left ), r = m.X( p.Left + p.Width );
				for ( int x = p.Left; x <= p.Left + p.Width; x += w.iViewWidth )
				{
					if ( gs != GridStyle.Dots ) { g.DrawLine( pen, m.X( x ), t, m.X( x ), b ); continue; }
					for ( int y = p.Top; y <= p.Top + p.Height; y += w.iViewHeight )
						g.FillRectangle( br, m.X( x ), m.Y( y ), 1, 1 );
				}
				if ( gs != GridStyle.Dots )
					for ( int y = p.Top; y <= p.Top + p.Height; y += w.iViewHeight )
						g.DrawLine( pen, l, m.Y( y ), r, m.Y( y ) );
			}
		}

		private static void DrawObj( CMDrawWrapper w, Graphics g, MDMap m, MDObj o, bool bExport, ref int n )
		{
			if ( !o.Visible && w.bInvisible == 0 ) return;
			if ( bExport && ExportEvent( w, ++n, ExportState.Process ) == ExportState.Skip ) return;
			foreach ( MDObj c in o.Children ) DrawObj( w, g, m, c, bExport, ref n );
			if ( o.IsContainer || o.Attr == null ) return;
			RectangleF r = RectF( m, Bounds( o ) );
			GraphicsState gs = g.Save();
			if ( o.Rotation != 0 )
			{
				g.TranslateTransform( r.X + r.Width / 2, r.Y + r.Height / 2 );
				g.RotateTransform( -o.Rotation );
				g.TranslateTransform( -(r.X + r.Width / 2), -(r.Y + r.Height / 2) );
			}
			if ( o.Shadow != (short)ObjShadow.None )
			{
				int alpha = (o.Shadow == (short)ObjShadow.Light) ? 80 : (o.Shadow == (short)ObjShadow.Normal) ? 160 : 255;
				Color sc = Color.FromArgb( alpha, rf( o.ShadowColor ) );
				g.TranslateTransform( o.ShadowX, o.ShadowY );
				using ( Pen sp = new Pen( sc, Math.Max( o.Attr.LineWidth, 1 ) ) )
				using ( Brush sb = new SolidBrush( sc ) )
					Shape( g, m, o, r, sp, sb, sb );
				g.TranslateTransform( -o.ShadowX, -o.ShadowY );
			}
			using ( Pen pen = LinePen( o.Attr ) )
			using ( Brush fill = FillBrush( w, o.Attr, r ) )
			using ( Brush text = new SolidBrush( rf( o.Attr.TextColor ) ) )
				Shape( g, m, o, r, pen, fill, text );
			g.Restore( gs );
		}

		private static Pen LinePen( MDAttr a )
		{
			LineStyle ls = (LineStyle)(a.LineStyle & 0xF);
			if ( ls == LineStyle.Null ) return null;
			Pen pen = new Pen( rf( a.LineColor ), a.LineWidth );
			pen.DashStyle = (ls == LineStyle.Dash) ? DashStyle.Dash : (ls == LineStyle.Dot) ? DashStyle.Dot :
				(ls == LineStyle.DashDot) ? DashStyle.DashDot : (ls == LineStyle.DashDotDot) ? DashStyle.DashDotDot : DashStyle.Solid;
			return pen;
		}

		private static Brush FillBrush( CMDrawWrapper w, MDAttr a, RectangleF r )
		{
			Color fc = rf( a.FillColor ), bc = (a.BackStyle == (int)BackStyle.Opaque) ? rf( a.BackColor ) : Color.Transparent;
			switch ( (FillStyle)a.FillStyle )
			{
				case FillStyle.Solid:		return new SolidBrush( fc );
				case FillStyle.Horizontal:	return new HatchBrush( HatchStyle.Horizontal, fc, bc );
				case FillStyle.Vertical:	return new HatchBrush( HatchStyle.Vertical, fc, bc );
				case FillStyle.FDiagonal:	return new HatchBrush( HatchStyle.ForwardDiagonal, fc, bc );
				case FillStyle.BDiagonal:	return new HatchBrush( HatchStyle.BackwardDiagonal, fc, bc );
				case FillStyle.Cross:		return new HatchBrush( HatchStyle.Cross, fc, bc );
				case FillStyle.DiagCross:	return new HatchBrush( HatchStyle.DiagonalCross, fc, bc );
				case FillStyle.Pattern:		return (w.pFillPattern != null) ? new TextureBrush( RasterOf( w.pFillPattern ) ) : null;
				case FillStyle.Gradient:	return (r.Width > 0 && r.Height > 0) ? new LinearGradientBrush( r, fc, rf( a.BackColor ), 0f ) : null;
				default:					return null;
			}
		}

		// Line-like types as lines, ellipse-like as ellipses, text as text, images as images, the rest as rectangles
		private static void Shape( Graphics g, MDMap m, MDObj o, RectangleF r, Pen pen, Brush fill, Brush text )
		{
			switch ( o.Type )
			{
				case ObjectTypes.Line:
				case ObjectTypes.DimLine:
				case ObjectTypes.Polyline:
				case ObjectTypes.Bezier:
				case ObjectTypes.Link:
				case ObjectTypes.PolyLink:
					if ( pen == null ) break;
					PointF a = new PointF( m.X( o.X1 ), m.Y( o.Y1 ) ), b = new PointF( m.X( o.X2 ), m.Y( o.Y2 ) );
					g.DrawLine( pen, a, b );
					if ( o.Link != null )
					{
						LinkEnd( g, o.Link, 0, a, b );
						LinkEnd( g, o.Link, 1, b, a );
					}
					break;
				case ObjectTypes.Ellipse:
				case ObjectTypes.Arc:
				case ObjectTypes.Pie:
				case ObjectTypes.Chord:
					if ( fill != null ) g.FillEllipse( fill, r );
					if ( pen != null ) g.DrawEllipse( pen, r.X, r.Y, r.Width, r.Height );
					break;
				case ObjectTypes.Text:
					using ( Font f = new Font( o.Attr.FontName, o.Attr.FontSize, (o.Attr.FontBold != 0 ? FontStyle.Bold : 0) |
						(o.Attr.FontItalic != 0 ? FontStyle.Italic : 0) | (o.Attr.FontUnderline != 0 ? FontStyle.Underline : 0) |
						(o.Attr.FontStrikethru != 0 ? FontStyle.Strikeout : 0) ) )
					using ( StringFormat sf = new StringFormat() )
					{
						sf.Alignment = (StringAlignment)o.Attr.TextHAlign;
						sf.LineAlignment = (StringAlignment)Math.Min( o.Attr.TextVAlign, 2 );
						g.DrawString( o.Text, f, text, r, sf );
					}
					if ( o.Attr.TextStyle == (int)TextStyle.Boxed && pen != null ) g.DrawRectangle( pen, r.X, r.Y, r.Width, r.Height );
					break;
				case ObjectTypes.Image:
				case ObjectTypes.Bitmap:
				case ObjectTypes.Picture:
				case ObjectTypes.SolidPicture:
					if ( o.Image != null ) g.DrawImage( o.Image, r );
					else if ( pen != null ) g.DrawRectangle( pen, r.X, r.Y, r.Width, r.Height );
					break;
				default:
					if ( fill != null ) g.FillRectangle( fill, r );
					if ( pen != null ) g.DrawRectangle( pen, r.X, r.Y, r.Width, r.Height );
					break;
			}
		}

		// The marker at one end of a link, by its style, width, length and colour
		private static void LinkEnd( Graphics g, MDLink l, int k, PointF at, PointF from )
		{
			LinkStyle s = (LinkStyle)l.sStyle[k];
			if ( s == LinkStyle.None ) return;
			float wd = l.fWidth[k], ln = l.fLength[k];
			using ( Brush br = new SolidBrush( rf( l.uColor[k] ) ) )
			{
				if ( s == LinkStyle.Ellipse ) { g.FillEllipse( br, at.X - wd / 2, at.Y - wd / 2, wd, wd ); return; }
				if ( s == LinkStyle.Rectangle ) { g.FillRectangle( br, at.X - wd / 2, at.Y - wd / 2, wd, wd ); return; }
				double ang = Math.Atan2( at.Y - from.Y, at.X - from.X ), sn = Math.Sin( ang ), cs = Math.Cos( ang );
				PointF bs = new PointF( (float)(at.X - ln * cs), (float)(at.Y - ln * sn) );
				g.FillPolygon( br, new[] { at, new PointF( (float)(bs.X - wd / 2 * sn), (float)(bs.Y + wd / 2 * cs) ),
					new PointF( (float)(bs.X + wd / 2 * sn), (float)(bs.Y - wd / 2 * cs) ) } );
			}
		}
	}	// Module1

}	// WELRONEX.MetaDraw namespace
