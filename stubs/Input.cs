// STAND-IN for the native MetaDraw drawing engine, not the engine: its window message, mouse and
// keyboard handlers on the stand-in's document.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WELRONEX.MetaDraw
{
	internal static partial class Module1
	{
		// The first message handler, with the low word of LParam: painting and the left mouse button.
		// The handlers get no Y, so it is taken from the cursor's position in the window.
		public static bool sw( CMDrawWrapper w, int msg, ushort lParamLow )
		{
			Point pt = new Point( (short)lParamLow, (w.pWnd != null) ? w.pWnd.PointToClient( Control.MousePosition ).Y : 0 );
			switch ( (uint)msg )
			{
				case WindowsMessage.WM_PAINT:			Paint( w ); return false;
				case WindowsMessage.WM_ERASEBKGND:		return true;
				case WindowsMessage.WM_LBUTTONDOWN:		MouseDown( w, pt ); return false;
				case WindowsMessage.WM_MOUSEMOVE:		MouseMove( w, pt ); return false;
				case WindowsMessage.WM_LBUTTONUP:		MouseUp( w, pt ); return false;
				case WindowsMessage.WM_LBUTTONDBLCLK:
					if ( HitTest( w, pt, o => true ) != null && (w.mEventMask & (int)EventMasks.HitObject) != 0 && w.pSink != null )
						w.pSink._HitObjectDouble( pt.X, pt.Y );
					return false;
			}
			return false;
		}

		// The second message handler, with WParam's words: the wheel scrolls or zooms as ScrollMouse
		// says, and is left to the control, which raises its MouseWheel event
		public static bool su( CMDrawWrapper w, int msg, ushort wParamLow, ushort wParamHigh )
		{
			if ( (uint)msg != WindowsMessage.WM_MOUSEWHEEL ) return false;
			int delta = (short)wParamHigh;
			if ( (w.mMouseScroll & (int)ScrollType.WheelZoom) != 0 )
				agd( w, (delta > 0) ? w.fZoom * 1.25f : w.fZoom / 1.25f );
			else if ( (w.mMouseScroll & (int)ScrollType.Wheel) != 0 )
			{
				w.iYOfs += delta * w.iViewHeight / 120;
				Scrolled( w );
			}
			return false;
		}

		// The third message handler, with the whole WParam: the stand-in claims none of these
		public static bool sv( CMDrawWrapper w, int msg, uint wParam )
		{
			return false;
		}

		// The topmost visible object (a top-level one) within HitSensitivity pixels of a client point
		internal static MDObj HitTest( CMDrawWrapper w, Point pt, Func<MDObj, bool> which )
		{
			MDMap m = ScreenMap( w );
			foreach ( MDObj o in Enumerable.Reverse( w.pCurrentPicture.Objects ) )
			{
				if ( (!o.Visible && w.bInvisible == 0) || !which( o ) ) continue;
				RectangleF r = RectF( m, Bounds( o ) );
				r.Inflate( w.iHitSensitivity, w.iHitSensitivity );
				if ( pt.X >= r.Left && pt.X <= r.Right && pt.Y >= r.Top && pt.Y <= r.Bottom ) return o;
			}
			return null;
		}

		private static Point Logic( CMDrawWrapper w, Point pt )
		{
			MDMap m = ScreenMap( w );
			Point l = new Point( m.InvX( pt.X ), m.InvY( pt.Y ) );
			if ( w.bViewAlign == 0 || w.iViewWidth <= 0 || w.iViewHeight <= 0 ) return l;
			CMDPicture p = w.pCurrentPicture;
			return new Point( p.Left + (int)Math.Round( (l.X - p.Left) / (double)w.iViewWidth ) * w.iViewWidth,
				p.Top + (int)Math.Round( (l.Y - p.Top) / (double)w.iViewHeight ) * w.iViewHeight );
		}

		private static void Select( CMDrawWrapper w, MDObj hit, bool bAdd )
		{
			foreach ( MDObj o in All( w.pCurrentPicture.Objects ) )
				if ( o != hit && !bAdd ) o.Status &= ~(int)ObjStatus.Selected;
			if ( hit != null ) { hit.Status |= (int)ObjStatus.Selected; w.pCurrent = hit; w.bCurSelected = false; }
			Fire( w, ChangeType.Selection );
			Inv( w );
		}

		private static void MouseDown( CMDrawWrapper w, Point pt )
		{
			w.ptDown = pt; w.bDown = true; w.bDragged = false;
			MDObj hit = HitTest( w, pt, o => true );
			if ( hit != null && (w.mEventMask & (int)EventMasks.HitObject) != 0 && w.pSink != null )
				w.pSink._HitObject( pt.X, pt.Y );
			if ( w.mEditMode != (int)EditMode.Edit || (w.mEditFlags & (int)EditFlags.Select) == 0 ) return;
			bool bShift = (Control.ModifierKeys & Keys.Shift) != 0 && (w.mEditFlags & (int)EditFlags.SelShift) != 0;
			if ( hit == null ? Selected( w ).Count > 0 : !hit.Selected )
				Select( w, hit, bShift );
		}

		private static void MouseMove( CMDrawWrapper w, Point pt )
		{
			if ( w.bDown )
			{
				if ( Math.Abs( pt.X - w.ptDown.X ) > w.iHitSensitivity || Math.Abs( pt.Y - w.ptDown.Y ) > w.iHitSensitivity ) w.bDragged = true;
				return;
			}
			if ( w.bHotSpots == 0 ) return;
			MDObj h = HitTest( w, pt, o => (o.Status & (int)ObjHotSpot.HotSpot) != 0 );
			if ( h != w.pHotSpot )
			{
				if ( w.pHotSpot != null ) HotSpotEvent( w, w.pHotSpot, pt, HotSpot.Leave );
				w.pHotSpot = h;
				if ( h != null ) HotSpotEvent( w, h, pt, HotSpot.Enter );
			}
			else if ( h != null )
				HotSpotEvent( w, h, pt, HotSpot.Over );
		}

		// OnHotSpot; unless the handler answers UserCursor, a hotspot with the Cursor flag shows a hand
		private static void HotSpotEvent( CMDrawWrapper w, MDObj o, Point pt, HotSpot s )
		{
			bool bLeave = (s == HotSpot.Leave);
			if ( (w.mEventMask & (int)EventMasks.OnHotspot) != 0 && w.pSink != null ) w.pSink._OnHotSpot( pt.X, pt.Y, ref s );
			if ( s != HotSpot.UserCursor && w.pWnd != null )
				w.pWnd.Cursor = (bLeave || (o.Status & (int)ObjHotSpot.Cursor) == 0) ? PointerCursor( w, (MousePointer)w.bCustom ) : Cursors.Hand;
		}

		private static void MouseUp( CMDrawWrapper w, Point pt )
		{
			if ( !w.bDown ) return;
			w.bDown = false;
			Point a = Logic( w, w.ptDown ), b = Logic( w, pt );
			int mode = w.mEditMode;
			if ( mode == (int)EditMode.Edit )
			{
				// A drag that starts on a selected object moves the selection
				List<MDObj> list = SelectedTop( w );
				if ( !w.bDragged || (w.mEditFlags & (int)EditFlags.Move) == 0 || HitTest( w, w.ptDown, o => o.Selected ) == null ) return;
				Mod( w );
				foreach ( MDObj o in list ) Transform( o, p => new Point( p.X + b.X - a.X, p.Y + b.Y - a.Y ) );
				Fire( w, ChangeType.Moved );
				Inv( w );
			}
			else if ( mode == (int)EditMode.LinkLine || mode == (int)EditMode.LinkPoly )
			{
				MDObj s = HitTest( w, w.ptDown, o => o.Link == null ), d = HitTest( w, pt, o => o.Link == null );
				if ( s != null && d != null && s != d )
					acx( w, (ObjHandle)s.Handle, (ObjHandle)d.Handle, (mode == (int)EditMode.LinkPoly) ? (int)LinkType.Segmented : (int)LinkType.Straight );
			}
			// The drawing modes that name an object type add one with the dragged bounds; Text on a click too
			else if ( (mode >= (int)EditMode.Line && mode <= (int)EditMode.Text) || mode == (int)EditMode.Image ||
				mode == (int)EditMode.Bezier || mode == (int)EditMode.DimLine )
			{
				if ( mode == (int)EditMode.Text && !w.bDragged ) b = Logic( w, new Point( pt.X + 100, pt.Y + 30 ) );
				if ( w.bDragged || mode == (int)EditMode.Text ) AddNew( w, (ObjectTypes)mode, a, b );
			}
		}

		// Key down: arrows move the selected objects a grid step, or with ScrollKeyboard scroll
		public static void ahl( CMDrawWrapper w, uint key, int repeat, uint flags )
		{
			int dx = (key == VKKeys.VK_LEFT) ? -1 : (key == VKKeys.VK_RIGHT) ? 1 : 0;
			int dy = (key == VKKeys.VK_UP) ? -1 : (key == VKKeys.VK_DOWN) ? 1 : 0;
			if ( dx == 0 && dy == 0 ) return;
			if ( w.bKeyboardScroll != 0 )
			{
				w.iXOfs -= dx * w.iViewWidth * repeat; w.iYOfs -= dy * w.iViewHeight * repeat;
				Scrolled( w );
				return;
			}
			List<MDObj> list = SelectedTop( w );
			if ( list.Count == 0 ) return;
			Mod( w );
			foreach ( MDObj o in list ) Transform( o, p => new Point( p.X + dx * w.iViewWidth * repeat, p.Y + dy * w.iViewHeight * repeat ) );
			Fire( w, ChangeType.Moved );
			Inv( w );
		}

		// Key up: nothing in the stand-in
		public static void ahk( CMDrawWrapper w, uint key, int repeat, uint flags )
		{
		}

		// A typed character goes into the current text object; backspace removes the last one
		public static void ahj( CMDrawWrapper w, char c, int repeat, uint mouse )
		{
			MDObj o = w.pCurrent;
			if ( o == null || o.Type != ObjectTypes.Text || (char.IsControl( c ) && c != '\b') ) return;
			Mod( w );
			o.Text = (c == '\b') ? o.Text.Substring( 0, Math.Max( o.Text.Length - 1, 0 ) ) : o.Text + c;
			Fire( w, ChangeType.Edited );
			Inv( w );
		}
	}	// Module1

}	// WELRONEX.MetaDraw namespace
