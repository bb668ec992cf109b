// A form that hosts one MetaDraw control filling the window, with a few objects to show and edit.
using System;
using System.Drawing;
using System.Windows.Forms;
using WELRONEX.MetaDraw;

static class Program
{
    [STAThread]
    static void Main()
    {
        Application.EnableVisualStyles();
        Form form = new Form();
        form.Text = "MetaDraw example";
        form.ClientSize = new Size(640, 480);
        MetaDraw draw = new MetaDraw();
        draw.Dock = DockStyle.Fill;
        draw.AutoScale = WELRONEX.MetaDraw.AutoScaleMode.FitToWindow;
        draw.GridShow = GridView.Under;
        draw.GridColor = Color.LightGray;
        draw.EditMode = EditMode.Rectangle;
        form.Controls.Add(draw);

        // Attributes set after AddObject apply to the new (current) object
        draw.AddObject(ObjectTypes.Rectangle);
        draw.FillColor = Color.LightSkyBlue;
        draw.ObjShadow = ObjShadow.Normal;
        ObjHandle box = draw.Current;
        draw.AddObject(ObjectTypes.Ellipse);
        draw.FillColor = Color.Khaki;
        draw.LineColor = Color.DarkRed;
        draw.LineWidth = 3;
        ObjHandle ellipse = draw.Current;
        draw.AddObject(ObjectTypes.Line);
        draw.LineColor = Color.DarkGreen;
        draw.LineWidth = 2;
        draw.AddObject(ObjectTypes.Text);
        draw.TextColor = Color.Navy;
        draw.FontSize = 16;
        ObjHandle text = draw.Current;
        // New objects all start in the middle: line them up and widen the picture to hold them
        draw.ArrangeObjects(100);
        draw.PicWidth = 2400;
        draw.PicHeight = 1400;
        draw.CreateLink(box, ellipse, LinkType.Straight);
        draw.set_LinkStyle(LinkIndex.End, LinkStyle.FillArrow);
        // Typed characters go into the text object, which is current again
        draw.Current = text;
        draw.Change += (s, e) => form.Text = "MetaDraw example: " + e.ChangeType;
        draw.HitObject += (s, e) => form.Text = "MetaDraw example: HitObject at " + e.X + ", " + e.Y;
        Application.Run(form);
    }
}
