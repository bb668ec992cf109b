/*
 * Tests the object model of the MetaDraw control. Every attribute read or written goes to whatever
 * Current names: a single object, or the pseudo-handle for all selected objects. AddObject makes
 * the new object current, which is why the Add helper reads Current right after calling it. The
 * tests cover navigation with ObjMove, status flags, removal with the order of its Change events,
 * overlap queries that can also select, actions on bounds, z-order and grouping, links, shadows
 * and the undo levels. Most tests use a shown Host so that pixels and change events can be
 * checked; the overlap test needs no window and uses a bare control.
 */
using System.Drawing;
using Xunit;
using WELRONEX.MetaDraw;
using MD = WELRONEX.MetaDraw.MetaDraw;

namespace MetaDraw.Tests
{
    public class ObjectTests
    {
        /// <summary>
        /// Reads the handle through Current right after AddObject, since the new object becomes
        /// current.
        /// </summary>
        static ObjHandle Add(MD d, ObjectTypes type)
        {
            d.AddObject(type);
            return d.Current;
        }

        static Point Center(MD d)
        {
            // Uses integer division of the logical bounds; for 250..750 the centre is 500, which
            // is then converted to client pixels.
            return new Point(d.LogicToClientX((d.ObjLeft + d.ObjRight) / 2), d.LogicToClientY((d.ObjTop + d.ObjBottom) / 2));
        }

        [Fact]
        public void AttributesGoToTheCurrentSelectedAndNewObjects()
        {
            using (Host h = new Host())
            {
                MD d = h.Draw;
                ObjHandle a = Add(d, ObjectTypes.Rectangle);
                ObjHandle b = Add(d, ObjectTypes.Ellipse);
                // This line sets the colour while b is current, so a keeps its black line, as the
                // next assertion shows.
                d.LineColor = Color.Red;
                d.Current = a;
                Assert.Equal(Color.Black.ToArgb(), d.LineColor.ToArgb());
                d.ObjSelected = true;
                d.Current = b;
                d.ObjSelected = true;
                // From here on, attribute writes go to every selected object, here both a and b.
                d.Current = ObjHandle.Selected;
                d.FillColor = Color.Lime;
                d.Current = a;
                Assert.Equal(Color.Lime.ToArgb(), d.FillColor.ToArgb());
                Point c = Center(d);
                // a and b share the default bounds, so the centre pixel shows the lime fill
                // whichever of them is on top.
                Assert.Equal(Color.Lime.ToArgb(), h.Pixel(c.X, c.Y).ToArgb());
                // A new object takes the last line and fill colours that were set, Red and Lime,
                // while its font and text start at their defaults.
                d.AddObject(ObjectTypes.Text);
                Assert.Equal(Color.Red.ToArgb(), d.LineColor.ToArgb());
                Assert.Equal(Color.Lime.ToArgb(), d.FillColor.ToArgb());
                Assert.Equal("Arial", d.FontName);
                Assert.Equal("", d.Text);

                // Property-name and value pairs that are set and read back by reflection on the
                // current text object, so each one must round-trip unchanged.
                object[][] attrs =
                {
                    new object[] { "DrawMode", DrawMode.XorPen }, new object[] { "BackStyle", BackStyle.Opaque },
                    new object[] { "LineStyle", LineStyle.Dash }, new object[] { "LineWidth", 3f }, new object[] { "FillStyle", FillStyle.Cross },
                    new object[] { "TextHAlign", TextHAlign.Center }, new object[] { "TextVAlign", TextVAlign.Bottom },
                    new object[] { "TextStyle", TextStyle.Boxed }, new object[] { "FontOrient", 45f }, new object[] { "FontBold", true },
                    new object[] { "FontItalic", true }, new object[] { "FontStrikethru", true }, new object[] { "FontUnderline", true },
                    new object[] { "FontSize", 20f }, new object[] { "FontWidth", 4f }, new object[] { "FontCharSet", 2 },
                };
                foreach (object[] k in attrs)
                {
                    typeof(MD).GetProperty((string)k[0]).SetValue(d, k[1]);
                    Assert.Equal(k[1], typeof(MD).GetProperty((string)k[0]).GetValue(d));
                }
                // Colours are compared by ARGB because Color equality also compares whether a
                // colour is named.
                d.BackColor = Color.Navy;
                d.TextColor = Color.Olive;
                Assert.Equal(Color.Navy.ToArgb(), d.BackColor.ToArgb());
                Assert.Equal(Color.Olive.ToArgb(), d.TextColor.ToArgb());
            }
        }

        [Fact]
        public void ObjectsAreCountedNavigatedChangedAndRemoved()
        {
            using (Host h = new Host())
            {
                MD d = h.Draw;
                ObjHandle a = Add(d, ObjectTypes.Rectangle);
                ObjHandle b = Add(d, ObjectTypes.Ellipse);
                Assert.NotEqual(a, b);
                Assert.Equal(2, d.get_ObjCount(ObjHandle.MainContainer));
                // ObjNumber is b's zero-based position in its container.
                Assert.Equal(1, d.ObjNumber);
                d.ObjMove(ObjMove.First);
                Assert.Equal(a, d.Current);
                d.ObjMove(ObjMove.Next);
                Assert.Equal(b, d.Current);
                // Moving Next past the last object leaves no current object.
                d.ObjMove(ObjMove.Next);
                Assert.Equal(ObjHandle.Null, d.Current);
                d.ObjNumber = 0;
                Assert.Equal(a, d.Current);
                // Moving Prev from the first object also yields Null.
                d.ObjMove(ObjMove.Prev);
                Assert.Equal(ObjHandle.Null, d.Current);
                d.ObjMove(ObjMove.Last);
                Assert.Equal(b, d.Current);

                d.ObjType = ObjectTypes.Triangle;
                d.ObjVisible = false;
                d.ObjHotSpot = ObjHotSpot.Click;
                d.ObjSelected = true;
                // Selected and Click are set, but Visible is absent because ObjVisible was set to
                // false.
                Assert.Equal(ObjStatus.Selected | ObjStatus.Click, d.ObjStatus);
                Assert.Equal(ObjHotSpot.Click, d.ObjHotSpot);
                // Writing ObjStatus replaces all of the flags, so the object becomes visible and
                // loses its selection.
                d.ObjStatus = ObjStatus.Visible;
                Assert.True(d.ObjVisible);
                Assert.False(d.ObjSelected);
                d.ObjRotation = 30;
                d.ObjResolution = 7;
                d.ObjTagsCount = 2;
                Assert.Equal(new object[] { ObjectTypes.Triangle, 30f, 7, 2, "", ";", "" },
                    new object[] { d.ObjType, d.ObjRotation, d.ObjResolution, d.ObjTagsCount, d.get_ObjTagsName(1), d.ObjTag, d.ObjURL });
                // Changing the type and the rotation leaves the default logical bounds of 250..750
                // unchanged.
                Assert.Equal(new[] { 250, 250, 750, 750 }, new[] { d.ObjLeft, d.ObjTop, d.ObjRight, d.ObjBottom });

                d.RemoveObject(a);
                Assert.Equal(1, d.get_ObjCount(ObjHandle.MainContainer));
                // Masking ObjectDeleted keeps Clear from adding Deleted events, so only the
                // deletion from RemoveObject is recorded.
                d.EventMask = EventMasks.All & ~EventMasks.ObjectDeleted;
                d.Clear();
                Assert.Equal(0, d.get_ObjCount(ObjHandle.Null));
                // The sequence traces each call in order: two adds, then type, visibility and hot
                // spot (Changed), selection, status (Changed), rotation, then resolution and tag
                // count (Changed), and the removal. ObjMove and ObjNumber raise nothing.
                Assert.Equal(new[] { ChangeType.Added, ChangeType.Added, ChangeType.Changed, ChangeType.Changed, ChangeType.Changed,
                    ChangeType.Selection, ChangeType.Changed, ChangeType.Rotated, ChangeType.Changed, ChangeType.Changed, ChangeType.Deleted },
                    h.Changes.ToArray());
            }
        }

        [Fact]
        public void OverlapFlagsAndSelectionNavigation()
        {
            // A bare control that is never shown; overlap queries and navigation need no window.
            MD d = new MD();
            ObjHandle a = Add(d, ObjectTypes.Rectangle);        // 250..750
            // New objects are placed relative to PicLeft and PicTop, so b lands 400 further right
            // and down than a.
            d.PicLeft = d.PicTop = 400;
            ObjHandle b = Add(d, ObjectTypes.Rectangle);        // 650..1150: partly over a
            d.PicLeft = d.PicTop = 300;
            d.PicWidth = d.PicHeight = 400;
            ObjHandle c = Add(d, ObjectTypes.Ellipse);          // 400..600: inside a
            // With no flags, only objects wholly inside a count, which here is c alone; nothing is
            // selected.
            Assert.Equal(1, d.ObjectsOverlappedBy(a, 0));
            Assert.Equal(0, d.get_ObjCount(ObjHandle.Selected));
            // Partly adds b, which crosses a's edge; Select also marks both b and c as selected.
            Assert.Equal(2, d.ObjectsOverlappedBy(a, OverlappedFlags.Partly | OverlappedFlags.Select));
            Assert.Equal(2, d.get_ObjCount(ObjHandle.Selected));
            ObjHandle[] order = { ObjHandle.Null, ObjHandle.Null, ObjHandle.Null, ObjHandle.Null, ObjHandle.Null };
            ObjMove[] moves = { ObjMove.FirstSelected, ObjMove.NextSelected, ObjMove.NextSelected, ObjMove.LastSelected, ObjMove.PrevSelected };
            for (int i = 0; i < moves.Length; i++)
            {
                d.ObjMove(moves[i]);
                order[i] = d.Current;
            }
            // Navigation visits only selected objects: first b, then c, then Null past the end;
            // from the end it goes back from c to b. a is never visited because it is not
            // selected.
            Assert.Equal(new[] { b, c, ObjHandle.Null, c, b }, order);
        }

        [Fact]
        public void ActionsChangeBoundsOrderAndCounts()
        {
            using (Host h = new Host())
            {
                MD d = h.Draw;
                d.PicWidth = 2000;                      // new objects are 1000 wide, 500 high
                ObjHandle a = Add(d, ObjectTypes.Rectangle);
                // The object is 1000 by 500 around a centre at (1000,500); turned about that
                // centre, it becomes 500 by 1000, which gives 750,0,1250,1000.
                d.Action(Actions.RotateRight);
                Assert.Equal(new[] { 750, 0, 1250, 1000 }, new[] { d.ObjLeft, d.ObjTop, d.ObjRight, d.ObjBottom });
                d.Action(Actions.RotateLeft);
                ObjHandle b = Add(d, ObjectTypes.Ellipse);
                // Places both objects side by side with a gap of 100 and returns how many it
                // placed; a ends at 1500, so b starts at 1600.
                Assert.Equal(2, d.ArrangeObjects(100));
                Assert.Equal(1500 + 100, d.ObjLeft);
                d.Current = a;
                Assert.Equal(0, d.ObjectsOverlappedBy(a, OverlappedFlags.Partly));

                // MoveFront puts a last of two (number 1), and OneDown steps it back to number 0.
                d.Action(Actions.MoveFront);
                Assert.Equal(1, d.ObjNumber);
                d.Action(Actions.OneDown);
                Assert.Equal(0, d.ObjNumber);

                d.ObjSelected = true;
                d.Current = b;
                d.ObjSelected = true;
                // Group wraps the two selected objects in one Container, which becomes current and
                // holds both as children.
                d.Action(Actions.Group);
                Assert.Equal(1, d.get_ObjCount(ObjHandle.MainContainer));
                Assert.Equal(2, d.get_ObjCount(d.Current));
                Assert.Equal(ObjectTypes.Container, d.ObjType);
                // Flipping the group mirrors its children inside its bounds
                d.Action(Actions.FlipHorz);
                d.ObjMove(ObjMove.FirstChild);
                // a spans 500..1500 inside group bounds 500..2600; mirrored, its left edge becomes
                // 500 + 2600 - 1500 = 1600.
                Assert.Equal(1600, d.ObjLeft);
                d.ObjMove(ObjMove.Parent);
                // Ungroup returns both children to the main container and leaves them selected.
                d.Action(Actions.Ungroup);
                Assert.Equal(2, d.get_ObjCount(ObjHandle.MainContainer));
                Assert.Equal(2, d.get_ObjCount(ObjHandle.Selected));
                // Duplicate copies both selected objects, so the count goes from 2 to 4.
                d.Action(Actions.Duplicate);
                Assert.Equal(4, d.get_ObjCount(ObjHandle.MainContainer));
                Assert.Equal(1, d.ObjectsOverlappedBy(d.Current, OverlappedFlags.Partly | OverlappedFlags.Select));

                d.RotatePicture(RotateType.ToRight);
                // Rotating the picture swaps its extents, so 2000 by 1000 becomes 1000 by 2000.
                Assert.Equal(new[] { 1000, 2000 }, new[] { d.PicWidth, d.PicHeight });
                Assert.Contains(ChangeType.Grouped, h.Changes);
                Assert.Contains(ChangeType.Ungrouped, h.Changes);
            }
        }

        [Fact]
        public void LinksAreFoundFromBothEndsAndDrawn()
        {
            using (Host h = new Host())
            {
                MD d = h.Draw;
                d.PicWidth = 2000;
                ObjHandle a = Add(d, ObjectTypes.Rectangle);
                ObjHandle b = Add(d, ObjectTypes.Ellipse);
                // A gap of 400 leaves room between the objects, where the link's line can be seen.
                d.ArrangeObjects(400);
                ObjHandle label = Add(d, ObjectTypes.Text);
                d.CreateLink(a, b, LinkType.Straight);
                // CreateLink makes the new link object current, and its handle is captured here.
                ObjHandle link = d.Current;
                Assert.Equal(ObjectTypes.Link, d.ObjType);
                Assert.Equal(a, d.get_LinkObject(LinkIndex.Start));
                Assert.Equal(b, d.get_LinkObject(LinkIndex.End));
                // Both sets the style at each end, so reading it from Start also gives FillArrow.
                d.set_LinkStyle(LinkIndex.Both, LinkStyle.FillArrow);
                d.set_LinkWidth(LinkIndex.End, 12);
                d.set_LinkLength(LinkIndex.End, 20);
                d.set_LinkFlags(LinkIndex.Start, LinkFlags.Filled);
                d.set_LinkColor(LinkIndex.End, Color.Red);
                d.LinkLabel = label;
                Assert.Equal(new object[] { LinkStyle.FillArrow, 12f, 20f, LinkFlags.Filled, Color.Red.ToArgb(), label },
                    new object[] { d.get_LinkStyle(LinkIndex.Start), d.get_LinkWidth(LinkIndex.End), d.get_LinkLength(LinkIndex.End),
                        d.get_LinkFlags(LinkIndex.Start), d.get_LinkColor(LinkIndex.End).ToArgb(), d.LinkLabel });
                d.LineWidth = 3;
                d.LineColor = Color.Blue;
                int y = (d.ObjTop + d.ObjBottom) / 2;
                // Logical x 1700 lies in the gap between the two arranged objects, at their middle
                // height, where only the blue link line is drawn.
                Assert.Equal(Color.Blue.ToArgb(), h.Pixel(d.LogicToClientX(1700), d.LogicToClientY(y)).ToArgb());
                foreach (ObjHandle end in new[] { a, b })
                {
                    d.Current = end;
                    Assert.Equal(1, d.ObjLinkCount);
                    // The indexer returns the current object's links by position; each end has
                    // exactly one, the link itself.
                    Assert.Equal(link, d[0]);
                }
                // Of a, b, label and link, removing b also takes the link, which leaves a and
                // label.
                d.RemoveObject(b);
                Assert.Equal(2, d.get_ObjCount(ObjHandle.MainContainer));
            }
        }

        [Fact]
        public void ShadowsAreKeptAndDrawn()
        {
            using (Host h = new Host())
            {
                MD d = h.Draw;
                d.PicBackColor = Color.White;
                d.AddObject(ObjectTypes.Rectangle);
                d.ObjShadow = ObjShadow.Solid;
                d.ObjShadowColor = Color.Blue;
                d.ObjShadowOfsX = 10;
                d.ObjShadowOfsY = 12;
                Assert.Equal(new object[] { ObjShadow.Solid, Color.Blue.ToArgb(), 10, 12 },
                    new object[] { d.ObjShadow, d.ObjShadowColor.ToArgb(), d.ObjShadowOfsX, d.ObjShadowOfsY });
                // Client pixels of the bottom-right corner; the point a few pixels beyond it lies
                // inside the offset shadow.
                int right = d.LogicToClientX(d.ObjRight), bottom = d.LogicToClientY(d.ObjBottom);
                Assert.Equal(Color.Blue.ToArgb(), h.Pixel(right + 5, bottom + 6).ToArgb());
                d.ObjShadow = ObjShadow.None;
                // With no shadow, that same point shows the white picture background.
                Assert.Equal(Color.White.ToArgb(), h.Pixel(right + 5, bottom + 6).ToArgb());
            }
        }

        [Fact]
        public void UndoAndRedoWithinTheLevels()
        {
            using (Host h = new Host())
            {
                MD d = h.Draw;
                // Only two steps are kept, so the first of the three adds can never be undone.
                d.UndoLevels = 2;
                for (int i = 0; i < 3; i++) d.AddObject(ObjectTypes.Rectangle);
                Assert.Equal(2, d.UndoAvailable);
                Assert.Equal(1, d.Undo());
                Assert.Equal(2, d.get_ObjCount(ObjHandle.MainContainer));
                // The call asks for 5 steps, but only 1 is left, and the return value says how
                // many were undone.
                Assert.Equal(1, d.Undo(5));
                Assert.Equal(1, d.get_ObjCount(ObjHandle.MainContainer));
                Assert.Equal(2, d.RedoAvailable);
                // The call asks for 3 steps, but only the 2 undone steps are available to redo.
                Assert.Equal(2, d.Redo(3));
                Assert.Equal(3, d.get_ObjCount(ObjHandle.MainContainer));
                Assert.Equal(0, d.Redo());

                // With grouping on, the two adds and the colour change form one undo step, which a
                // single Undo removes, going back to 3 objects.
                d.UndoGrouping = true;
                d.AddObject(ObjectTypes.Ellipse);
                d.LineColor = Color.Red;
                d.AddObject(ObjectTypes.Ellipse);
                d.UndoGrouping = false;
                Assert.Equal(1, d.Undo());
                Assert.Equal(3, d.get_ObjCount(ObjHandle.MainContainer));
                // Setting UndoAvailable to 0 drops the history, so a later Undo does nothing.
                d.UndoAvailable = 0;
                Assert.Equal(0, d.Undo());
            }
        }
    }
}
