// STAND-IN for the native MetaDraw drawing engine, not the engine: its object calls (attributes,
// objects, actions, links, shadows, undo) on the stand-in's document.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace WELRONEX.MetaDraw
{
	internal static partial class Module1
	{
	// Document helpers

		// Every object of a list and of its containers, in drawing order
		internal static IEnumerable<MDObj> All( List<MDObj> list )
		{
			foreach ( MDObj o in list )
			{
				yield return o;
				foreach ( MDObj c in All( o.Children ) ) yield return c;
			}
		}

		internal static MDObj Find( CMDrawWrapper w, int h )
		{
			return All( w.pCurrentPicture.Objects ).FirstOrDefault( o => o.Handle == h );
		}

		internal static List<MDObj> Siblings( CMDrawWrapper w, MDObj o )
		{
			return (o != null && o.Parent != null) ? o.Parent.Children : w.pCurrentPicture.Objects;
		}

		internal static List<MDObj> Selected( CMDrawWrapper w )
		{
			return All( w.pCurrentPicture.Objects ).Where( o => o.Selected ).ToList();
		}

		// The selected objects that are not inside a selected container
		internal static List<MDObj> SelectedTop( CMDrawWrapper w )
		{
			return Selected( w ).Where( o => o.Parent == null || !o.Parent.Selected ).ToList();
		}

		// The objects that Current names: the current object, or every selected one
		internal static List<MDObj> Targets( CMDrawWrapper w )
		{
			if ( w.bCurSelected ) return Selected( w );
			return (w.pCurrent != null) ? new List<MDObj> { w.pCurrent } : new List<MDObj>();
		}

		private static MDObj Cur( CMDrawWrapper w ) { return Targets( w ).FirstOrDefault(); }

		// Logical bounds: a container's are its children's, a link's run between its objects' centres
		internal static Rectangle Bounds( MDObj o )
		{
			if ( o.Link != null && o.Link.pSrc != null && o.Link.pDst != null )
			{
				Rectangle s = Bounds( o.Link.pSrc ), d = Bounds( o.Link.pDst );
				o.X1 = s.Left + s.Width / 2; o.Y1 = s.Top + s.Height / 2;
				o.X2 = d.Left + d.Width / 2; o.Y2 = d.Top + d.Height / 2;
			}
			else if ( o.IsContainer && o.Children.Count > 0 )
			{
				Rectangle r = Bounds( o.Children[0] );
				foreach ( MDObj c in o.Children ) r = Rectangle.Union( r, Bounds( c ) );
				return r;
			}
			return Rectangle.FromLTRB( Math.Min( o.X1, o.X2 ), Math.Min( o.Y1, o.Y2 ), Math.Max( o.X1, o.X2 ), Math.Max( o.Y1, o.Y2 ) );
		}

		// A change event, if EventMask lets it through
		internal static void Fire( CMDrawWrapper w, ChangeType t )
		{
			if ( w.pSink != null && (w.mEventMask & (1 << ((int)t + 3))) != 0 )
				w.pSink._Change( t );
		}

		// Before a change of the document: keeps the undo step and marks the picture changed
		internal static void Mod( CMDrawWrapper w )
		{
			w.bPicChanged = 1;
			if ( w.iUndoLevels <= 0 || w.bUndoGroupStarted != 0 ) return;
			w.pUndo.Add( Snap( w.pCurrentPicture.Objects ) );
			if ( w.pUndo.Count > w.iUndoLevels ) w.pUndo.RemoveAt( 0 );
			w.pRedo.Clear();
			w.bUndoGroupStarted = w.bUndoGrouping;
		}

		internal static byte[] Snap( object o )
		{
			MemoryStream ms = new MemoryStream();
			new BinaryFormatter().Serialize( ms, o );
			return ms.ToArray();
		}

		internal static T Unsnap<T>( byte[] data )
		{
			return (T)new BinaryFormatter().Deserialize( new MemoryStream( data ) );
		}

		// Copies of objects with new handles, as a duplicate or an insert makes them
		internal static List<MDObj> CopyObjects( List<MDObj> list )
		{
			List<MDObj> copy = Unsnap<List<MDObj>>( Snap( list ) );
			foreach ( MDObj o in All( copy ) ) o.Handle = g_NextHandle++;
			return copy;
		}

		// A new object with the current attributes, from point a to point b
		internal static MDObj NewObject( CMDrawWrapper w, ObjectTypes type, Point a, Point b )
		{
			MDObj o = new MDObj();
			o.Handle = g_NextHandle++;
			o.Type = type;
			o.Attr = w.pAttr.Clone();
			o.X1 = a.X; o.Y1 = a.Y; o.X2 = b.X; o.Y2 = b.Y;
			return o;
		}

		// Adds an object to the main container and makes it current
		internal static MDObj AddNew( CMDrawWrapper w, ObjectTypes type, Point a, Point b )
		{
			Mod( w );
			MDObj o = NewObject( w, type, a, b );
			w.pCurrentPicture.Objects.Add( o );
			w.pCurrent = o; w.bCurSelected = false;
			Fire( w, ChangeType.Added );
			Inv( w );
			return o;
		}

		private static void Remove( CMDrawWrapper w, MDObj o )
		{
			Siblings( w, o ).Remove( o );
			if ( w.pCurrent != null && (w.pCurrent == o || All( o.Children ).Contains( w.pCurrent )) ) w.pCurrent = null;
		}

	// Attributes: read from the current object, set on it (or every selected one) and on new objects

		private static T GetA<T>( CMDrawWrapper w, Func<MDAttr, T> get )
		{
			MDObj o = Cur( w );
			return get( (o != null && o.Attr != null) ? o.Attr : w.pAttr );
		}

		private static void SetA( CMDrawWrapper w, Action<MDAttr> set )
		{
			set( w.pAttr );
			SetO( w, o => { if ( o.Attr != null ) set( o.Attr ); }, ChangeType.Changed );
		}

		private static T GetO<T>( CMDrawWrapper w, Func<MDObj, T> get, T none )
		{
			MDObj o = Cur( w );
			return (o != null) ? get( o ) : none;
		}

		private static void SetO( CMDrawWrapper w, Action<MDObj> set, ChangeType t )
		{
			List<MDObj> list = Targets( w );
			if ( list.Count == 0 ) return;
			Mod( w );
			foreach ( MDObj o in list ) set( o );
			Fire( w, t );
			Inv( w );
		}

		public static uint uw( CMDrawWrapper w ) { return (uint)GetA( w, a => a.DrawMode ); }
		public static void wc( CMDrawWrapper w, uint v ) { SetA( w, a => a.DrawMode = (int)v ); }
		public static short ux( CMDrawWrapper w ) { return (short)GetA( w, a => a.BackStyle ); }
		public static void wd( CMDrawWrapper w, short v ) { SetA( w, a => a.BackStyle = v ); }
		public static uint uy( CMDrawWrapper w ) { return GetA( w, a => a.BackColor ); }
		public static void we( CMDrawWrapper w, uint v ) { SetA( w, a => a.BackColor = v ); }
		public static short uz( CMDrawWrapper w ) { return (short)GetA( w, a => a.LineStyle ); }
		public static void wf( CMDrawWrapper w, short v ) { SetA( w, a => a.LineStyle = v ); }
		public static float va( CMDrawWrapper w ) { return GetA( w, a => a.LineWidth ); }
		public static void wg( CMDrawWrapper w, float v ) { SetA( w, a => a.LineWidth = v ); }
		public static uint vb( CMDrawWrapper w ) { return GetA( w, a => a.LineColor ); }
		public static void wh( CMDrawWrapper w, uint v ) { SetA( w, a => a.LineColor = v ); }
		public static short vc( CMDrawWrapper w ) { return (short)GetA( w, a => a.FillStyle ); }
		public static void wi( CMDrawWrapper w, short v ) { SetA( w, a => a.FillStyle = v ); }
		public static uint vd( CMDrawWrapper w ) { return GetA( w, a => a.FillColor ); }
		public static void wj( CMDrawWrapper w, uint v ) { SetA( w, a => a.FillColor = v ); }
		public static uint vo( CMDrawWrapper w ) { return GetA( w, a => a.TextColor ); }
		public static void wu( CMDrawWrapper w, uint v ) { SetA( w, a => a.TextColor = v ); }
		public static short vp( CMDrawWrapper w ) { return (short)GetA( w, a => a.TextHAlign ); }
		public static void wv( CMDrawWrapper w, short v ) { SetA( w, a => a.TextHAlign = v ); }
		public static short vq( CMDrawWrapper w ) { return (short)GetA( w, a => a.TextVAlign ); }
		public static void ww( CMDrawWrapper w, short v ) { SetA( w, a => a.TextVAlign = v ); }
		public static short vr( CMDrawWrapper w ) { return (short)GetA( w, a => a.TextStyle ); }
		public static void wx( CMDrawWrapper w, short v ) { SetA( w, a => a.TextStyle = v ); }
		public static float ve( CMDrawWrapper w ) { return GetA( w, a => a.FontOrient ); }
		public static void wk( CMDrawWrapper w, float v ) { SetA( w, a => a.FontOrient = v ); }
		public static int vf( CMDrawWrapper w ) { return GetA( w, a => a.FontBold ); }
		public static void wl( CMDrawWrapper w, int v ) { SetA( w, a => a.FontBold = v ); }
		public static int vg( CMDrawWrapper w ) { return GetA( w, a => a.FontItalic ); }
		public static void wm( CMDrawWrapper w, int v ) { SetA( w, a => a.FontItalic = v ); }
		public static int vh( CMDrawWrapper w ) { return GetA( w, a => a.FontStrikethru ); }
		public static void wn( CMDrawWrapper w, int v ) { SetA( w, a => a.FontStrikethru = v ); }
		public static int vi( CMDrawWrapper w ) { return GetA( w, a => a.FontUnderline ); }
		public static void wo( CMDrawWrapper w, int v ) { SetA( w, a => a.FontUnderline = v ); }
		public static float vj( CMDrawWrapper w ) { return GetA( w, a => a.FontSize ); }
		public static void wp( CMDrawWrapper w, float v ) { SetA( w, a => a.FontSize = v ); }
		public static float vk( CMDrawWrapper w ) { return GetA( w, a => a.FontWidth ); }
		public static void wq( CMDrawWrapper w, float v ) { SetA( w, a => a.FontWidth = v ); }
		public static char[] vm( CMDrawWrapper w ) { return re( GetA( w, a => a.FontName ) ); }
		public static int vn( CMDrawWrapper w ) { return GetA( w, a => a.FontCharSet ); }
		public static void wt( CMDrawWrapper w, short v ) { SetA( w, a => a.FontCharSet = v ); }
		// The current object's text
		public static char[] afw( CMDrawWrapper w ) { return re( GetO( w, o => o.Text, "" ) ); }

	// Current object and navigation

		public static ObjHandle xi( CMDrawWrapper w )
		{
			if ( w.bCurSelected ) return ObjHandle.Selected;
			return (w.pCurrent != null) ? (ObjHandle)w.pCurrent.Handle : ObjHandle.Null;
		}

		// Selected and SelAttr name every selected object; Container the current one's container;
		// the other reserved values the current attributes alone
		public static void agw( CMDrawWrapper w, ObjHandle h )
		{
			w.bCurSelected = (h == ObjHandle.Selected || h == ObjHandle.SelAttr);
			if ( h == ObjHandle.Container )
				w.pCurrent = (w.pCurrent != null) ? w.pCurrent.Parent : null;
			else if ( !w.bCurSelected )
				w.pCurrent = Find( w, (int)h );
		}

		// Object counts: all of them, the main container's, the selected ones, the current
		// object's container's, or a group's children
		public static int afu( CMDrawWrapper w, ObjHandle h )
		{
			switch ( h )
			{
				case ObjHandle.Null:			return All( w.pCurrentPicture.Objects ).Count();
				case ObjHandle.MainContainer:	return w.pCurrentPicture.Objects.Count;
				case ObjHandle.Selected:
				case ObjHandle.SelAttr:			return Selected( w ).Count;
				case ObjHandle.Container:		return Siblings( w, w.pCurrent ).Count;
				default:
					MDObj o = (h == ObjHandle.Current) ? w.pCurrent : Find( w, (int)h );
					return (o != null) ? o.Children.Count : 0;
			}
		}

		// ObjNumber: the current object's place in its container, from 0
		public static int aft( CMDrawWrapper w ) { return (w.pCurrent != null) ? Siblings( w, w.pCurrent ).IndexOf( w.pCurrent ) : -1; }
		public static void afs( CMDrawWrapper w, int v )
		{
			List<MDObj> list = Siblings( w, w.pCurrent );
			w.pCurrent = (v >= 0 && v < list.Count) ? list[v] : null;
			w.bCurSelected = false;
		}

		// ObjMove: moving past either end leaves no current object
		public static void acy( CMDrawWrapper w, int move )
		{
			MDObj o = w.pCurrent;
			List<MDObj> list = Siblings( w, o ), sel = Selected( w );
			int i = (o != null) ? list.IndexOf( o ) : -1, s = sel.IndexOf( o );
			switch ( (ObjMove)move )
			{
				case ObjMove.Next:			o = (o != null && i + 1 < list.Count) ? list[i + 1] : null; break;
				case ObjMove.Prev:			o = (i > 0) ? list[i - 1] : null; break;
				case ObjMove.First:
				case ObjMove.FirstInCont:	o = list.FirstOrDefault(); break;
				case ObjMove.Last:
				case ObjMove.LastInCont:	o = list.LastOrDefault(); break;
				case ObjMove.Parent:		o = (o != null) ? o.Parent : null; break;
				case ObjMove.FirstChild:	o = (o != null) ? o.Children.FirstOrDefault() : null; break;
				case ObjMove.LastChild:		o = (o != null) ? o.Children.LastOrDefault() : null; break;
				case ObjMove.NextSelected:	o = (s >= 0 && s + 1 < sel.Count) ? sel[s + 1] : null; break;
				case ObjMove.PrevSelected:	o = (s > 0) ? sel[s - 1] : null; break;
				case ObjMove.FirstSelected:	o = sel.FirstOrDefault(); break;
				case ObjMove.LastSelected:	o = sel.LastOrDefault(); break;
				case ObjMove.MainContainer:	o = null; break;
				case ObjMove.OpenContainer:
					o = All( w.pCurrentPicture.Objects ).FirstOrDefault( x => x.IsContainer && (x.Status & (int)OBJStatus.SOPEN) != 0 ); break;
				case ObjMove.OpenObject:
					o = All( w.pCurrentPicture.Objects ).FirstOrDefault( x => (x.Status & (int)OBJStatus.SOPEN) != 0 ); break;
			}
			w.pCurrent = o; w.bCurSelected = false;
		}

	// Objects

		// Clear
		public static void adh( CMDrawWrapper w )
		{
			Mod( w );
			bool bAny = w.pCurrentPicture.Objects.Count > 0;
			w.pCurrentPicture.Objects.Clear();
			w.pCurrent = null;
			if ( bAny ) Fire( w, ChangeType.Deleted );
			Inv( w );
		}

		// AddObject: a plain rectangle in the middle of the logical picture
		public static void adg( CMDrawWrapper w, int type, int flags )
		{
			CMDPicture p = w.pCurrentPicture;
			AddNew( w, (ObjectTypes)type, new Point( p.Left + p.Width / 4, p.Top + p.Height / 4 ), new Point( p.Left + p.Width * 3 / 4, p.Top + p.Height * 3 / 4 ) );
		}

		// RemoveObject; links to a removed object go with it
		public static void adf( CMDrawWrapper w, ObjHandle h )
		{
			List<MDObj> list = (h == ObjHandle.Selected) ? Selected( w ) : (h == ObjHandle.Current) ? Targets( w ) :
				All( w.pCurrentPicture.Objects ).Where( o => o.Handle == (int)h ).ToList();
			if ( list.Count == 0 ) return;
			Mod( w );
			foreach ( MDObj o in list ) Remove( w, o );
			HashSet<MDObj> live = new HashSet<MDObj>( All( w.pCurrentPicture.Objects ) );
			foreach ( MDObj l in live.Where( x => x.Link != null && (!live.Contains( x.Link.pSrc ) || !live.Contains( x.Link.pDst )) ).ToList() )
				Remove( w, l );
			Fire( w, ChangeType.Deleted );
			Inv( w );
		}

		public static int aff( CMDrawWrapper w ) { return (int)GetO( w, o => o.Type, ObjectTypes.Container ); }
		public static void afe( CMDrawWrapper w, int v ) { SetO( w, o => o.Type = (ObjectTypes)v, ChangeType.Changed ); }

		// Status bits of the current object (aha), set or cleared on the targets (agx)
		public static int aha( CMDrawWrapper w, int bit ) { return GetO( w, o => o.Status & bit, 0 ); }
		public static void agx( CMDrawWrapper w, int bit, int v )
		{
			ChangeType t = (bit == (int)OBJStatus.SSELECTED) ? ChangeType.Selection : (bit == (int)OBJStatus.SOPEN) ? ChangeType.Open : ChangeType.Changed;
			SetO( w, o => o.Status = (v != 0) ? (o.Status | bit) : (o.Status & ~bit), t );
		}
		public static int afb( CMDrawWrapper w ) { return GetO( w, o => o.Status, 0 ); }
		public static void afa( CMDrawWrapper w, int v ) { SetO( w, o => o.Status = v, ChangeType.Changed ); }
		public static int afd( CMDrawWrapper w ) { return GetO( w, o => o.Status & (int)ObjHotSpot.All, 0 ); }
		public static void afc( CMDrawWrapper w, int v ) { SetO( w, o => o.Status = (o.Status & ~(int)ObjHotSpot.All) | (v & (int)ObjHotSpot.All), ChangeType.Changed ); }
		public static float vs( CMDrawWrapper w ) { return GetO( w, o => o.Rotation, 0f ); }
		public static void wy( CMDrawWrapper w, float v ) { SetO( w, o => o.Rotation = v, ChangeType.Rotated ); }
		public static int aef( CMDrawWrapper w ) { return GetO( w, o => o.Resolution, 0 ); }
		public static void aee( CMDrawWrapper w, int v ) { SetO( w, o => o.Resolution = v, ChangeType.Changed ); }

		// Bounds of the current object by ObjRect
		public static int agz( CMDrawWrapper w, int side )
		{
			MDObj o = Cur( w );
			if ( o == null ) return 0;
			Rectangle r = Bounds( o );
			switch ( (ObjRect)side )
			{
				case ObjRect.LEFT:	return r.Left;
				case ObjRect.TOP:	return r.Top;
				case ObjRect.RIGHT:	return r.Right;
				default:			return r.Bottom;
			}
		}

		// URL and tags; ObjTag is every tag name, separated by ';'
		public static char[] afr( CMDrawWrapper w ) { return re( GetO( w, o => o.URL, "" ) ); }
		public static byte[] afp( CMDrawWrapper w ) { return System.Text.Encoding.Default.GetBytes( GetO( w, o => string.Join( ";", o.Tags ), "" ) + "\0" ); }
		public static int afl( CMDrawWrapper w ) { return GetO( w, o => o.Tags.Count, 0 ); }
		public static void afk( CMDrawWrapper w, short v )
		{
			SetO( w, o => { while ( o.Tags.Count > v ) o.Tags.RemoveAt( o.Tags.Count - 1 ); while ( o.Tags.Count < v ) o.Tags.Add( "" ); }, ChangeType.Changed );
		}
		public static char[] afj( CMDrawWrapper w, short i ) { return re( GetO( w, o => (i >= 0 && i < o.Tags.Count) ? o.Tags[i] : "", "" ) ); }

	// Shadows

		public static short vt( CMDrawWrapper w ) { return GetO( w, o => o.Shadow, (short)0 ); }
		public static void wz( CMDrawWrapper w, short v ) { SetO( w, o => o.Shadow = v, ChangeType.Changed ); }
		public static uint vu( CMDrawWrapper w ) { return GetO( w, o => o.ShadowColor, 0u ); }
		public static void xa( CMDrawWrapper w, uint v ) { SetO( w, o => o.ShadowColor = v, ChangeType.Changed ); }
		public static int vv( CMDrawWrapper w ) { return GetO( w, o => o.ShadowX, 0 ); }
		public static void xb( CMDrawWrapper w, int v ) { SetO( w, o => o.ShadowX = v, ChangeType.Changed ); }
		public static int vw( CMDrawWrapper w ) { return GetO( w, o => o.ShadowY, 0 ); }
		public static void xc( CMDrawWrapper w, int v ) { SetO( w, o => o.ShadowY = v, ChangeType.Changed ); }

	// Links

		// CreateLink: a link object between two objects, made current
		public static void acx( CMDrawWrapper w, ObjHandle hSrc, ObjHandle hDst, int type )
		{
			MDObj s = Find( w, (int)hSrc ), d = Find( w, (int)hDst );
			if ( s == null || d == null ) return;
			Mod( w );
			MDObj o = NewObject( w, (type == (int)LinkType.Segmented) ? ObjectTypes.PolyLink : ObjectTypes.Link, Point.Empty, Point.Empty );
			o.Link = new MDLink { pSrc = s, pDst = d };
			for ( int i = 0; i < 5; i++ ) o.Link.uColor[i] = o.Attr.LineColor;
			Bounds( o );
			w.pCurrentPicture.Objects.Add( o );
			w.pCurrent = o; w.bCurSelected = false;
			Fire( w, ChangeType.Added );
			Inv( w );
		}

		private static T GetL<T>( CMDrawWrapper w, int idx, Func<MDLink, int, T> get, T none )
		{
			MDObj o = Cur( w );
			return (o != null && o.Link != null) ? get( o.Link, idx == (int)LinkIndex.Both ? 0 : idx ) : none;
		}

		// Both sets the start and the end
		private static void SetL( CMDrawWrapper w, int idx, Action<MDLink, int> set )
		{
			SetO( w, o =>
			{
				if ( o.Link == null ) return;
				if ( idx == (int)LinkIndex.Both ) { set( o.Link, 0 ); set( o.Link, 1 ); }
				else set( o.Link, idx );
			}, ChangeType.Changed );
		}

		public static short vx( CMDrawWrapper w, int i ) { return GetL( w, i, ( l, k ) => l.sStyle[k], (short)0 ); }
		public static void xd( CMDrawWrapper w, int i, short v ) { SetL( w, i, ( l, k ) => l.sStyle[k] = v ); }
		public static float vy( CMDrawWrapper w, int i ) { return GetL( w, i, ( l, k ) => l.fWidth[k], 0f ); }
		public static void xe( CMDrawWrapper w, int i, float v ) { SetL( w, i, ( l, k ) => l.fWidth[k] = v ); }
		public static float vz( CMDrawWrapper w, int i ) { return GetL( w, i, ( l, k ) => l.fLength[k], 0f ); }
		public static void xf( CMDrawWrapper w, int i, float v ) { SetL( w, i, ( l, k ) => l.fLength[k] = v ); }
		public static short wa( CMDrawWrapper w, int i ) { return GetL( w, i, ( l, k ) => l.sFlags[k], (short)0 ); }
		public static void xg( CMDrawWrapper w, int i, short v ) { SetL( w, i, ( l, k ) => l.sFlags[k] = v ); }
		public static uint wb( CMDrawWrapper w, int i ) { return GetL( w, i, ( l, k ) => l.uColor[k], 0u ); }
		public static void xh( CMDrawWrapper w, int i, uint v ) { SetL( w, i, ( l, k ) => l.uColor[k] = v ); }

		// The object at an end of the link: Start, End or Label
		public static ObjHandle aey( CMDrawWrapper w, int i )
		{
			MDObj o = GetL( w, i, ( l, k ) => k == 0 ? l.pSrc : k == 1 ? l.pDst : l.pLabel, null );
			return (o != null) ? (ObjHandle)o.Handle : ObjHandle.Null;
		}
		public static void aex( CMDrawWrapper w, int i, ObjHandle h )
		{
			MDObj t = Find( w, (int)h );
			SetL( w, i, ( l, k ) => { if ( k == 0 ) l.pSrc = t; else if ( k == 1 ) l.pDst = t; else l.pLabel = t; } );
		}
		public static ObjHandle aeu( CMDrawWrapper w ) { return aey( w, (int)LinkIndex.Label ); }
		public static void aet( CMDrawWrapper w, ObjHandle h ) { aex( w, (int)LinkIndex.Label, h ); }

		// The links connected to the current object
		private static List<MDObj> LinksOf( CMDrawWrapper w )
		{
			MDObj o = Cur( w );
			return All( w.pCurrentPicture.Objects ).Where( l => l.Link != null && o != null && (l.Link.pSrc == o || l.Link.pDst == o) ).ToList();
		}
		public static int aew( CMDrawWrapper w, short i ) { List<MDObj> l = LinksOf( w ); return (i >= 0 && i < l.Count) ? l[i].Handle : 0; }
		public static int aev( CMDrawWrapper w ) { return LinksOf( w ).Count; }

	// Undo and redo

		public static int aen( CMDrawWrapper w ) { return w.iUndoLevels; }
		public static void aem( CMDrawWrapper w, short v ) { w.iUndoLevels = v; Trim( w.pUndo, v ); Trim( w.pRedo, v ); }
		public static int ael( CMDrawWrapper w ) { return w.bUndoGrouping; }
		public static void aek( CMDrawWrapper w, int v ) { w.bUndoGrouping = v; w.bUndoGroupStarted = 0; }
		public static int aej( CMDrawWrapper w ) { return w.pUndo.Count; }
		public static void aei( CMDrawWrapper w, short v ) { Trim( w.pUndo, v ); }
		public static int aeh( CMDrawWrapper w ) { return w.pRedo.Count; }
		public static void aeg( CMDrawWrapper w, short v ) { Trim( w.pRedo, v ); }

		// Keeps the newest n steps
		private static void Trim( List<byte[]> list, int n ) { if ( list.Count > Math.Max( n, 0 ) ) list.RemoveRange( 0, list.Count - Math.Max( n, 0 ) ); }

		// Undo: returns how many steps were undone
		public static int acq( CMDrawWrapper w, short n ) { return Step( w, w.pUndo, w.pRedo, n ); }
		// Redo: returns how many steps were redone
		public static int aco( CMDrawWrapper w, short n ) { return Step( w, w.pRedo, w.pUndo, n ); }

		private static int Step( CMDrawWrapper w, List<byte[]> from, List<byte[]> to, int n )
		{
			int k = 0;
			for ( ; k < n && from.Count > 0; k++ )
			{
				to.Add( Snap( w.pCurrentPicture.Objects ) );
				w.pCurrentPicture.Objects = Unsnap<List<MDObj>>( from[from.Count - 1] );
				from.RemoveAt( from.Count - 1 );
			}
			if ( k > 0 )
			{
				w.pCurrent = (w.pCurrent != null) ? Find( w, w.pCurrent.Handle ) : null;
				w.bPicChanged = 1;
				Fire( w, ChangeType.Changed );
				Inv( w );
			}
			return k;
		}
	}	// Module1

}	// WELRONEX.MetaDraw namespace
