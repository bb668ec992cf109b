// STAND-IN for the few Win32 window calls that the control makes (user32's GetWindowLongW,
// SetWindowLongW, SetWindowPos, SendMessageW), not Win32: it keeps each window's style bits and
// hands a sent message to the window's WndProc, as Windows does. The constants are Win32's.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace WELRONEX.MetaDraw
{
	internal static class WindowsMessage
	{
		public const uint WM_PAINT = 0x000F, WM_ERASEBKGND = 0x0014, WM_KEYDOWN = 0x0100, WM_KEYUP = 0x0101;
		public const uint WM_MOUSEMOVE = 0x0200, WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202;
		public const uint WM_LBUTTONDBLCLK = 0x0203, WM_MOUSEWHEEL = 0x020A;
	}

	internal static class VKKeys
	{
		public const uint VK_LEFT = 0x25, VK_UP = 0x26, VK_RIGHT = 0x27, VK_DOWN = 0x28;
	}

	internal static class WindowsStyle
	{
		public const int GWL_STYLE = -16, GWL_EXSTYLE = -20;
		public const uint WS_BORDER = 0x00800000, WS_EX_CLIENTEDGE = 0x00000200;
	}

	internal static partial class Module1
	{
		public const uint SWP_NOSIZE = 0x0001, SWP_NOMOVE = 0x0002, SWP_NOZORDER = 0x0004,
			SWP_NOACTIVATE = 0x0010, SWP_FRAMECHANGED = 0x0020, SWP_NOCOPYBITS = 0x0100;

		// The window longs that SetWindowLongW stored, by window and index
		private static Dictionary<long, int> g_WindowLongs = new Dictionary<long, int>();

		public static int GetWindowLongW( int hWnd, int nIndex )
		{
			lock ( g_WindowLongs )
			{
				int lValue;
				return g_WindowLongs.TryGetValue( ((long)hWnd << 32) | (uint)nIndex, out lValue ) ? lValue : 0;
			}
		}

		public static int SetWindowLongW( int hWnd, int nIndex, int lNewLong )
		{
			lock ( g_WindowLongs )
			{
				int lOld = GetWindowLongW( hWnd, nIndex );
				g_WindowLongs[((long)hWnd << 32) | (uint)nIndex] = lNewLong;
				return lOld;
			}
		}

		// Only SWP_FRAMECHANGED does anything here: the frame is redrawn by the painter
		public static bool SetWindowPos( int hWnd, int hWndAfter, int x, int y, int cx, int cy, uint uFlags )
		{
			Control pWnd = Control.FromHandle( new IntPtr( hWnd ) );
			if ( pWnd == null )
				return false;
			if ( (uFlags & SWP_FRAMECHANGED) != 0 )
				pWnd.Invalidate();
			return true;
		}

		// Delivers the message to the window's WndProc and returns its result
		public static int SendMessageW( int hWnd, uint uMsg, uint wParam, int lParam )
		{
			Control pWnd = Control.FromHandle( new IntPtr( hWnd ) );
			if ( pWnd == null )
				return 0;
			object[] args = { Message.Create( pWnd.Handle, (int)uMsg, new IntPtr( (int)wParam ), new IntPtr( lParam ) ) };
			typeof(Control).GetMethod( "WndProc", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( pWnd, args );
			return ((Message)args[0]).Result.ToInt32();
		}

		// The mouse buttons held now, as the MK_ bits of a mouse message
		public static uint GetMouseKeysState()
		{
			MouseButtons b = Control.MouseButtons;
			return (uint)(((b & MouseButtons.Left) != 0 ? 1 : 0) | ((b & MouseButtons.Right) != 0 ? 2 : 0) |
				((b & MouseButtons.Middle) != 0 ? 0x10 : 0));
		}
	}	// Module1

}	// WELRONEX.MetaDraw namespace
