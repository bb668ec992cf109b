// STAND-IN for the native MetaDraw drawing engine, not the engine: the engine's per-control
// state block that the managed wrapper reads and writes, with the defaults that the control's
// [DefaultValue] attributes declare, and the engine's selector constants.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WELRONEX.MetaDraw
{
	internal class CMDrawWrapper
	{
		// Window, sink and the pictures
		public int				hWnd;
		public Control			pWnd;
		public IEventSink		pSink;
		public int				bDesign;
		public CMDPicture		pCurrentPicture;
		public int				hPicImage;
		public CMDPicture		pBackPicture, pFillPattern, pMouseCursor;
		public int				hMetaDC, hPal;
		public float			fDpiX = 96, fDpiY = 96;

		// View settings
		public int				bNoRepaint;
		public int				mRepaint = (int)RepaintType.Buffered;
		public int				mOpenDraw = (int)OpenDrawStyle.Full;
		public int				bInvisible;
		public int				mScaleUnits = (int)ScaleUnits.Twips;
		public int				bCustom = (int)MousePointer.Default;
		public int				bAutoScale = (int)AutoScaleMode.User;
		public int				bZoomCenter;
		public float			fZoom = 1.0f;
		public int				bHotSpots;
		public int				mModifications;
		public int				bShowOSWarning = 1;
		public int				mPictureType = (int)PictureType.MetaDraw;
		public int				bPicChanged;
		public int				iXOfs, iYOfs, iXSize = 384, iYSize = 384;
		public int				mPictureOption = (int)PictureFlags.InvertDXF;
		public int				colPicBack = (int)Module1.rg( SystemColors.Window );
		public int				colPicBorder = (int)Module1.rg( SystemColors.ActiveBorder );
		public int				mGradient = (int)GradientStyle.None;
		public int				mBackAlign = (int)BackPictureAlignments.LeftTop;
		public int				mEditMode = (int)EditMode.View;
		public short			iHitSensitivity = 3;
		public float			fMarkerSize = 6.0f;
		public int				mEditFlags = (int)EditFlags.All;
		public int				mEventMask = (int)EventMasks.All;
		public int				mMouseScroll = (int)ScrollType.RightMiddle;
		public int				bKeyboardScroll;
		public int				mScrollBarStyle = (int)ScrollBarStyle.Auto95;
		public int				bScrollCheck = 1;
		public short			sViewGrid = (short)GridView.None;
		public short			sViewType = (short)GridStyle.Dots;
		public int				colViewColor = 0;
		public int				bViewAlign;
		public int				iViewWidth = 20, iViewHeight = 20;
		public int				iExportLeft, iExportTop, iExportWidth, iExportHeight;
		public int				iClipLeft, iClipTop, iClipWidth, iClipHeight;
		public int				mExportFlags = (int)ExportFlags.Default;
		public float			fDXFScaleFactor = 1.0f;
		public char[]			pszTargetFrame = Module1.re( "" );
		public char[]			pszObjURLBase = Module1.re( "" );

		// Current attributes, current object and the undo buffers
		public MDAttr			pAttr = new MDAttr();
		public MDObj			pCurrent;
		public bool				bCurSelected;
		public int				iUndoLevels;
		public int				bUndoGrouping, bUndoGroupStarted;
		public List<byte[]>		pUndo = new List<byte[]>(), pRedo = new List<byte[]>();

		// Mouse state of the message handlers
		public Point			ptDown;
		public bool				bDown, bDragged;
		public MDObj			pHotSpot;
		public int				iClientW, iClientH;

		public CMDrawWrapper()
		{
			pCurrentPicture = new CMDPicture();
			pCurrentPicture.pOwner = this;
		}
	}	// CMDrawWrapper

	// Commands of Module1.ahd
	internal enum CVCommand { CVCOMMAND_REPAINT = 1 }

	// Selectors of the picture sizes (ahe, ahf, ahg)
	internal enum WHProperty
	{
		OPIC_LEFT, OPIC_TOP, OPIC_WIDTH, OPIC_HEIGHT, OPIC_XSIZE, OPIC_YSIZE,
		RPIC_XOFS, RPIC_YOFS, RPIC_XSIZE, RPIC_YSIZE
	}

	// Object status selectors of aha/agx: the ObjStatus bits, and one for an opened container
	internal enum OBJStatus { SVISIBLE = 1 << 5, SSELECTED = 1 << 4, SOPEN = 1 << 11 }

	// Object bound selectors of agz
	internal enum ObjRect { LEFT, TOP, RIGHT, BOTTOM }

	// Coordinate selectors of agy: logical to client, and the inverse (INV_)
	internal enum OBJ_COORD { X, Y, INV_X, INV_Y }

	// Size selectors of adx
	internal enum DrawingSizes { ALL }

}	// WELRONEX.MetaDraw namespace
