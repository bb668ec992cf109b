/*
 * Drives a shown MetaDraw control through window messages sent by Host and checks how it draws,
 * hits, selects, moves, types, scrolls and paints its border. Coordinates given to Send are client
 * pixels, while object bounds are logical units, so each check converts with ClientToLogic or
 * LogicToClient instead of assuming a scale. Each test builds its own Host and disposes it, so no
 * state carries between tests. Keys go through PreProcessMessage, the way a form routes them,
 * rather than through Send.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using WELRONEX.MetaDraw;
using MD = WELRONEX.MetaDraw.MetaDraw;

namespace MetaDraw.Tests
{
    public class InputTests
    {
        /// <summary>
        /// Standard Win32 message identifiers, passed unchanged as the message number to Host.Send.
        /// </summary>
        const int WM_KEYDOWN = 0x100, WM_CHAR = 0x102, WM_MOUSEMOVE = 0x200, WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202,
            WM_LBUTTONDBLCLK = 0x203, WM_MOUSEWHEEL = 0x20A;

        /// <summary>
        /// Sends only one move between press and release, so the control must handle the whole
        /// displacement in a single step.
        /// </summary>
        static void Drag(Host h, int x1, int y1, int x2, int y2)
        {
            h.Send(WM_LBUTTONDOWN, x1, y1);
            h.Send(WM_MOUSEMOVE, x2, y2);
            h.Send(WM_LBUTTONUP, x2, y2);
        }

        [Fact]
        public void MouseDrawsClicksSelectsAndKeysMoveAndType()
        {
            using (Host h = new Host())
            {
                MD d = h.Draw;
                d.EditMode = EditMode.Rectangle;
                Drag(h, 40, 40, 120, 100);
                Assert.Equal(1, d.get_ObjCount(ObjHandle.MainContainer));
                Assert.Equal(ObjectTypes.Rectangle, d.ObjType);
                // GridAlign is not yet on, so the rectangle's logical bounds equal the converted
                // drag corners exactly, with no snapping.
                Assert.Equal(new[] { d.ClientToLogicX(40), d.ClientToLogicY(40), d.ClientToLogicX(120), d.ClientToLogicY(100) },
                    new[] { d.ObjLeft, d.ObjTop, d.ObjRight, d.ObjBottom });
                Assert.Equal(ChangeType.Added, h.Changes[0]);

                List<Point> hits = new List<Point>(), doubles = new List<Point>();
                d.HitObject += (s, e) => hits.Add(new Point(e.X, e.Y));
                d.HitObjectDouble += (s, e) => doubles.Add(new Point(e.X, e.Y));
                d.EditMode = EditMode.Edit;
                // The point (80,70) lies inside the rectangle drawn from (40,40) to (120,100); the
                // double-click message follows a full press and release, as Windows sends it for a
                // second click.
                h.Send(WM_LBUTTONDOWN, 80, 70);
                h.Send(WM_LBUTTONUP, 80, 70);
                h.Send(WM_LBUTTONDBLCLK, 80, 70);
                Assert.Equal(new Point(80, 70), hits[0]);
                Assert.Equal(new Point(80, 70), doubles[0]);
                Assert.True(d.ObjSelected);
                Assert.Contains(ChangeType.Selection, h.Changes);

                int left = d.ObjLeft;
                Drag(h, 80, 70, 100, 70);
                // The 20-pixel drag is measured as the difference of two conversions, so the check
                // holds for any logical scale.
                Assert.Equal(left + d.ClientToLogicX(100) - d.ClientToLogicX(80), d.ObjLeft);
                Assert.Equal(ChangeType.Moved, h.Changes[h.Changes.Count - 1]);

                // An arrow key goes through PreProcessMessage and moves the selection a grid step
                left = d.ObjLeft;
                Message key = Message.Create(d.Handle, WM_KEYDOWN, new System.IntPtr((int)Keys.Right), System.IntPtr.Zero);
                // A true result means the control consumed the arrow key itself.
                Assert.True(d.PreProcessMessage(ref key));
                Host.Pump();
                Assert.Equal(left + d.GridWidth, d.ObjLeft);

                d.EditMode = EditMode.Text;
                h.Send(WM_LBUTTONDOWN, 200, 200);
                h.Send(WM_LBUTTONUP, 200, 200);
                Assert.Equal(ObjectTypes.Text, d.ObjType);
                // Each character goes as WM_CHAR with the code in wParam, and the position is
                // ignored; the final backspace removes the 'x', which leaves "Hi".
                foreach (char c in "Hix\b") h.Send(WM_CHAR, 0, 0, c);
                Assert.Equal("Hi", d.Text);
            }
        }

        [Fact]
        public void SensitivityEventMaskEditFlagsAndGrid()
        {
            using (Host h = new Host())
            {
                MD d = h.Draw;
                d.AddObject(ObjectTypes.Rectangle);
                // These coordinates give a point on the object's right edge, 10 pixels below its
                // top.
                int right = d.LogicToClientX(d.ObjRight), y = d.LogicToClientY(d.ObjTop) + 10;
                int hits = 0;
                d.HitObject += (s, e) => hits++;
                // With a sensitivity of 3, a press 3 pixels outside the edge still hits, while one
                // 5 pixels outside does not, so exactly one hit is counted.
                d.HitSensitivity = 3;
                h.Send(WM_LBUTTONDOWN, right + 3, y);
                h.Send(WM_LBUTTONDOWN, right + 5, y);
                Assert.Equal(1, hits);
                // With HitObject removed from the mask, a press well inside the object raises no
                // event, so the count stays at 1.
                d.EventMask = EventMasks.All & ~EventMasks.HitObject;
                h.Send(WM_LBUTTONDOWN, right - 5, y);
                h.Send(WM_LBUTTONUP, right - 5, y);
                Assert.Equal(1, hits);

                // Without the Move flag a drag in Edit mode selects but does not move
                d.EditMode = EditMode.Edit;
                d.EditFlags = EditFlags.Select;
                int left = d.ObjLeft;
                Drag(h, right - 5, y, right + 40, y);
                Assert.True(d.ObjSelected);
                Assert.Equal(left, d.ObjLeft);
                // GridAlign snaps a drawn object to the grid
                d.GridAlign = true;
                d.EditMode = EditMode.Line;
                // Drawing starts from client points that are deliberately off the grid; the
                // assertion then requires every logical bound to be a multiple of 20.
                Drag(h, 13, 17, 71, 93);
                Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { d.ObjLeft % 20, d.ObjTop % 20, d.ObjRight % 20, d.ObjBottom % 20 });
            }
        }

        [Fact]
        public void HotSpotsEnterOverLeave()
        {
            using (Host h = new Host())
            {
                MD d = h.Draw;
                d.AddObject(ObjectTypes.Ellipse);
                // Cursor is combined with HotSpot so that the pointer itself changes over the
                // object, which is checked with Cursors.Hand.
                d.ObjHotSpot = ObjHotSpot.HotSpot | ObjHotSpot.Cursor;
                d.HotSpots = true;
                List<HotSpot> states = new List<HotSpot>();
                d.OnHotSpot += (s, e) => states.Add(e.State);
                // Logical (500,500) is the centre of a new default object, which spans 250..750.
                int x = d.LogicToClientX(500), y = d.LogicToClientY(500);
                h.Send(WM_MOUSEMOVE, x, y);
                Assert.Equal(Cursors.Hand, d.Cursor);
                // A second move that stays inside the object is what produces the Over state.
                h.Send(WM_MOUSEMOVE, x + 1, y);
                // The point (5,5) is outside the object, which gives Leave and restores the
                // default cursor.
                h.Send(WM_MOUSEMOVE, 5, 5);
                // Moving the pointer sends more moves of its own: each state stands once, in order
                Assert.Equal(new[] { HotSpot.Enter, HotSpot.Over, HotSpot.Leave }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Distinct(states)));
                Assert.Equal(Cursors.Default, d.Cursor);
            }
        }

        [Fact]
        public void WheelKeyboardScrollAndBorder()
        {
            using (Host h = new Host())
            {
                MD d = h.Draw;
                int wheels = 0, scrolls = 0;
                d.MouseWheel += (s, e) => wheels++;
                d.Scroll += (s, e) => scrolls++;
                d.ScrollMouse = ScrollType.Wheel;
                d.ScaleUnits = ScaleUnits.Pixels;
                // The high word of wParam carries the wheel delta; 120 is one notch.
                h.Send(WM_MOUSEWHEEL, 50, 50, 120 << 16);
                Assert.Equal(1, wheels);
                // One wheel notch scrolls the vertical offset by one grid height, in pixels
                // because of ScaleUnits.Pixels.
                Assert.Equal(d.GridHeight, (int)d.PicYOfs);
                d.ScrollKeyboard = true;
                Message key = Message.Create(d.Handle, WM_KEYDOWN, new System.IntPtr((int)Keys.Left), System.IntPtr.Zero);
                d.PreProcessMessage(ref key);
                Host.Pump();
                Assert.Equal(d.GridWidth, (int)d.PicXOfs);
                // Two scrolls are expected: one from the wheel and one from the Left key.
                Assert.Equal(2, scrolls);

                d.PicBackColor = Color.White;
                d.BorderStyle = BorderStyle.FixedSingle;
                // Column 0 shows the black single-line border; once the border is removed, the
                // same pixel shows the white picture background.
                Assert.Equal(Color.Black.ToArgb(), h.Pixel(0, 150).ToArgb());
                d.BorderStyle = BorderStyle.None;
                Assert.Equal(Color.White.ToArgb(), h.Pixel(0, 150).ToArgb());
            }
        }
    }
}
