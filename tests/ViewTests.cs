/*
 * xUnit tests that check the MetaDraw control's drawing, its coordinate and unit mapping, property
 * defaults and round trips, its design-time editors, and the engine clean-up when a module
 * unloads. Most tests place the control in a Host, read its form through Form and its control
 * through Draw, and read drawn colours back with Pixel. The unload test runs the control in a
 * second AppDomain, and two MarshalByRefObject classes carry the result back across that boundary.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using WELRONEX.MetaDraw;
using MD = WELRONEX.MetaDraw.MetaDraw;

namespace MetaDraw.Tests
{
    public class ViewTests
    {
        [Fact]
        public void HostedControlPaintsItsPicture()
        {
            using (Host h = new Host())
            {
                h.Draw.PicBackColor = Color.FromArgb(10, 200, 30);
                h.Draw.PicBorderColor = Color.FromArgb(200, 0, 0);
                // Colours are compared by ToArgb because Color equality also compares names, so a
                // named colour and the same ARGB value would differ.
                Assert.Equal(Color.FromArgb(10, 200, 30).ToArgb(), h.Pixel(200, 250).ToArgb());
                // The picture's border runs along its logical rectangle
                int right = h.Draw.LogicToClientX(h.Draw.PicLeft + h.Draw.PicWidth);
                Assert.Equal(Color.FromArgb(200, 0, 0).ToArgb(), h.Pixel(right, 100).ToArgb());
                // A BeginInit and EndInit pair followed by Refresh has no assertion, so this pass
                // only has to complete without an exception.
                h.Draw.BeginInit();
                h.Draw.EndInit();
                h.Draw.Refresh();
            }
        }

        [Fact]
        public void UnitsAndCoordinatesShareOneMapping()
        {
            using (Host h = new Host())
            {
                MD d = h.Draw;
                d.PicXSize = 2880;              // twips: two inches
                d.ScaleUnits = ScaleUnits.Inches;
                // 2880 twips read back in inches gives 2; the third argument allows rounding to
                // three decimals.
                Assert.Equal(2f, d.PicXSize, 3);
                d.ScaleUnits = ScaleUnits.Pixels;
                // The same two inches in pixels are expected to be 192, which is 96 pixels per
                // inch.
                Assert.Equal(192f, d.PicXSize);
                Assert.Equal(400f, d.get_ClientWidth(ClientFlags.Pixels));
                Assert.Equal(400f, d.ClientWidth);
                d.PicLeft = 100;
                d.PicXOfs = 10;
                d.ZoomFactor = 2;
                // Tracing the expected value: logical 600 minus PicLeft 100 is 500 units, times
                // 192/1000 is 96, times zoom 2 is 192, and plus the offset of 10 is client x 202.
                Assert.Equal(10 + 500 * 192 * 2 / 1000, d.LogicToClientX(600));
                Assert.Equal(new Point(600, 250), d.ClientToLogic(d.LogicToClient(new Point(600, 250))));

                d.AutoScale = WELRONEX.MetaDraw.AutoScaleMode.FitToWindow;
                // FitToWindow is expected to match the picture to the 400 by 300 client area.
                Assert.Equal(new SizeF(400, 300), new SizeF(d.PicXSize, d.PicYSize));
                d.OrigWidth = 250;
                d.AutoScale = WELRONEX.MetaDraw.AutoScaleMode.Original;
                Assert.Equal(250f, d.PicXSize);
                d.AutoScale = WELRONEX.MetaDraw.AutoScaleMode.Resize;
                h.Form.ClientSize = new Size(800, 300);
                Host.Pump();
                // Resize keeps the width-to-client ratio, so OrigWidth 250 at a 400 wide client
                // becomes 500 once the client doubles to 800; Pump lets the form handle the resize
                // before the width is read.
                Assert.Equal(500f, d.PicXSize);
            }
        }

        [Fact]
        public void ViewSettingsAreKeptAndDrawn()
        {
            // A new control starts with the defaults that its attributes declare
            MD fresh = new MD();
            foreach (PropertyInfo p in typeof(MD).GetProperties())
            {
                DefaultValueAttribute def = p.GetCustomAttribute<DefaultValueAttribute>();
                // Inherited properties, properties without a declared default and write-only
                // properties are skipped.
                if (def == null || p.DeclaringType != typeof(MD) || p.GetGetMethod() == null) continue;
                object v = p.GetValue(fresh);
                Assert.True(v is Color ? ((Color)v).ToArgb() == ((Color)def.Value).ToArgb() : Equals(def.Value, v), p.Name);
            }
            using (Host h = new Host())
            {
                MD d = h.Draw;
                d.PicBackColor = Color.White;
                d.Redraw = false;
                d.PicBackColor = Color.Blue;
                // With Redraw false the new blue colour is stored but not painted, so the pixel
                // still shows white until Redraw is set back to true.
                Assert.Equal(Color.White.ToArgb(), h.Pixel(300, 280).ToArgb());
                d.Redraw = true;
                Assert.Equal(Color.Blue.ToArgb(), h.Pixel(300, 280).ToArgb());
                d.GridColor = Color.Red;
                d.GridStyle = GridStyle.Solid;
                d.GridWidth = 100;
                d.GridShow = GridView.Above;
                // Logical x 200 is a multiple of the grid width of 100, so the pixel at that
                // column is expected to lie on a red grid line drawn above the picture.
                Assert.Equal(Color.Red.ToArgb(), h.Pixel(d.LogicToClientX(200), 50).ToArgb());
                d.MousePointer = MousePointer.Cross;
                Assert.Equal(Cursors.Cross, d.Cursor);
                Assert.Equal(MousePointer.Cross, d.MousePointer);

                object[][] kept =
                {
                    new object[] { "ShowInvisible", true }, new object[] { "HotSpots", true },
                    new object[] { "Modifications", ModificationFlags.HitThrough }, new object[] { "PictureType", PictureType.PNG },
                    new object[] { "WarningForUnsupportedOperatingSystem", false }, new object[] { "PictureChanged", true },
                    new object[] { "GradientStyle", GradientStyle.TopToBottom }, new object[] { "BackPictureAlignment", BackPictureAlignments.Tile },
                    new object[] { "EditMode", EditMode.Ellipse }, new object[] { "HitSensitivity", 7 }, new object[] { "MarkerSize", 9f },
                    new object[] { "EditFlags", EditFlags.Move }, new object[] { "EventMask", EventMasks.Select },
                    new object[] { "ScrollMouse", ScrollType.Wheel }, new object[] { "ScrollKeyboard", true }, new object[] { "ScrollBars", ScrollBarStyle.None },
                    new object[] { "ScrollCheck", false }, new object[] { "GridAlign", true }, new object[] { "GridHeight", 33 },
                    new object[] { "ExportLeft", 5 }, new object[] { "ExportHeight", 50 }, new object[] { "ClipWidth", 80f },
                    new object[] { "ExportOptions", ExportFlags.Clipping }, new object[] { "DXFScaleFactor", 2.5f },
                    new object[] { "Repaint", RepaintType.Normal }, new object[] { "OpenDraw", OpenDrawStyle.Hatched },
                    new object[] { "ZoomCentering", true }, new object[] { "PictureOptions", PictureFlags.LargeBrush },
                };
                // Pixel units are set first so that size values such as ClipWidth read back in the
                // units in which they were written.
                d.ScaleUnits = ScaleUnits.Pixels;
                foreach (object[] k in kept)
                {
                    PropertyInfo p = typeof(MD).GetProperty((string)k[0]);
                    p.SetValue(d, k[1]);
                    // Each pair is written through reflection and must read back as the same
                    // value.
                    Assert.Equal(k[1], p.GetValue(d));
                }
                d.MetaDC = 1234;
                d.Hpal = 5678;
            }
        }

        [Fact]
        public void AboutBoxShowsTheVersion()
        {
            using (Host h = new Host())
            {
                PropertyDescriptor about = TypeDescriptor.GetProperties(h.Draw)["About"];
                Assert.Equal("(About)", about.Converter.ConvertToString(h.Draw.About));
                string shown = null;
                // The About editor opens a modal form and blocks; this Idle handler runs inside
                // that modal loop, takes the text of the first control on any form other than the
                // host, and closes that form so that Edit returns.
                EventHandler idle = (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                        if (f != h.Form) { shown = f.Controls[0].Text; f.Close(); break; }
                };
                Application.Idle += idle;
                try
                {
                    UITypeEditorHelper.Edit(about, h.Draw, null);
                }
                finally { Application.Idle -= idle; }
                Assert.Contains("MetaDraw", shown);
                Assert.Contains("4.1.0", shown);
            }
        }

        [Fact]
        public void FlagsEditorSumsTheCheckedFlags()
        {
            MD d = new MD();
            d.EventMask = EventMasks.OnHotspot;
            PropertyDescriptor mask = TypeDescriptor.GetProperties(d)["EventMask"];
            CheckedListBox seen = null;
            // The callback receives the editor's list before the edit completes; it checks that
            // only OnHotspot starts checked and then leaves just HitObject and Select checked.
            object result = UITypeEditorHelper.Edit(mask, d, list =>
            {
                seen = (CheckedListBox)list;
                for (int i = 0; i < seen.Items.Count; i++)
                {
                    if (seen.GetItemChecked(i)) Assert.Equal("OnHotspot", seen.Items[i]);
                    seen.SetItemChecked(i, (string)seen.Items[i] == "HitObject" || (string)seen.Items[i] == "Select");
                }
            });
            // The returned value is the bitwise OR of the checked flags.
            Assert.Equal(EventMasks.HitObject | EventMasks.Select, result);
            Assert.Equal(15, seen.Items.Count);
        }

        [Fact]
        public void ModuleUninitializerRunsTheEngineCleanUp()
        {
            // A separate domain is used so that unloading it runs the module uninitializer without
            // ending the test process.
            AppDomain domain = AppDomain.CreateDomain("unload", null, AppDomain.CurrentDomain.SetupInformation);
            UnloadRecord record = new UnloadRecord();
            // The probe is created inside the new domain and used through a proxy, while the
            // record stays in the test domain, so a write made during unload is still visible
            // here.
            UnloadProbe probe = (UnloadProbe)domain.CreateInstanceAndUnwrap(typeof(UnloadProbe).Assembly.FullName, typeof(UnloadProbe).FullName);
            Assert.Equal(PictureType.PNG, probe.Start(record));
            AppDomain.Unload(domain);
            // The engine's clean-up ran first: the picture handle had lost its picture
            Assert.Equal(PictureType.None, record.Seen);
        }
    }

    public class UnloadRecord : MarshalByRefObject
    {
        /// <summary>
        /// The field starts at Default, so reading None afterwards shows that the handler ran after
        /// the picture was released.
        /// </summary>
        public PictureType Seen = PictureType.Default;
    }

    public class UnloadProbe : MarshalByRefObject
    {
        public PictureType Start(UnloadRecord record)
        {
            MD d = null;
            // Registered before the engine registers its own, so it runs after it
            ModuleSupport.ModuleUninitializer._ModuleUninitializer.AddHandler((s, e) => record.Seen = d.PictureImage.Type);
            d = new MD();
            using (Bitmap b = new Bitmap(4, 4))
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                b.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                // A 4 by 4 PNG encoded in memory is loaded as the picture image, so its type is
                // expected to report PNG.
                d.LoadPicture(ms.ToArray(), PictureSource.PictureImage);
            }
            return d.PictureImage.Type;
        }
    }
}
