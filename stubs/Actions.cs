// STAND-IN for the native MetaDraw drawing engine, not the engine: Action, ObjectsOverlappedBy,
// ArrangeObjects and RotatePicture on the stand-in's document.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace WELRONEX.MetaDraw
{
	internal static partial class Module1
	{
		// Moves every point of an object and of its children
		private static void Transform( MDObj o, Func<Point, Point> f )
		{
			Point a = f( new Point( o.X1, o.Y1 ) ), b = f( new Point( o.X2, o.Y2 ) );
			o.X1 = a.X; o.Y1 = a.Y; o.X2 = b.X; o.Y2 = b.Y;
			foreach ( MDObj c in o.Children ) Transform( c, f );
		}

		// The objects an action works on: the selected ones, else the current one
		private static List<MDObj> ActionTargets( CMDrawWrapper w )
		{
			List<MDObj> list = Selected( w );
			if ( list.Count == 0 && w.pCurrent != null ) list.Add( w.pCurrent );
			// A selected object inside a selected container goes with its container
			return list.Where( o => !list.Contains( o.Parent ) ).ToList();
		}

		// Action
		public static void aez( CMDrawWrapper w, int act )
		{
			List<MDObj> list = ActionTargets( w );
			CMDPicture p = w.pCurrentPicture;
			Actions a = (Actions)act;
			if ( list.Count == 0 && a != Actions.ImageInsert && a != Actions.ImagePicture && a != Actions.ImageSwap ) return;
			Mod( w );
			ChangeType t = ChangeType.Changed;
			switch ( a )
			{
				case Actions.Group:
				{
					MDObj g = NewObject( w, ObjectTypes.Container, Point.Empty, Point.Empty );
					List<MDObj> sib = Siblings( w, list[0] );
					sib.Insert( sib.IndexOf( list[0] ), g );
					g.Parent = list[0].Parent;
					foreach ( MDObj o in list ) { Siblings( w, o ).Remove( o ); o.Parent = g; o.Status &= ~(int)ObjStatus.Selected; g.Children.Add( o ); }
					g.Status |= (int)ObjStatus.Selected;
					w.pCurrent = g;
					t = ChangeType.Grouped;
					break;
				}
				case Actions.Ungroup:
					foreach ( MDObj g in list.Where( o => o.IsContainer ) )
					{
						List<MDObj> sib = Siblings( w, g );
						int i = sib.IndexOf( g );
						sib.Remove( g );
						foreach ( MDObj c in g.Children ) { c.Parent = g.Parent; c.Status |= (int)ObjStatus.Selected; }
						sib.InsertRange( i, g.Children );
						if ( w.pCurrent == g ) w.pCurrent = g.Children.FirstOrDefault();
					}
					t = ChangeType.Ungrouped;
					break;
				case Actions.SendBack:
				case Actions.MoveFront:
				case Actions.OneDown:
				case Actions.OneUp:
					foreach ( MDObj o in (a == Actions.SendBack || a == Actions.OneDown) ? list : Enumerable.Reverse( list ) )
					{
						List<MDObj> sib = Siblings( w, o );
						int i = sib.IndexOf( o );
						int j = (a == Actions.SendBack) ? 0 : (a == Actions.MoveFront) ? sib.Count - 1 : (a == Actions.OneDown) ? Math.Max( i - 1, 0 ) : Math.Min( i + 1, sib.Count - 1 );
						sib.RemoveAt( i );
						sib.Insert( j, o );
					}
					break;
				case Actions.FlipHorz:
				case Actions.FlipVert:
				case Actions.RotateLeft:
				case Actions.RotateRight:
					foreach ( MDObj o in list )
					{
						Rectangle r = Bounds( o );
						int cx = r.Left + r.Width / 2, cy = r.Top + r.Height / 2;
						if ( a == Actions.FlipHorz ) Transform( o, pt => new Point( 2 * cx - pt.X, pt.Y ) );
						else if ( a == Actions.FlipVert ) Transform( o, pt => new Point( pt.X, 2 * cy - pt.Y ) );
						else if ( a == Actions.RotateRight ) Transform( o, pt => new Point( cx - (pt.Y - cy), cy + (pt.X - cx) ) );
						else Transform( o, pt => new Point( cx + (pt.Y - cy), cy - (pt.X - cx) ) );
					}
					if ( a == Actions.RotateLeft || a == Actions.RotateRight ) t = ChangeType.Rotated;
					break;
				case Actions.Duplicate:
				{
					List<MDObj> copy = CopyObjects( list );
					foreach ( MDObj o in list ) o.Status &= ~(int)ObjStatus.Selected;
					foreach ( MDObj o in copy )
					{
						Transform( o, pt => new Point( pt.X + w.iViewWidth, pt.Y + w.iViewHeight ) );
						o.Parent = null; o.Status |= (int)ObjStatus.Selected;
					}
					p.Objects.AddRange( copy );
					w.pCurrent = copy[0];
					t = ChangeType.Added;
					break;
				}
				case Actions.ImageInsert:
				{
					// PictureImage's objects into the main picture, or a picture object of its raster
					CMDPicture img = adt( (uint)w.hPicImage );
					if ( img == null ) return;
					Insert( w, img );
					t = ChangeType.Added;
					break;
				}
				case Actions.ImageCopy:
					SetImage( w, Picture( w, list ) );
					return;
				case Actions.ImagePicture:
					SetImage( w, Picture( w, p.Objects ) );
					return;
				case Actions.ImageSwap:
				{
					CMDPicture img = adt( (uint)w.hPicImage );
					SetImage( w, Picture( w, p.Objects ) );
					p.Objects = (img != null) ? CopyObjects( img.Objects ) : new List<MDObj>();
					w.pCurrent = null;
					break;
				}
			}
			Fire( w, t );
			Inv( w );
		}

		// A new picture of the main picture's size holding copies of some objects
		private static CMDPicture Picture( CMDrawWrapper w, List<MDObj> list )
		{
			CMDPicture p = w.pCurrentPicture, n = new CMDPicture();
			n.Left = p.Left; n.Top = p.Top; n.Width = p.Width; n.Height = p.Height;
			n.OrigWidth = p.OrigWidth; n.OrigHeight = p.OrigHeight; n.pOwner = w;
			n.Objects = CopyObjects( list );
			foreach ( MDObj o in n.Objects ) o.Parent = null;
			return n;
		}

		// ObjectsOverlappedBy: counts (and with Select selects) the objects that an object covers
		public static int acl( CMDrawWrapper w, ObjHandle h, short options )
		{
			MDObj by = (h == ObjHandle.Current) ? w.pCurrent : Find( w, (int)h );
			if ( by == null ) return 0;
			Rectangle r = Bounds( by );
			bool bPartly = (options & (int)OverlappedFlags.Partly) != 0, bBorder = (options & (int)OverlappedFlags.Border) != 0;
			if ( bBorder ) r.Inflate( 1, 1 );
			IEnumerable<MDObj> cand = ((options & (int)OverlappedFlags.AllObjects) != 0) ? All( w.pCurrentPicture.Objects ) : Siblings( w, by );
			List<MDObj> found = cand.Where( o => o != by && !All( by.Children ).Contains( o ) &&
				(bPartly ? r.IntersectsWith( Bounds( o ) ) : r.Contains( Bounds( o ) )) ).ToList();
			if ( (options & (int)OverlappedFlags.Select) != 0 )
			{
				foreach ( MDObj o in All( w.pCurrentPicture.Objects ) )
					o.Status = found.Contains( o ) ? (o.Status | (int)ObjStatus.Selected) : (o.Status & ~(int)ObjStatus.Selected);
				Fire( w, ChangeType.Selection );
				Inv( w );
			}
			return found.Count;
		}

		// ArrangeObjects: lines the selected objects (or all) up left to right, delta apart
		public static int ack( CMDrawWrapper w, int delta )
		{
			List<MDObj> list = ActionTargets( w );
			if ( list.Count <= 1 ) list = w.pCurrentPicture.Objects.ToList();
			if ( list.Count == 0 ) return 0;
			Mod( w );
			int x = Bounds( list[0] ).Left;
			foreach ( MDObj o in list )
			{
				int dx = x - Bounds( o ).Left;
				Transform( o, pt => new Point( pt.X + dx, pt.Y ) );
				x += Bounds( o ).Width + delta;
			}
			Fire( w, ChangeType.Moved );
			Inv( w );
			return list.Count;
		}

		// RotatePicture: the whole picture by 90 degrees either way, or 180
		public static void acv( CMDrawWrapper w, short type )
		{
			CMDPicture p = w.pCurrentPicture;
			int l = p.Left, t = p.Top, cx = p.Width, cy = p.Height;
			Mod( w );
			foreach ( MDObj o in p.Objects )
			{
				if ( type == (short)RotateType.ToRight ) Transform( o, pt => new Point( l + cy - (pt.Y - t), t + (pt.X - l) ) );
				else if ( type == (short)RotateType.ToLeft ) Transform( o, pt => new Point( l + (pt.Y - t), t + cx - (pt.X - l) ) );
				else Transform( o, pt => new Point( l + cx - (pt.X - l), t + cy - (pt.Y - t) ) );
			}
			if ( type != (short)RotateType.To180 )
			{
				p.Width = cy; p.Height = cx;
				int ow = p.OrigWidth; p.OrigWidth = p.OrigHeight; p.OrigHeight = ow;
			}
			Fire( w, ChangeType.Rotated );
			Inv( w );
		}
	}	// Module1

}	// WELRONEX.MetaDraw namespace
