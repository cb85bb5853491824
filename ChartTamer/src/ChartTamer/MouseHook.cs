using System;
using System.Drawing;
using System.Windows.Forms;

namespace ChartTamer
{
    public delegate void MouseHookEventHandler(object sender, MouseHookEventArgs e);

    /// <summary>
    /// A mouse press, in screen coordinates.
    /// </summary>
    public class MouseHookEventArgs : EventArgs
    {
        public MouseHookEventArgs(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; }

        public int Y { get; }
    }

    /// <summary>
    /// Reports every left button press in the application before the control under the mouse
    /// handles it. Under Mono there is no system-wide hook: it filters the application's own
    /// mouse messages.
    /// </summary>
    public class MouseHook : IMessageFilter
    {
        private const int WM_LBUTTONDOWN = 0x201;

        public event MouseHookEventHandler MouseDown;

        public void Install()
        {
            Application.AddMessageFilter(this);
        }

        public void Uninstall()
        {
            Application.RemoveMessageFilter(this);
        }

        /// <summary>
        /// Never consumes the message. The press position comes in the window's client
        /// coordinates, low word x and high word y.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            Control control = Control.FromHandle(m.HWnd);
            if (m.Msg == WM_LBUTTONDOWN && control != null && MouseDown != null)
            {
                int lParam = m.LParam.ToInt32();
                Point pt = control.PointToScreen(new Point((short)lParam, (short)(lParam >> 16)));
                MouseDown(this, new MouseHookEventArgs(pt.X, pt.Y));
            }
            return false;
        }
    }
}
