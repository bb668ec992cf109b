/*
 * Declares the public vocabulary of the MetaDraw API: numeric enums for modes, object types,
 * styles and option flags, event-argument classes with their delegates, and the IEventSink
 * interface whose parameters mirror those events. Most enums are Serializable and ComVisible, so
 * their numbers, not member names or listing order, are what gets stored or passed across COM.
 * Renumbering a member therefore changes what existing values mean. Enums marked Flags use bits
 * that can be ORed. Several enums reuse the same bit positions for like-named options, and a few
 * give two names one value.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;                   // For TypeConverter, DesignTimeVisible, EditorBrowsable
using System.Drawing;                 // For Bitmap
using System.Drawing.Design;          // For UITypeEditor
using System.IO;                      // For MemoryStream
using System.Runtime.InteropServices; // For ComVisible
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;    // For PermissionSet
using System.Windows.Forms;           // For Clipboard
using DFORMAT	= System.Windows.Forms.DataFormats;
using IDATA		= System.Windows.Forms.IDataObject;

namespace WELRONEX.MetaDraw
{
// ----------------------------------------------------------------------------
// Actions
// Undo/Redo actions

[Serializable]
[ComVisible(true)]
[Description("Action types")]
public enum Actions
{
/// <summary>
/// Members are listed out of numeric order; the values alone fix each action's number, and together
/// they cover 0 to 14 with no gap or repeat.
/// </summary>
Group			= 0,
ImageSwap			= 13,
ImagePicture			= 12,
ImageCopy			= 11,
ImageInsert			= 10,
RotateRight			= 9,
RotateLeft			= 8,
FlipVert			= 7,
FlipHorz			= 6,
OneUp			= 5,
OneDown			= 4,
MoveFront			= 3,
SendBack			= 2,
Ungroup			= 1,
Duplicate			= 14
}	// Actions

// ----------------------------------------------------------------------------
// AutoScaleMode
// Constants for AutoScaleMode property

[Serializable]
[ComVisible(true)]
[Description("Constants determine scaling mode")]
public enum AutoScaleMode
{
/// <summary>
/// Plain codes 0 to 3 without the Flags attribute; ORing two only gives another member's number, so
/// Resize | FitToWindow = 3 = Original.
/// </summary>
User			= 0,
Original			= 3,
FitToWindow			= 2,
Resize			= 1
}	// AutoScaleMode

// ----------------------------------------------------------------------------
// BackPictureAlignments

[Serializable]
[ComVisible(true)]
[Description("Link styles")]
public enum BackPictureAlignments
{

/// <summary>
/// The first nine values form a three-by-three grid numbered column * 3 + row. Left, Center and
/// Right are columns 0 to 2; Top, Middle and Bottom are rows 0 to 2. So RightMiddle = 2 * 3 + 1 =
/// 7. Stretch, Tile and Hidden follow as 9 to 11.
/// </summary>
Hidden			= 11,
Tile			= 10,
Stretch			= 9,
RightBottom			= 8,
RightMiddle			= 7,
RightTop			= 6,
CenterBottom			= 5,
CenterMiddle			= 4,
CenterTop			= 3,
LeftBottom			= 2,
LeftMiddle			= 1,
LeftTop			= 0

}	// BackPictureAlignments


// ----------------------------------------------------------------------------
// BackStyle
// Constants for BackStyle attribute

[Serializable]
[ComVisible(true)]
[Description("Constants for BackStyle attribute")]
public enum BackStyle
{
Opaque			= 1,
Transparent			= 0
}	// BackStyle

// ----------------------------------------------------------------------------
// ChangeCoordsFlags
// Change coordinates options

[Serializable]
[Flags]
[ComVisible(true)]
[Description("Change coordinates options")]
public enum ChangeCoordsFlags
{
/// <summary>
/// Pixels is bit 2 (value 4), the same position it takes in CoordType, InRectFlags, LinkCoords,
/// MoveFlags and SetParamsFlags. Logical is zero, so it is what remains when no bit is set, and
/// HasFlag(Logical) is true for every value.
/// </summary>
SameOrigin			= 1 << 0xE,
Partly			= 1 << 0xD,
DontRemove			= 1 << 0xC,
Logical			= 0,
Pixels			= 1 << 2
}	// ChangeCoordsFlags

// ----------------------------------------------------------------------------
// ChangeEventHandler
// Handler of the Change event

public delegate void ChangeEventHandler( object sender, ChangeEventArgs e );

/// <summary>
/// Carries the ChangeType of a Change event; it is set once in the constructor and read-only
/// afterwards.
/// </summary>
public class ChangeEventArgs : EventArgs
{
	private ChangeType m_Type;
	public ChangeEventArgs( ChangeType type ) { m_Type = type; }
	public ChangeType ChangeType { get { return m_Type; } }
}	// ChangeEventArgs

// ----------------------------------------------------------------------------
// ChangeType
// Constants used in the Change event parameter

[Serializable]
[ComVisible(true)]
[Description("Constants used in the Change event parameter")]
public enum ChangeType
{
/// <summary>
/// Listed out of order; values run 1 to 13, with None = 0. Each nonzero value n lines up with the
/// EventMasks bit 1 &lt;&lt; (n + 3): Added = 2 matches ObjectAdded = 1 &lt;&lt; 5, and Selection =
/// 1 matches Select = 1 &lt;&lt; 4.
/// </summary>
Open			= 5,
Selection			= 1,
None			= 0,
Canceled			= 0xD,
Edited			= 0xC,
Completed			= 0xB,
Rotated			= 0xA,
Ungrouped			= 9,
Grouped			= 8,
Deleted			= 7,
Changed			= 6,
Resized		  	= 4,
Moved			= 3,
Added			= 2
}	// ChangeType

// ----------------------------------------------------------------------------
// ClientFlags
// Client sizes flags

[Serializable]
[ComVisible(true)]
[Description("Client sizes flags")]
[Flags]
public enum ClientFlags
{
NoScrollbars			= 1,
Pixels			= 2,
Default			= 0,
}	// ClientFlags

// ----------------------------------------------------------------------------
// ClipboardFormat
// Clipboard Formats

[Serializable]
[Flags]
[ComVisible(true)]
[Description("Clipboard Formats")]
[Editor(typeof(EnumFlagsEditor), typeof(UITypeEditor))]
public enum ClipboardFormat
{
/// <summary>
/// Each format is its own bit from 1 to 256, so several can be held at once, e.g. MetaDraw | Bitmap
/// | EnhMetafile = 1 + 2 + 32 = 35; None is the empty set.
/// </summary>
Clear			= 256,
Metafile			= 16,
Bitmap			= 2,
DataFiles			= 128,
Tiff			= 64,
Palette			= 8,
Dib			= 4,
MetaDraw			= 1,
None			= 0,
EnhMetafile			= 32
}	// ClipboardFormat

// ----------------------------------------------------------------------------
// CoordType
// Coordinates modificators

[Serializable]
[Flags]
[ComVisible(true)]
[Description("Coordinates modificators")]
public enum CoordType
{
/// <summary>
/// Logic is zero and the other members are separate bits (2, 4 and 512), so modifiers are ORed onto
/// Logic, e.g. Pixels | Rotated = 4 + 512 = 516.
/// </summary>
LogicLocal			= 1 << 1,
Logic			= 0,
Rotated			= 1 << 9,
Pixels			= 1 << 2
}	// CoordType

// ----------------------------------------------------------------------------
// DrawMode
// Constants for drawing modes

[Serializable]
[ComVisible(true)]
[Description("Constants for drawing modes")]
public enum DrawMode
{
/// <summary>
/// Non-flag codes running without gaps from Default = 0 to Whiteness = 16, listed in reverse order.
/// </summary>
Whiteness			= 16,
MergePen			= 15,
MergePenNot			= 14,
CopyPen			= 13,
MergeNotPen			= 12,
Nop			= 11,
NotXorPen			= 10,
MaskPen			= 9,
NotMaskPen			= 8,
XorPen			= 7,
Invert			= 6,
MaskPenNot			= 5,
NotCopyPen			= 4,
MaskNotPen			= 3,
NotMergePen			= 2,
Blackness			= 1,
Default			= 0
}	// DrawModes

// ----------------------------------------------------------------------------
// EditFlags
// Constants for editing flags

[Serializable]
[ComVisible(true)]
[Description("Constants for editing flags")]
[Flags]
[Editor(typeof(EnumFlagsEditor), typeof(UITypeEditor))]
public enum EditFlags
{
/// <summary>
/// All is -1, with every one of the 32 bits set, so it contains each named flag and any unnamed
/// higher bit. The named flags take bits 0 to 16, one each.
/// </summary>
All				= -1,
	// Base flags
Open			= 1 << 6,
Move			= 1 << 4,
None			= 0,
SelShiftEx		= 1 << 16,
AutoRoute		= 1 << 15,
NoNullLink		= 1 << 14,
FreeLink		= 1 << 13,
AutoLink		= 1 << 12,
PolyFreeHand	= 1 << 11,
DontScroll		= 1 << 10,
EditShape		= 1 << 9,
KeepObject		= 1 << 8,
KeepRatio		= 1 << 7,
Resize			= 1 << 5,
DrawSceleton	= 1 << 3,
SelGroup		= 1 << 2,
SelShift		= 1 << 1,
Select			= 1
}	// EditFlags

// ----------------------------------------------------------------------------
// EditMode
// Active editing modes

[Serializable]
[ComVisible(true)]
public enum EditMode
{
/// <summary>
/// Edit and Select share the value 11, so they are the same mode: a switch cannot list both as
/// cases, and 11 formats as only one name. Values jump from 14 to 0x16 = 22 and end at LinkPoly =
/// 0x19 = 25.
/// </summary>
Image			= 12,
Polygon			= 9,
Polyline		= 8,
Pie			= 6,
RoundRect			= 3,
Rectangle			= 2,
Text			= 10,
Ellipse			= 4,
View			= 0,
LinkPoly			= 0x19,
Zoom			= 0x18,
LinkLine			= 0x17,
DimLine			= 0x16,
Bezier			= 14,
Rotate			= 13,
Edit			= 11,
Chord			= 7,
Arc			= 5,
Line			= 1,
Select			= 11
} // EditMode

// ----------------------------------------------------------------------------
// EventMasks
// Constants for events mask

[Serializable]
[Flags]
[ComVisible(true)]
[Description("Constants for events mask")]
[Editor(typeof(EnumFlagsEditor), typeof(UITypeEditor))]
public enum EventMasks
{
/// <summary>
/// Each event has its own bit, All = -1 sets every bit, and None = 0 sets none. Events combine by
/// sum, e.g. ObjectMoved | ObjectResized = 64 + 128 = 192.
/// </summary>
All			= -1,
None			= 0,
ObjectCancel			= 1 << 16,
ObjectEdited			= 1 << 15,
ObjectCompleted			= 1 << 14,
ObjectRotated			= 1 << 13,
ObjectUngrouped			= 1 << 12,
ObjectGrouped			= 1 << 11,
ObjectDeleted			= 1 << 10,
ObjectChanged			= 1 << 9,
ObjectOpen			= 1 << 8,
ObjectResized			= 1 << 7,
ObjectMoved			= 1 << 6,
ObjectAdded			= 1 << 5,
Select			= 1 << 4,
OnHotspot			= 1 << 1,
HitObject			= 1 << 0
}	// EventMasks

// ----------------------------------------------------------------------------
// ExportEventHandler
// Handler of the Export event

public delegate void ExportEventHandler( object sender, ExportEventArgs e );

/// <summary>
/// Number is fixed at construction, while State also has a setter, so a handler can change the
/// state on the very instance it receives.
/// </summary>
public class ExportEventArgs : EventArgs
{
	private int m_Number;
	private ExportState m_State;
	public ExportEventArgs( int number, ExportState state ) { m_Number = number; m_State = state; }
	public int Number { get { return m_Number; } }
	// A handler sets Skip to leave the object out of the export
	public ExportState State { get { return m_State; } set { m_State = value; } }
}	// ExportEventArgs

// ----------------------------------------------------------------------------
// ExportFlags
// Constants exporting options

[Serializable]
[Flags]
[ComVisible(true)]
[Description("Constants exporting options")]
[Editor(typeof(EnumFlagsEditor), typeof(UITypeEditor))]
public enum ExportFlags
{
/// <summary>
/// Single bits 0 to 9 that combine freely, with Default = 0 as the empty set, e.g. Clipping |
/// Transparent | Pixels = 1 + 16 + 32 = 49.
/// </summary>
Bitmap			= 1 << 7,
Printing		= 1 << 6,
Zoom			= 1 << 3,
Background		= 1 << 9,
Visible			= 1 << 8,
Pixels			= 1 << 5,
Transparent		= 1 << 4,
UseType			= 1 << 2,
ExportRect		= 1 << 1,
Clipping		= 1 << 0,
Default			= 0
}	// ExportFlags

// ----------------------------------------------------------------------------
// ExportState
// Constants used in the ExportState event parameter

[Serializable]
[ComVisible(true)]
[Description("Constants used in the ExportState event parameter")]
public enum ExportState
{
/// <summary>
/// Plain codes where Finish is 0, so a default ExportState reads as Finish, not Start.
/// </summary>
Process			= 2,
Start			= 1,
Skip			= 3,
Finish			= 0
}	// ExportState

// ----------------------------------------------------------------------------
// FillStyle
// Constants for FillStyle attribute

[Serializable]
[ComVisible(true)]
[Description("Constants for FillStyle attribute")]
public enum FillStyle
{
/// <summary>
/// Filled is bit 8 (256) while the style codes run 0 to 9, so the two never overlap: Filled |
/// Gradient = 265, with both parts recoverable. The enum has no Flags attribute, so such a sum
/// formats as a bare number.
/// </summary>
Filled			= 1<<8,

Gradient		= 9,
Pattern			= 8,
DiagCross		= 7,
BDiagonal		= 5,
FDiagonal		= 4,
Cross			= 6,
Vertical		= 3,
Horizontal		= 2,
Transparent		= 1,
Solid			= 0
}	// FillStyle

// ----------------------------------------------------------------------------
// FindTagsFlags
// Find Tags options

[Serializable]
[Flags]
[ComVisible(true)]
[Description("Find Tags options")]
[Editor(typeof(EnumFlagsEditor), typeof(UITypeEditor))]
public enum FindTagsFlags
{
/// <summary>
/// Deselect = (1 &lt;&lt; 14) | (1 &lt;&lt; 4) = 16400 is Select plus Selected, so any value
/// holding Deselect also tests true for both of those bits. Telling Deselect apart needs the full
/// compare (x &amp; Deselect) == Deselect.
/// </summary>
Current			= 1 << 9,
Cursor			= 1 << 0,
Deselect		= (1 << 14) | (1 << 4),
MatchCase		= 1 << 13,
Exact			= 1 << 12,
Recurse			= 1 << 10,
Selected		= 1 << 4,
WebURL			= 1 << 3,
Click			= 1 << 2,
Select			= 1 << 14,
Invert			= 1 << 11,
Next			= 1 << 8,
First			= 0,
Visible			= 1 << 5,
HotSpot			= 1 << 1
}

// ----------------------------------------------------------------------------
// GradientStyle
// Link styles

[Serializable]
[ComVisible(true)]
[Description("Link styles")]
public enum GradientStyle
{
CenterVert			= 4,
CenterHorz			= 3,
TopToBottom			= 2,
LeftToRight			= 1,
None			= 0
}	// GradientStyle

// ----------------------------------------------------------------------------
// GridStyle
// Constants determine grid style

[Serializable]
[ComVisible(true)]
[Description("Constants determine grid style")]
public enum GridStyle
{
Dashed		= 3,
Dotted		= 2,
Solid		= 1,
Dots		= 0
}	// GridStyle

// ----------------------------------------------------------------------------
// GridView
// Constants determine grid view

[Serializable]
[ComVisible(true)]
[Description("Constants determine grid view")]
public enum GridView
{
/// <summary>
/// Plain codes, not flags, so Under | Above = 3 names no member.
/// </summary>
None		= 0,
Above		= 2,
Under		= 1
}	// GridView

// ----------------------------------------------------------------------------
// HitObjectEventHandler
// Handler of the HitObject event

public delegate void HitObjectEventHandler( object sender, HitObjectEventArgs e );

/// <summary>
/// Holds the hit position as two integers set once in the constructor; HotSpotEventArgs derives
/// from it to add a state.
/// </summary>
public class HitObjectEventArgs : EventArgs
{
	private int m_X, m_Y;
	public HitObjectEventArgs( int x, int y ) { m_X = x; m_Y = y; }
	public int X { get { return m_X; } }
	public int Y { get { return m_Y; } }
}	// HitObjectEventArgs

// ----------------------------------------------------------------------------
// HitTestFlags
// Hit Test options

[Serializable]
[Flags]
[ComVisible(true)]
[Description("Hit Test options")]
[Editor(typeof(EnumFlagsEditor), typeof(UITypeEditor))]
public enum HitTestFlags
{
/// <summary>
/// Same bit layout as FindTagsFlags, Deselect included, except that bit 12 is Logical here where
/// FindTagsFlags has Exact, and bit 13 (MatchCase there) has no name.
/// </summary>
Current		= 1 << 9,
Cursor		= 1 << 0,
Deselect		= (1 << 14) | (1 << 4),
Logical		= 1 << 0xC,
Recurse		= 1 << 10,
Selected		= 1 << 4,
WebURL		= 1 << 3,
Click		= 1 << 2,
Select		= 1 << 14,
Invert		= 1 << 11,
Next		= 1 << 8,
First		= 0,
Visible		= 1 << 5,
HotSpot		= 1 << 1
}

// ----------------------------------------------------------------------------
// HotSpot
// Constants used in the OnHotSpot event parameter 

[Serializable]
[ComVisible(true)]
[Description("Constants used in the OnHotSpot event parameter")]
public enum HotSpot
{
/// <summary>
/// Enter, Leave and Over run 0 to 2, so a default HotSpot is Enter; UserCursor stands apart at -1.
/// </summary>
UserCursor			= -1,
Over				= 2,
Leave				= 1,
Enter				= 0
}	// HotSpot

// ----------------------------------------------------------------------------
// HotSpotEventHandler
// Handler of the OnHotSpot event

public delegate void HotSpotEventHandler( object sender, HotSpotEventArgs e );

/// <summary>
/// Reuses the X and Y of HitObjectEventArgs and adds a State that, unlike the coordinates, can be
/// changed after construction.
/// </summary>
public class HotSpotEventArgs : HitObjectEventArgs
{
	private HotSpot m_State;
	public HotSpotEventArgs( int x, int y, HotSpot state ) : base( x, y ) { m_State = state; }
	// A handler sets UserCursor to keep its own cursor
	public HotSpot State { get { return m_State; } set { m_State = value; } }
}	// HotSpotEventArgs

// ----------------------------------------------------------------------------
// IEventSink
// Receiver of the control events

public interface IEventSink
{
	/// <summary>
	/// The parameters mirror the event-argument classes in this file: _Change takes a ChangeType,
	/// and the hit methods take the X and Y that HitObjectEventArgs carries.
	/// </summary>
	void _Scroll();
	void _Change( ChangeType type );
	void _HitObject( int X, int Y );
	void _HitObjectDouble( int X, int Y );
	/// <summary>
	/// state is passed by ref so the implementer can overwrite it in place and the caller sees the
	/// new value when the call returns, the same role the State setters play in HotSpotEventArgs
	/// and ExportEventArgs.
	/// </summary>
	void _OnHotSpot( int X, int Y, ref HotSpot state );
	void _Export( int Number, ref ExportState state );
}	// IEventSink

// ----------------------------------------------------------------------------
// InRectFlags
// Objects In Rect options

[Serializable]
[Flags]
[ComVisible(true)]
[Description("Objects In Rect options")]
public enum InRectFlags
{
/// <summary>
/// Logical is zero and Local and Pixels are bits 1 and 2, the same positions as in CoordType;
/// Select and Partly are bits 12 and 13, as in OverlappedFlags.
/// </summary>
Partly		= 1 << 0xD,
Local		= 1 << 1,
Logical		= 0,
Select		= 1 << 0xC,
Pixels		= 1 << 2
}	// InRectFlags

// ----------------------------------------------------------------------------
// LineStyle
// Constants for LineStyle attribute

[Serializable]
[Flags]
[ComVisible(true)]
[Description("Constants for LineStyle attribute")]
public enum LineStyle
{
/// <summary>
/// Mixes a dash code in the low three bits (0 to 6) with option flags at bits 4, 8, 9, 12 and 13,
/// so one value holds both. For example, Dash | fClosed | fEndCapFlat = 1 + 16 + 512 = 529, and
/// value &amp; 7 gives back the dash code 1.
/// </summary>
fCornerSquare		= 1 << 0xD,
fCornerBevel		= 1 << 0xC,
fEndCapFlat		= 1 << 9,
fEndCapSquare		= 1 << 8,
fClosed		= 1 << 4,
InsideFrame		= 6,
Null		= 5,
DashDotDot		= 4,
DashDot		= 3,
Dot		= 2,
Dash		= 1,
Solid		  	= 0
}	// LineStyle

// ----------------------------------------------------------------------------
// LinkCoords
// Link coords modificators

[Serializable]
[Flags]
[ComVisible(true)]
[Description("Link coords modificators")]
public enum LinkCoords
{
/// <summary>
/// Default here is a real bit, 1 &lt;&lt; 13 = 8192, not zero, so default(LinkCoords) is Logic
/// rather than Default; Offset takes bit 12 and the rest match CoordType.
/// </summary>
Offset			= 1 << 0xC,
LogicLocal		= 1 << 1,
Logic			= 0,
Default			= 1 << 0xD,
Rotated			= 1 << 9,
Pixels			= 1 << 2
}	// LinkCoords

// ----------------------------------------------------------------------------
// LinkFlags
// Link style flags

[Serializable]
[Flags]
[ComVisible(true)]
[Description("Link style flags")]
[Editor(typeof(EnumFlagsEditor), typeof(UITypeEditor))]
public enum LinkFlags
{
/// <summary>
/// None = 0 and the three options take bits 1, 2 and 3, so Short | Filled | Inverted = 14.
/// </summary>
Short			= 1 << 1,
Inverted		= 1 << 3,
Filled			= 1 << 2,
None			= 0
}	// LinkFlags

// ----------------------------------------------------------------------------
// LinkIndex

[Serializable]
[ComVisible(true)]
[Description("Object move commands")]
public enum LinkIndex
{
/// <summary>
/// Plain codes, not flags: Both is its own value 3, not Start | End, which would give 1; Center = 4
/// follows it.
/// </summary>
Label			= 2,
End				= 1,
Start			= 0,
Center			= 4,
Both			= 3
}	// LinkIndex

// ----------------------------------------------------------------------------
// LinkStyle
// Link styles

[Serializable]
[ComVisible(true)]
[Description("Link styles")]

public enum LinkStyle
{
	Rectangle	= 1,
	Ellipse		= 4,
	PerArrow	= 9,
	PerLine		= 8,
	FillArrow	= 7,
	StealthArrow= 6,
	OpenArrow	= 5,
	Octagon		= 3,
	Diamond		= 2,
	None		= 0,
    Cross       = 10,
}	// LinkStyle

// ----------------------------------------------------------------------------
// LinkType
// Action types

[Serializable]
[ComVisible(true)]
[Description("Action types")]
public enum LinkType
{
Segmented			= 1,
Straight			= 0
}	// LinkType

// ----------------------------------------------------------------------------
// MarkerType
// Marker types

[Serializable]
[ComVisible(true)]
[Description("Marker types")]

public enum MarkerType
{
Selection		= 0,
FixedLink		= 3,
MultiSelection	= 1,
AutoLink		= 4,
Points			= 2
}	// MarkerType

// ----------------------------------------------------------------------------
// ModificationFlags
// Modification flags

[Serializable]
[ComVisible(true)]
[Description("Modification flags")]
[Editor(typeof(EnumFlagsEditor), typeof(UITypeEditor))]
[Flags]
public enum ModificationFlags
{
/// <summary>
/// One bit per option from bit 0 to bit 5, with Default = 0 as the empty set.
/// </summary>
ResizeSingle				= 1<<5,
HitThrough					= 1<<4,
GroupCurrent				= 1<<3,
NoTextClip					= 1<<2,
RealCoords					= 1<<1,
DontUseBorderSize			= 1<<0,
Default						= 0
}	// ModificationFlags

// ----------------------------------------------------------------------------
// MoveFlags
// Clipboard Formats

[Serializable]
[Flags]
[ComVisible(true)]
[Description("Clipboard Formats")]
public enum MoveFlags
{
/// <summary>
/// Change is 3 &lt;&lt; 12 = 12288, exactly Set | Check, so a value holding Change tests true for
/// both. Logical = 0, with LocalLogic and Pixels at bits 1 and 2 as in the coordinate enums.
/// </summary>
Change			= 3<<12,
Check			= 1<<13,
LocalLogic		= 1<<1,
Logical			= 0,
Set				= 1<<12,
Pixels			= 1<<2
}	// MoveFlags

// ----------------------------------------------------------------------------
// MousePointer
// Constants determine mouse pointers

[Serializable]
[ComVisible(true)]
[Description("Constants determine mouse pointers")]

public enum MousePointer
{
/// <summary>
/// Not a Flags enum: the shifted terms only spell out each code, e.g. Edit = 16 + 8 + 4 + 2 + 1 =
/// 31 and ZoomOut = 64 + 16 + 1 = 81. ORing two pointers just lands on another code, as Arrow |
/// Cross = 3 = HBeam.
/// </summary>
Move			= 16,
User			= 15,
Size			= 5,
Icon			= 4,
Scroll			= 17,
Edit			= (1<<4)|(1<<3)|(1<<2)|(1<<1)|(1<<0),
ZoomOut			= (1<<6)|(1<<4)|(1<<0),
ZoomIn			= (1<<6)|(1<<4),
LinkDst			= (1<<6)|(1<<2)|(1<<1),
LinkSrc			= (1<<6)|(1<<2)|(1<<0),
ScrollAll		= (1<<6),
RotateObj		= (1<<5)|(1<<4)|(1<<2)|(1<<0),
AddPoint		= (1<<5)|(1<<4)|(1<<2),
MovePoint		= (1<<5)|(1<<4)|(1<<1)|(1<<0),
MoveObj			= (1<<5)|(1<<4)|(1<<1),
EdStart			= (1<<4)|(1<<2),
DrawPen			= (1<<4)|(1<<1)|(1<<0),
HotSpot			= (1<<4)|(1<<1),
NoDrop			= (1<<3)|(1<<2),
HourGlass		= (1<<3)|(1<<1)|(1<<0),
UpArrow			= (1<<3)|(1<<1),
SizeWE			= (1<<3)|(1<<0),
SizeNWSE		= (1<<3),
SizeNS			= (1<<2)|(1<<1)|(1<<0),
SizeNESW		= (1<<2)|(1<<1),
HBeam			= (1<<1)|(1<<0),
Cross			= (1<<1),
Arrow			= (1<<0),
Default			= 0
}	// MousePointer

// ----------------------------------------------------------------------------
// ObjHandle
// Reserved handles for the Current property

[Serializable]
[ComVisible(true)]
[Description("Reserved handles for the Current property")]
public enum ObjHandle
{
/// <summary>
/// Not flags, and several names share a value: Current, CurrAttr and Default are all 4, so they are
/// interchangeable and 4 formats as only one name. The other codes are Container 1, Selected 2,
/// SelAttr 3, MainContainer 5, Image 6 and Valid 10.
/// </summary>
Image			= 1<<1|1<<2,
Current			= 1<<2,
Container		= 1<<0,
MainContainer	= 1<<2|1<<0,
CurrAttr		= 1<<2,
SelAttr			= 1<<1|1<<0,
Selected		= 1<<1,
Valid			= 1<<3|1<<1,
Default			= 1<<2,
Null			= 0
}	//	ObjHandle

// ----------------------------------------------------------------------------
// ObjHotSpot
// Object HotSpot flags

[Serializable]
[Flags]
[ComVisible(true)]
[Description("Object HotSpot flags")]
[Editor(typeof(EnumFlagsEditor), typeof(UITypeEditor))]
public enum ObjHotSpot
{
/// <summary>
/// All = 1024 + 8 + 2 + 4 + 1 = 1039, exactly every named bit, so any combination of the named
/// flags is contained in All.
/// </summary>
All			= 1 << 0xA | 1 << 3 | 1 << 1 | 1 << 2 | 1 << 0,
Cursor			= 1 << 0,
DblClick		= 1 << 10,
WebURL			= 1 << 3,
Click			= 1 << 2,
None			= 0,
HotSpot			= 1 << 1
}	// ObjHotSpot

// ----------------------------------------------------------------------------
// ObjMove
// Object move commands

[Serializable]
[ComVisible(true)]
[Description("Object move commands")]
public enum ObjMove
{
/// <summary>
/// Plain codes from 0 to 16 listed out of order; the selection moves are NextSelected 7,
/// PrevSelected 8 and FirstSelected 10, and no member has the value 9.
/// </summary>
OpenObject			= 16,
LastInCont			= 15,
FirstInCont			= 14,
MainContainer			= 13,
OpenContainer			= 12,
LastSelected			= 11,
PrevSelected		= 8,
FirstSelected		= 10,
NextSelected		= 7,
LastChild			= 6,
FirstChild			= 5,
Parent				= 4,
Last				= 3,
First				= 2,
Prev				= 1,
Next				= 0
}	// ObjMove

// ----------------------------------------------------------------------------
// ObjShadow
// Object's shadow styles 

[Serializable]
[ComVisible(true)]
[Description("Object's shadow styles")]
public enum ObjShadow
{
Light				= 1,
None				= 0,
Solid				= 3,
Normal				= 2
}	// ObjShadow

// ----------------------------------------------------------------------------
// ObjStatus
// Object status flags

[Serializable]
[Flags]
[ComVisible(true)]
[Description("Object status flags")]
[Editor(typeof(EnumFlagsEditor), typeof(UITypeEditor))]
public enum ObjStatus
{
/// <summary>
/// All = 32 + 16 + 8 + 2 + 4 + 1 = 63 covers bits 0 to 5 only, so DblClick (1024), Resizible (256),
/// FixedBorder (128) and LabelAngle (64) are not part of All.
/// </summary>
All				= 1 << 5 | 1 << 4 | 1 << 3 | 1 << 1 | 1 << 2 | 1 << 0,
Cursor			= 1,
DblClick		= 1 << 10,
Resizible		= 1 << 8,
FixedBorder		= 1 << 7,
LabelAngle		= 1 << 6,
Selected		= 1 << 4,
WebURL			= 1 << 3,
Click			= 1 << 2,
None			= 0,
Visible			= 1 << 5,
HotSpot			= 1 << 1
}	// ObjStatus

// ----------------------------------------------------------------------------
// ObjectTypes
// MetaDraw objects types

[Serializable]
[ComVisible(true)]
[Description("MetaDraw objects types")]
public enum ObjectTypes
{
/// <summary>
/// Values mix decimal and hex: 0x13 = 19, 0x15 = 21, 0x16 = 22 and 0x17 = 23, and 0x1f to 0x23 = 31
/// to 35, with Triangle = 30. Members with the same name in EditMode carry the same number there,
/// e.g. Ellipse = 4, Bezier = 14 and DimLine = 22.
/// </summary>
Link			= 0x15,
PolyPolygon			= 15,
Image			= 12,
Bitmap			= 11,
Polygon			= 9,
Polyline			= 8,
Pie			= 6,
RoundRect			= 3,
Rectangle			= 2,
FloodFill			= 0x13,
Text			= 10,
Ellipse			= 4,
Container			= 0,
Octagon			= 0x23,
Hexagon			= 0x22,
Star			= 0x21,
Pentagon		= 0x20,
Diamond			= 0x1f,
Triangle		= 30,
PolyLink		= 0x17,
DimLine			= 0x16,
SolidPicture		= 16,
Bezier			= 14,
Picture			= 13,
Chord			= 7,
Arc			= 5,
Line			= 1
}	// ObjectTypes

// ----------------------------------------------------------------------------
// OpenDrawStyle
// Constants for container drawing styles

[Serializable]
[ComVisible(true)]
[Description("Constants for container drawing styles")]
public enum OpenDrawStyle
{
Container		= 1,
Hatched			= 2,
Full			= 0
}	// OpenDrawStyle

// ----------------------------------------------------------------------------
// OverlappedFlags
// Objects In Rect options

[Serializable]
[Flags]
[ComVisible(true)]
[Description("Objects In Rect options")]
public enum OverlappedFlags
{
/// <summary>
/// No member is zero, so an empty OverlappedFlags has no name; Select and Partly use bits 12 and 13
/// as in InRectFlags, and AllObjects takes bit 14.
/// </summary>
AllObjects		= 1 << 0xE,
Partly			= 1 << 0xD,
Border			= 1 << 4,
Select			= 1 << 0xC
}	// OverlappedFlags

// ----------------------------------------------------------------------------
// PictureFlags
// Additional flags for picture manipulating

[Serializable]
[Flags]
[ComVisible(true)]
[Description("Additional flags for picture manipulating")]
[Editor(typeof(EnumFlagsEditor), typeof(UITypeEditor))]
public enum PictureFlags
{
/// <summary>
/// The low two bits are SolidMetafile (1) and SolidEnhMetafile (2), and SolidMetafiles = 3 names
/// both. The other options are single bits between bit 4 and bit 15.
/// </summary>
JoinBackground			= 1 << 0xF,
ConvertRotated			= 1 << 0xE,
PictureClip			= 1 << 0xD,
LargeBrush			= 1 << 0xC,
DXFVersion14			= 1 << 10,
DXFDefaultLimits			= 1 << 9,
HideInvisible			= 1 << 8,
InvertDXF			= 1 << 7,
StretchBrush			= 1 << 6,
PicFullBack			= 1 << 5,
PicBackground			= 1 << 4,
SolidMetafiles			= 3,
SolidEnhMetafile			= 2,
SolidMetafile			= 1
}	// PictureFlags

// ----------------------------------------------------------------------------
// PictureSource
// Clipboard Formats

[Serializable]
[ComVisible(true)]
[Description("Clipboard Formats")]
public enum PictureSource
{
/// <summary>
/// CheckClbrFormats and ByCurrent share the value 3, so they cannot both be switch cases, and 3
/// formats as only one name.
/// </summary>
MouseCursor			= 6,
FillPattern			= 5,
BackPicture			= 4,
CheckClbrFormats			= 3,
ByCurrent			= 3,
PictureImage			= 1,
Picture			= 0,
PictureClip			= 2
}	// PictureSource

// ----------------------------------------------------------------------------
// PictureType
// Constants determine a type of picture

[Serializable]
[ComVisible(true)]
[Description("Constants determine a type of picture")]
public enum PictureType
{
/// <summary>
/// Default is 0 and None is -1, so an unset PictureType reads as Default, not None; the other codes
/// are scattered from 1 to 21.
/// </summary>
Icon			= 3,
Metafile			= 2,
Bitmap			= 1,
MetaDraw			= 10,
None			= -1,
TIFF			= 21,
PNG			= 20,
GIF			= 15,
JPEG			= 14,
DXF			= 13,
EnhMetafile	= 4,
Default			= 0
}	// PictureType

// ----------------------------------------------------------------------------
// RepaintType
// Constants for painting method

[Serializable]
[ComVisible(true)]
[Description("Constants for painting method")]
public enum RepaintType
{
Buffered		= 1,
Normal			= 0
}	// RepaintType

// ----------------------------------------------------------------------------
// RotateType
// Rotation types

[Serializable]
[ComVisible(true)]
[Description("Rotation types")]
public enum RotateType
{
To180			= 2,
ToRight			= 1,
ToLeft			= 0
}	// RotateType

// ----------------------------------------------------------------------------
// ScaleUnits
// Constants determine scale units for properties

[Serializable]
[ComVisible(true)]
[Description("Constants determine scale units for properties")]
public enum ScaleUnits
{
/// <summary>
/// Plain codes 0 to 5; the numbers are labels and carry no conversion factor between units.
/// </summary>
Centimeters			= 5,
Millimeters			= 4,
Inches			= 3,
Points			= 2,
Twips			= 1,
Pixels			= 0
}	// ScaleUnits

// ----------------------------------------------------------------------------
// ScrollBarStyle
// Constants determine scrollbars types 

[Serializable]
[ComVisible(true)]
[Description("Constants determine scrollbars types")]
public enum ScrollBarStyle
{
None			= 0,
Always95			= 4,
Auto95			= 3,
Always			= 2,
Auto			= 1
}	// ScrollBarStyle

// ----------------------------------------------------------------------------
// ScrollType
// Type of scrolling commands

[Serializable]
[Flags]
[ComVisible(true)]
[Editor(typeof(EnumFlagsEditor), typeof(UITypeEditor))]
public enum ScrollType
{
/// <summary>
/// RightMiddle = Right | Middle = 3; the other options are single bits 2 to 6, and None = 0.
/// </summary>
Reverse			= 1<<2,
WheelZoom		= 1<<6,
Wheel			= 1<<5,
LReverse		= 1<<4,
Left			= 1<<3,
RightMiddle		= 1|(1<<1),
Middle			= 1<<1,
Right			= 1,
None			= 0
}	// ScrollType

// ----------------------------------------------------------------------------
// SetParamsFlags
// Set params flags

[Serializable]
[Flags]
[ComVisible(true)]
[Description("Set params flags")]
public enum SetParamsFlags
{
/// <summary>
/// Logical is zero, LocalLogic and Pixels are bits 1 and 2 as in MoveFlags, and Add takes bit 4.
/// </summary>
Add			= 1<<4,
LocalLogic		= 1<<1,
Logical		= 0,
Pixels		= 1<<2
}	// SetParamsFlags

// ----------------------------------------------------------------------------
// TextHAlign
// Constants for horizontal text alignment

[Serializable]
[ComVisible(true)]
[Description("Constants for horizontal text alignment")]
public enum TextHAlign
{
Right			= 2,
Center			= 1,
Left			= 0
}	// TextHAlign

// ----------------------------------------------------------------------------
// TextStyle
// Constants for the text object styles

[Serializable]
[ComVisible(true)]
[Description("Constants for the text object styles")]
public enum TextStyle
{
/// <summary>
/// Plain codes 0 to 3, not flags: Bounded | Multiline = 3 equals Boxed, so ORed styles cannot be
/// told apart from Boxed.
/// </summary>
Boxed			= 3,
Multiline		= 2,
Bounded			= 1,
Standard		= 0
}	// TextStyles

// ----------------------------------------------------------------------------
// TextVAlign
// Constants for vertcal text alignment

[Serializable]
[ComVisible(true)]
[Description("Constants for vertcal text alignment")]
public enum TextVAlign
{
/// <summary>
/// Top, Center and Bottom use 0, 1 and 2 like Left, Center and Right in TextHAlign; Baseline = 3
/// has no horizontal counterpart.
/// </summary>
Baseline		= 3,
Bottom			= 2,
Center			= 1,
Top				= 0
}	// TextVAlign

}
