// STAND-IN for the native MetaDraw drawing engine, not the engine: its document, a plain list of
// objects with their attributes, as the stand-in's Module1 and painter use it.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace WELRONEX.MetaDraw
{
	// The drawing attributes that new objects take and each object keeps
	[Serializable]
	internal class MDAttr
	{
		public int DrawMode = (int)WELRONEX.MetaDraw.DrawMode.CopyPen, BackStyle, LineStyle, FillStyle;
		public uint BackColor = Module1.rg( Color.Gray ), LineColor, FillColor = Module1.rg( Color.White ), TextColor;
		public float LineWidth = 1.0f, FontOrient, FontSize = 12.0f, FontWidth;
		public int TextHAlign, TextVAlign, TextStyle, FontBold, FontItalic, FontStrikethru, FontUnderline, FontCharSet;
		public string FontName = "Arial";

		public MDAttr Clone() { return (MDAttr)MemberwiseClone(); }
	}	// MDAttr

	// The link data of a link object; the ends are indexed by LinkIndex
	[Serializable]
	internal class MDLink
	{
		public MDObj pSrc, pDst, pLabel;
		public short[] sStyle = new short[5], sFlags = new short[5];
		public float[] fWidth = { 8, 8, 8, 8, 8 }, fLength = { 10, 10, 10, 10, 10 };
		public uint[] uColor = new uint[5];
	}	// MDLink

	[Serializable]
	internal class MDObj
	{
		public int Handle;
		public ObjectTypes Type;
		// Logical coordinates of the start and end points: a line keeps its direction
		public int X1, Y1, X2, Y2;
		public MDAttr Attr;
		public string Text = "", URL = "";
		public List<string> Tags = new List<string>();
		public int Status = (int)ObjStatus.Visible;
		public float Rotation;
		public int Resolution = 10;
		public short Shadow;
		public uint ShadowColor = Module1.rg( Color.Gray );
		public int ShadowX = 4, ShadowY = 4;
		public MDObj Parent;
		public List<MDObj> Children = new List<MDObj>();
		public MDLink Link;
		public Bitmap Image;

		public bool Selected { get { return (Status & (int)ObjStatus.Selected) != 0; } }
		public bool Visible { get { return (Status & (int)ObjStatus.Visible) != 0; } }
		public bool IsContainer { get { return Type == ObjectTypes.Container; } }
	}	// MDObj

	// A picture of the engine: the main drawing, PictureImage and the other picture buffers
	[Serializable]
	internal class CMDPicture
	{
		public List<MDObj> Objects = new List<MDObj>();
		public int Left, Top, Width = 1000, Height = 1000;
		public int OrigWidth = 384, OrigHeight = 384;
		public PictureType Type = PictureType.MetaDraw;
		// The raster of a picture loaded from an image file
		public Bitmap Raster;
		[NonSerialized] public CMDrawWrapper pOwner;
	}	// CMDPicture

}	// WELRONEX.MetaDraw namespace
