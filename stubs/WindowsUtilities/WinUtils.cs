// A stand-in for the Windows window helper WindowsUtilities.WinUtils, working over X11: it finds
// top-level X windows by their title and gives one of them the input focus, through libX11
// (the display named by $DISPLAY). A window handle here is an X window id.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace WindowsUtilities
{
    public static class WinUtils
    {
        private const string libX11 = "libX11.so.6";
        private const int ClientMessage = 33;
        private const int RevertToParent = 2;
        private const long SubstructureNotifyMask = 1L << 19;
        private const long SubstructureRedirectMask = 1L << 20;
        // XEvent is a union padded to 24 longs.
        private static readonly int xEventSize = 24 * IntPtr.Size;

        // The X error handler is one for the whole process (Mono's Windows Forms driver sets its own),
        // so ours is swapped in only around our calls, and the one before is put back after them.
        private delegate int XErrorHandler(IntPtr display, IntPtr errorEvent);
        private static readonly XErrorHandler errorHandler = OnXError;
        private static readonly object xLock = new object();
        private static IntPtr ourDisplay = IntPtr.Zero;
        private static IntPtr oldHandler = IntPtr.Zero;
        private static bool xError = false;

        [StructLayout(LayoutKind.Sequential)]
        private struct XClientMessageEvent
        {
            public int type;
            public IntPtr serial;
            public int sendEvent;
            public IntPtr display;
            public IntPtr window;
            public IntPtr messageType;
            public int format;
            public IntPtr data0;
            public IntPtr data1;
            public IntPtr data2;
            public IntPtr data3;
            public IntPtr data4;
        }

        [DllImport(libX11)]
        private static extern IntPtr XOpenDisplay(string displayName);
        [DllImport(libX11)]
        private static extern int XCloseDisplay(IntPtr display);
        [DllImport(libX11)]
        private static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport(libX11)]
        private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent,
            out IntPtr children, out uint nChildren);
        [DllImport(libX11)]
        private static extern IntPtr XInternAtom(IntPtr display, string atomName, bool onlyIfExists);
        [DllImport(libX11)]
        private static extern int XGetWindowProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr longOffset,
            IntPtr longLength, bool delete, IntPtr reqType, out IntPtr actualType, out int actualFormat,
            out IntPtr nItems, out IntPtr bytesAfter, out IntPtr prop);
        [DllImport(libX11)]
        private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr windowName);
        [DllImport(libX11)]
        private static extern int XFree(IntPtr data);
        [DllImport(libX11)]
        private static extern int XRaiseWindow(IntPtr display, IntPtr window);
        [DllImport(libX11)]
        private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);
        [DllImport(libX11)]
        private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr eventMask, IntPtr xEvent);
        [DllImport(libX11)]
        private static extern int XSync(IntPtr display, bool discard);
        [DllImport(libX11)]
        private static extern IntPtr XSetErrorHandler(XErrorHandler handler);
        [DllImport(libX11, EntryPoint = "XSetErrorHandler")]
        private static extern IntPtr XRestoreErrorHandler(IntPtr handler);

        // Returns the top-level windows whose title holds titleText: the children of the root window
        // and, where one has no title (a window manager's frame), its children one level down.
        // With no X display the list is empty.
        public static IEnumerable<IntPtr> FindWindowsWithText(string titleText)
        {
            List<IntPtr> windows = new List<IntPtr>();
            lock (xLock)
            {
                IntPtr display = OpenDisplay();
                if (display == IntPtr.Zero)
                {
                    return windows;
                }
                try
                {
                    foreach (IntPtr topWindow in GetChildren(display, XDefaultRootWindow(display)))
                    {
                        string title = GetTitle(display, topWindow);
                        if (title != null)
                        {
                            if (title.Contains(titleText))
                            {
                                windows.Add(topWindow);
                            }
                            continue;
                        }
                        foreach (IntPtr window in GetChildren(display, topWindow))
                        {
                            title = GetTitle(display, window);
                            if (title != null && title.Contains(titleText))
                            {
                                windows.Add(window);
                            }
                        }
                    }
                }
                finally
                {
                    CloseDisplay(display);
                }
            }
            return windows;
        }

        // Raises the window and gives it the input focus. A window manager, if there is one, is asked
        // to activate it with _NET_ACTIVE_WINDOW. Returns false when there is no X display, or when
        // X refused (no such window, or it is not shown: a minimized window that the window manager
        // restores on the request gets the focus from it, but a moment later, so this is false too).
        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            bool focused = false;
            lock (xLock)
            {
                IntPtr display = OpenDisplay();
                if (display == IntPtr.Zero)
                {
                    return false;
                }
                IntPtr xEvent = Marshal.AllocHGlobal(xEventSize);
                try
                {
                    IntPtr root = XDefaultRootWindow(display);
                    XClientMessageEvent message = new XClientMessageEvent();
                    message.type = ClientMessage;
                    message.sendEvent = 1;
                    message.display = display;
                    message.window = hWnd;
                    message.messageType = XInternAtom(display, "_NET_ACTIVE_WINDOW", false);
                    message.format = 32;
                    // Source indication 2: the request comes from a pager or tool, not the window's own program.
                    message.data0 = new IntPtr(2);
                    Marshal.Copy(new byte[xEventSize], 0, xEvent, xEventSize);
                    Marshal.StructureToPtr(message, xEvent, false);
                    XSendEvent(display, root, false, new IntPtr(SubstructureRedirectMask | SubstructureNotifyMask), xEvent);
                    XRaiseWindow(display, hWnd);
                    XSetInputFocus(display, hWnd, RevertToParent, IntPtr.Zero);
                    // XSync sends the requests and waits for X's answer, so that an error is seen here.
                    XSync(display, false);
                    focused = !xError;
                }
                finally
                {
                    Marshal.FreeHGlobal(xEvent);
                    CloseDisplay(display);
                }
            }
            return focused;
        }

        // Opens the display named by $DISPLAY and swaps in our error handler. Call under xLock.
        private static IntPtr OpenDisplay()
        {
            IntPtr display = XOpenDisplay(null);
            if (display != IntPtr.Zero)
            {
                ourDisplay = display;
                xError = false;
                oldHandler = XSetErrorHandler(errorHandler);
            }
            return display;
        }

        private static void CloseDisplay(IntPtr display)
        {
            XSync(display, false);
            XRestoreErrorHandler(oldHandler);
            ourDisplay = IntPtr.Zero;
            XCloseDisplay(display);
        }

        // An error on our display (a window gone meanwhile, or not shown) is noted, not fatal as with
        // the default handler, which ends the process. An error that another display (Mono's driver)
        // meets in these few moments is let go: Mono's handler can't be called from here, since Mono
        // hands back its own delegate, of another type, for the pointer.
        private static int OnXError(IntPtr display, IntPtr errorEvent)
        {
            if (display == ourDisplay)
            {
                xError = true;
            }
            return 0;
        }

        private static List<IntPtr> GetChildren(IntPtr display, IntPtr window)
        {
            List<IntPtr> children = new List<IntPtr>();
            IntPtr root;
            IntPtr parent;
            IntPtr list;
            uint count;
            if (XQueryTree(display, window, out root, out parent, out list, out count) != 0 && list != IntPtr.Zero)
            {
                for (int i = 0; i < count; i++)
                {
                    children.Add(Marshal.ReadIntPtr(list, i * IntPtr.Size));
                }
                XFree(list);
            }
            return children;
        }

        // The title from _NET_WM_NAME (UTF-8), else from WM_NAME (Latin-1); null if the window has neither.
        private static string GetTitle(IntPtr display, IntPtr window)
        {
            string title = null;
            IntPtr utf8String = XInternAtom(display, "UTF8_STRING", false);
            IntPtr actualType;
            int actualFormat;
            IntPtr nItems;
            IntPtr bytesAfter;
            IntPtr prop;
            if (XGetWindowProperty(display, window, XInternAtom(display, "_NET_WM_NAME", false), IntPtr.Zero,
                new IntPtr(1024), false, utf8String, out actualType, out actualFormat, out nItems, out bytesAfter,
                out prop) == 0 && prop != IntPtr.Zero)
            {
                if (actualType == utf8String && actualFormat == 8)
                {
                    byte[] bytes = new byte[nItems.ToInt32()];
                    Marshal.Copy(prop, bytes, 0, bytes.Length);
                    title = Encoding.UTF8.GetString(bytes);
                }
                XFree(prop);
            }
            IntPtr name;
            if (title == null && XFetchName(display, window, out name) != 0 && name != IntPtr.Zero)
            {
                int length = 0;
                while (Marshal.ReadByte(name, length) != 0)
                {
                    length++;
                }
                byte[] bytes = new byte[length];
                Marshal.Copy(name, bytes, 0, length);
                title = Encoding.GetEncoding(28591).GetString(bytes);
                XFree(name);
            }
            return title;
        }
    }
}
