using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using WELRONEX.MetaDraw;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MetaDraw.Tests
{
    // A shown Form hosting one MetaDraw control that fills it, as a program hosts it
    internal sealed class Host : IDisposable
    {
        public readonly Form Form;
        public readonly WELRONEX.MetaDraw.MetaDraw Draw;
        public readonly List<ChangeType> Changes = new List<ChangeType>();

        public Host()
        {
            Form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), ClientSize = new Size(400, 300) };
            Draw = new WELRONEX.MetaDraw.MetaDraw { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
            Draw.Change += (s, e) => Changes.Add(e.ChangeType);
            Form.Controls.Add(Draw);
            Form.Show();
            Pump();
        }

        public static void Pump()
        {
            for (int i = 0; i < 6; i++) { Application.DoEvents(); Thread.Sleep(15); }
        }

        // The colour on the screen at a client point of the control
        public Color Pixel(int x, int y)
        {
            Draw.Invalidate();
            Pump();
            using (Bitmap b = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(b))
                    g.CopyFromScreen(Draw.PointToScreen(new Point(x, y)), Point.Empty, new Size(1, 1));
                return b.GetPixel(0, 0);
            }
        }

        // A real window message to the control, the mouse put where it points as Windows has it
        public void Send(int msg, int x, int y, int wParam = 0)
        {
            Cursor.Position = Draw.PointToScreen(new Point(x, y));
            Pump();
            Message m = Message.Create(Draw.Handle, msg, new IntPtr(wParam), new IntPtr((y << 16) | (x & 0xFFFF)));
            Draw.WindowTarget.OnMessage(ref m);
            Pump();
        }

        public void Dispose()
        {
            Form.Dispose();
            Pump();
        }
    }
}
