/*
 * Tests moving pictures in and out of the MetaDraw control: native files and streams, PNG and
 * bitmap export, the Picture and PictureImage properties, the picture buffers, the clipboard,
 * image maps, and saved settings. Loads report failure through a nonzero return value, while saves
 * throw CMetaDrawException. Each test instance gets its own temporary directory, created in the
 * constructor and deleted with all its files in Dispose. Several tests load into a second Host to
 * check that data survives a move to another control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;
using WELRONEX.MetaDraw;
using MD = WELRONEX.MetaDraw.MetaDraw;

namespace MetaDraw.Tests
{
    public class PictureTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" form makes the directory name unique for each test instance.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "metadraw-" + Guid.NewGuid().ToString("N"));

        public PictureTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>
        /// Sets the fill on the newly added object, which is current, and returns its handle.
        /// </summary>
        static ObjHandle AddFilled(MD d, ObjectTypes type, Color fill)
        {
            d.AddObject(type);
            d.FillColor = fill;
            return d.Current;
        }

        [Fact]
        public void SavedDrawingLoadsBackAndPngShowsIt()
        {
            using (Host h = new Host())
            using (Host other = new Host())
            {
                MD d = h.Draw;
                AddFilled(d, ObjectTypes.Ellipse, Color.Red);
                d.Action(Actions.RotateRight);
                d.AddObject(ObjectTypes.Text);
                string file = Path.Combine(dir, "a.mdr"), png = Path.Combine(dir, "a.png");
                // With no type given, the native format is written; the next line renders the same
                // picture to PNG.
                d.SavePicture(file, PictureSource.Picture);
                d.SavePicture(png, PictureSource.Picture, PictureType.PNG);

                // A return value of 0 means the load succeeded.
                Assert.Equal(0, other.Draw.LoadPicture(file, PictureSource.Picture));
                Assert.Equal(2, other.Draw.get_ObjCount(ObjHandle.MainContainer));
                other.Draw.ObjMove(ObjMove.First);
                // The ellipse's default square of 250..750 keeps its left and right bounds after
                // the quarter turn.
                Assert.Equal(new object[] { ObjectTypes.Ellipse, Color.Red.ToArgb(), 250, 750 },
                    new object[] { other.Draw.ObjType, other.Draw.FillColor.ToArgb(), other.Draw.ObjLeft, other.Draw.ObjRight });
                // A freshly loaded picture counts as unchanged.
                Assert.False(other.Draw.PictureChanged);

                // The PNG is the picture at its original size with the objects on it
                using (Bitmap b = new Bitmap(png))
                {
                    Assert.Equal(new Size(384, 384), b.Size);
                    // The pixel at half the image size lies inside the red ellipse.
                    Assert.Equal(Color.Red.ToArgb(), b.GetPixel(192, 192).ToArgb());
                }
                // Picture gives an MDPicture of the right type that loads into another control
                MDPicture pic = d.Picture;
                Assert.Equal(PictureType.MetaDraw, pic.Type);
                other.Draw.Clear();
                other.Draw.Picture = pic;
                Assert.Equal(2, other.Draw.get_ObjCount(ObjHandle.MainContainer));
                // Assigning Picture makes it a value to serialize, and ResetPicture clears that
                // state again.
                Assert.True(other.Draw.ShouldSerializePicture());
                other.Draw.ResetPicture();
                Assert.False(other.Draw.ShouldSerializePicture());

                // PictureImage from a PNG stream, swapped with the main picture
                using (FileStream s = File.OpenRead(png))
                    Assert.Equal(0, d.LoadPicture(s, PictureSource.PictureImage));
                Assert.Equal(PictureType.PNG, d.PictureImage.Type);
                Assert.True(d.ShouldSerializePictureImage());
                // ImageInsert adds PictureImage as a new object, so the two loaded objects become
                // three.
                d.Action(Actions.ImageInsert);
                Assert.Equal(3, d.get_ObjCount(ObjHandle.MainContainer));
                // ImageCopy replaces PictureImage with the main picture in native format.
                d.Action(Actions.ImageCopy);
                Assert.Equal(PictureType.MetaDraw, d.PictureImage.Type);
                d.ResetPictureImage();
                Assert.Null(d.PictureImage);
            }
        }

        [Fact]
        public void PictureBuffersAreDrawn()
        {
            using (Host h = new Host())
            {
                MD d = h.Draw;
                using (Bitmap green = new Bitmap(8, 8))
                using (MemoryStream ms = new MemoryStream())
                {
                    using (Graphics g = Graphics.FromImage(green)) g.Clear(Color.Lime);
                    green.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                    // The same 8×8 lime BMP bytes feed every buffer in this test.
                    byte[] bmp = ms.ToArray();
                    d.LoadPicture(bmp, PictureSource.BackPicture);
                    d.BackPictureAlignment = BackPictureAlignments.Tile;
                    // The tiled back picture covers the point at logical (100,100), which lies
                    // outside any object.
                    Assert.Equal(Color.Lime.ToArgb(), h.Pixel(d.LogicToClientX(100), d.LogicToClientY(100)).ToArgb());
                    // The back picture is cleared so that the lime seen next can only come from
                    // the pattern fill.
                    d.BackPicture = null;
                    d.AddObject(ObjectTypes.Rectangle);
                    d.FillStyle = FillStyle.Pattern;
                    d.LoadPicture(bmp, PictureSource.FillPattern);
                    // The rectangle's centre at (500,500) shows the lime pattern.
                    Assert.Equal(Color.Lime.ToArgb(), h.Pixel(d.LogicToClientX(500), d.LogicToClientY(500)).ToArgb());
                    d.AddObject(ObjectTypes.Picture);
                    d.ObjPicture = null;
                    // ByCurrent loads the bytes into the current Picture object, whose default
                    // bounds 250..750 contain logical (300,300).
                    Assert.Equal(0, d.LoadPicture(bmp, PictureSource.ByCurrent));
                    Assert.Equal(Color.Lime.ToArgb(), h.Pixel(d.LogicToClientX(300), d.LogicToClientY(300)).ToArgb());
                    d.LoadPicture(bmp, PictureSource.MouseCursor);
                    // The loaded cursor is used only once MousePointer is set to User.
                    d.MousePointer = MousePointer.User;
                    Assert.NotSame(System.Windows.Forms.Cursors.Default, d.Cursor);
                }
            }
        }

        [Fact]
        public void FailingLoadsAndSavesReportTheirStatus()
        {
            using (Host h = new Host())
            {
                MD d = h.Draw;
                string junk = Path.Combine(dir, "junk.bin");
                File.WriteAllText(junk, "not a picture");
                // A missing file returns a nonzero status instead of throwing.
                Assert.NotEqual(0, d.LoadPicture(Path.Combine(dir, "missing.png"), PictureSource.Picture));
                Assert.NotEqual(0, d.LoadPicture(junk, PictureSource.Picture));
                // Forcing the DXF type does not make unreadable content load.
                Assert.NotEqual(0, d.LoadPicture(junk, PictureSource.Picture, PictureType.DXF));
                CMetaDrawException e = Assert.Throws<CMetaDrawException>(() => d.SavePicture(new MemoryStream(), PictureSource.Picture, PictureType.EnhMetafile));
                Assert.Equal(unchecked((int)0x80040000) | 50, e.Code);
                // Saving throws because this test has not loaded any PictureImage.
                Assert.Throws<CMetaDrawException>(() => d.SavePicture(new MemoryStream(), PictureSource.PictureImage, PictureType.PNG));
            }
        }

        [Fact]
        public void ClipboardCarriesObjectsToAnotherControl()
        {
            using (Host h = new Host())
            using (Host other = new Host())
            {
                AddFilled(h.Draw, ObjectTypes.Ellipse, Color.Red);
                AddFilled(h.Draw, ObjectTypes.Rectangle, Color.Blue);
                // Mono's clipboard carries no bitmaps: the result says what moved
                ClipboardFormat copied = h.Draw.CopyToClipboard(ClipboardFormat.Clear | ClipboardFormat.MetaDraw | ClipboardFormat.Bitmap | ClipboardFormat.DataFiles);
                Assert.Equal(ClipboardFormat.MetaDraw, copied & ~ClipboardFormat.Bitmap);
                // Pasting reports the formats it used; the objects arrive selected in the other
                // control.
                Assert.Equal(ClipboardFormat.MetaDraw, other.Draw.PasteFromClipboard(ClipboardFormat.MetaDraw | ClipboardFormat.Bitmap));
                Assert.Equal(2, other.Draw.get_ObjCount(ObjHandle.MainContainer));
                Assert.Equal(2, other.Draw.get_ObjCount(ObjHandle.Selected));
                // A bitmap pastes into PictureImage only if the copy put one on the clipboard.
                Assert.Equal(copied & ClipboardFormat.Bitmap, other.Draw.PasteFromClipboard(ClipboardFormat.Bitmap, PictureSource.PictureImage));
            }
        }

        [Fact]
        public void ExportEventsFireAndSkipLeavesAnObjectOut()
        {
            using (Host h = new Host())
            {
                MD d = h.Draw;
                d.PicBackColor = Color.White;
                AddFilled(d, ObjectTypes.Rectangle, Color.Red);
                AddFilled(d, ObjectTypes.Ellipse, Color.Blue);
                List<string> seen = new List<string>();
                d.Export += (s, e) =>
                {
                    // Start and Finish carry the object count, 2, and Process carries each
                    // object's 1-based number.
                    seen.Add(e.State + " " + e.Number);
                    // Setting Skip while object 2, the blue ellipse, is being processed leaves it
                    // out of the export.
                    if (e.State == ExportState.Process && e.Number == 2) e.State = ExportState.Skip;
                };
                d.ExportOptions = ExportFlags.Clipping;
                d.ScaleUnits = ScaleUnits.Pixels;
                // A 20×10 clip in pixel units; the exported bitmap has exactly this size.
                d.ClipLeft = 180;
                d.ClipTop = 180;
                d.ClipWidth = 20;
                d.ClipHeight = 10;
                MemoryStream ms = new MemoryStream();
                d.SavePicture(ms, PictureSource.Picture, PictureType.Bitmap);
                Assert.Equal(new[] { "Start 2", "Process 1", "Process 2", "Finish 2" }, seen.ToArray());
                using (Bitmap b = new Bitmap(new MemoryStream(ms.ToArray())))
                {
                    Assert.Equal(new Size(20, 10), b.Size);
                    // The clip's centre shows the red rectangle because the ellipse that would
                    // cover it was skipped.
                    Assert.Equal(Color.Red.ToArgb(), b.GetPixel(10, 5).ToArgb());
                }
            }
        }

        [Fact]
        public void ImageMapsGoBothWays()
        {
            using (Host h = new Host())
            {
                MD d = h.Draw;
                string html = "<html><map name=\"nav\">\n<area shape=\"rect\" coords=\"10,20,110,70\" href=\"a.html\">\n" +
                    "<area shape=\"rect\" coords=\"150,20,250,70\" href=\"b.html?x=1&amp;y=2\">\n</map></html>";
                string file = Path.Combine(dir, "map.html");
                File.WriteAllText(file, html);
                // Both areas are read; the last object created stays current, with its &amp;
                // decoded.
                Assert.Equal(2, d.ReadImageMap(file, "nav"));
                Assert.Equal("b.html?x=1&y=2", d.ObjURL);
                // Area coordinates are taken as client pixels and converted to logical units.
                Assert.Equal(new[] { d.ClientToLogicX(150), d.ClientToLogicY(20) }, new[] { d.ObjLeft, d.ObjTop });
                MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(html));
                // There is no map named "other", so 0 is returned; the stream is left open for the
                // caller.
                Assert.Equal(0, d.ReadImageMap(stream, "other"));
                Assert.True(stream.CanRead);

                d.AddObject(ObjectTypes.Rectangle);             // no URL: no area
                d.Current = ObjHandle.Null;
                // Starting from Null, First selects the earliest object, the area for "a.html",
                // which is then hidden.
                d.ObjMove(ObjMove.First);
                d.ObjVisible = false;                           // not visible: no area
                // Only the visible object with a URL is written back, its bounds converted to
                // client pixels and its ampersand escaped again.
                Assert.Equal("<map name=\"nav\">\n<area shape=\"rect\" coords=\"150,20,250,70\" href=\"b.html?x=1&amp;y=2\">\n</map>\n",
                    d.CreateImageMap("nav"));
                Assert.Equal("", d.WebURLBase);
                Assert.Equal("", d.WebTargetFrame);
            }
        }

        [Fact]
        public void SettingsSavedFromOneControlLoadIntoAnother()
        {
            using (Host h = new Host())
            using (Host other = new Host())
            {
                MD d = h.Draw;
                d.PicBackColor = Color.Teal;
                d.GridShow = GridView.Above;
                d.PicXSize = 1440;
                d.LineWidth = 2.5f;
                d.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                using (Bitmap b = new Bitmap(3, 3))
                using (MemoryStream ms = new MemoryStream())
                {
                    b.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    d.LoadPicture(ms.ToArray(), PictureSource.PictureImage);
                }
                string file = Path.Combine(dir, "settings.bin");
                // Settings go through a file and then through a stream; the stream is left open.
                d.SaveData(file);
                other.Draw.LoadData(file);
                MemoryStream stream = new MemoryStream();
                d.SaveData(stream);
                stream.Position = 0;
                other.Draw.LoadData(stream);
                Assert.True(stream.CanRead);
                Assert.Equal(new object[] { Color.Teal.ToArgb(), GridView.Above, 1440f, 2.5f, System.Windows.Forms.BorderStyle.FixedSingle, PictureType.PNG },
                    new object[] { other.Draw.PicBackColor.ToArgb(), other.Draw.GridShow, other.Draw.PicXSize, other.Draw.LineWidth,
                        other.Draw.BorderStyle, other.Draw.PictureImage.Type });

                // Four arbitrary bytes fail with a SerializationException or a subclass of it.
                Assert.ThrowsAny<SerializationException>(() => other.Draw.LoadData(new MemoryStream(new byte[] { 1, 2, 3, 4 })));
                // A file that fails to load is closed again
                string bad = Path.Combine(dir, "bad.bin");
                File.WriteAllBytes(bad, new byte[] { 1, 2, 3, 4 });
                Assert.ThrowsAny<SerializationException>(() => other.Draw.LoadData(bad));
                // Opening with FileShare.None succeeds only if the failed LoadData released its
                // handle.
                using (new FileStream(bad, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
                // A setting saved by a version that had a property this one lacks is passed over
                MemoryStream old = new MemoryStream();
                BinaryFormatter f = new BinaryFormatter();
                // A header followed by name and value records, written with BinaryFormatter in the
                // same form LoadData reads.
                f.Serialize(old, new MDStreamHeader(2, ""));
                f.Serialize(old, new MDStreamData("RetiredSetting", 5));
                f.Serialize(old, new MDStreamData("GridWidth", 40));
                old.Position = 0;
                other.Draw.LoadData(old);
                // The unknown name is passed over, and the record after it is still applied.
                Assert.Equal(40, other.Draw.GridWidth);
            }
        }
    }
}
