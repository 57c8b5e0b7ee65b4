/*
 * Decides whether a mouse event or the current cursor position matches a disabling rule.
 * IsMouseHotButton scans the rule rows in frmMain.Instance.dt, keeps mouse rows that are switched
 * on, and checks, in order, coordinates (made relative to the foreground window when the row names
 * a program), button and message type, an optional taskbar strip, and finally a press-rate window.
 * IsTimePeriodMouseEnabled holds the only state: three parallel lists counting presses per row and
 * message. IsMouseHotKey reuses the coordinate test alone for rules that attach a mouse region to
 * a key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace SimpleDisableKey
{
    public class MouseEvaluator
    {
        /// <summary>
        /// The three lists are parallel: one index across all three describes one "row|message"
        /// key, its window start time and its press count. Entries are added together and never
        /// removed.
        /// </summary>
        public List<string> lstMousePress = new List<string>();
        public List<DateTime> lstMousePressFirstPress = new List<DateTime>();
        public List<int> lstMousePressCount = new List<int>();

        public MouseEvaluator()
        {
            
        }

        /// <summary>
        /// A false return from timeperiod makes the caller block the event. Otherwise the first
        /// press for a key starts a window and returns true, and later presses return true until
        /// the count reaches timeperiodpresses within timeperiodseconds. Example with 3 presses and
        /// 5 seconds: presses one to three return true, a fourth within the window returns false,
        /// and any press after the window resets the count to 1 and returns true.
        /// </summary>
        public bool IsTimePeriodMouseEnabled(bool timeperiod, int rowIndex, int msg, int timeperiodpresses, int timeperiodseconds)
        {
            if (!timeperiod) return false;
            // below code will evaluate if the mouse has a time period defined.
            // for example we can evaluate if the Left mouse button has been pressed less than 5 times in the last 5 seconds
            // in this case the left mouse click combination is enforcing

            string kvalue = rowIndex.ToString() + "|"+msg.ToString();
            // The key joins the row index and the raw message number, so down and up messages for
            // the same button are counted separately.
            int i = lstMousePress.IndexOf(kvalue);
            if (i < 0)
            {
                lstMousePress.Add(kvalue);
                lstMousePressFirstPress.Add(DateTime.Now);
                lstMousePressCount.Add(1);
                return true;
            }
            else
            {
                // The window end is inclusive: a press exactly timeperiodseconds after the first
                // still counts within it.
                if (lstMousePressFirstPress[i] + new TimeSpan(0, 0, timeperiodseconds) >= DateTime.Now)
                {
                    if (lstMousePressCount[i] < timeperiodpresses)
                    {
                        //enforce shortcut
                        lstMousePressCount[i] = lstMousePressCount[i] + 1;
                        return true;
                    }
                    else
                    {
                        //do not enforce shortcut
                        return false;
                    }
                }
                else
                {
                    //reset count and first press
                    lstMousePressFirstPress[i] = DateTime.Now;
                    lstMousePressCount[i] = 1;
                    return true;
                }
            }
        }

        /// <summary>
        /// Returns true when the event should be treated as a disabled mouse action. The first row
        /// that reaches the time-period step decides the result; otherwise the method returns
        /// false. Nothing matches while KeysAreDisabled is false.
        /// </summary>
        public bool IsMouseHotButton(MouseHook.MouseMessages msgs, int x, int y, bool x1, bool x2, bool doubleClick)
        {

            if (!frmMain.Instance.KeysAreDisabled)
                return false;
            int xo = x;
            int yo = y;
            for (int j = 0; j < frmMain.Instance.dt.Rows.Count; j++)
            {
                // x and y are restored for each row because an earlier row may have shifted them
                // into window-relative coordinates.
                x = xo;
                y = yo;
                DataRow row = frmMain.Instance.dt.Rows[j];

                //"shoulddisable"
                bool shoulddisable = Boolean.Parse(row["shoulddisable"].ToString());
                if (!shoulddisable) continue;

                //"keycode"
                string keycode = row["keycode"].ToString();
                // Only rows whose keycode is the string "-2" are examined here.
                if (keycode != "-2") continue;
                //"mouse"

                string mouse = "";
                if (row["mouse"].ToString() != string.Empty)
                {
                    mouse = row["mouse"].ToString();
                }

                //"dprogram"
                string program = row["dprogram"].ToString();



                // An empty mouse string is still passed to MouseDisableSettings.Parse.
                MouseDisableSettings settings = MouseDisableSettings.Parse(mouse);



                // The window-relative conversion applies only when the row names a program and its
                // settings do not ask for screen coordinates.
                if (program != string.Empty)
                    if (!settings.ScreenCoordinates)
                    {
                        //we need to transform the x and y (which are absolute values relative to app screen and not top left window corner screen 0,0 pixel)

                        IntPtr active;
                        active = WindowHelper.GetForegroundWindow();
                        WindowHelper.RECT rct;
                        WindowHelper.GetWindowRect(active, out rct);

                        // A pointer outside the foreground window's rectangle skips this row
                        // rather than ending the search.
                        if (x <= rct.Right && y <= rct.Bottom && x >= rct.Left && y >= rct.Top)
                        {
                            //continue
                        }
                        else
                        {
                            //do not enforce shortcut, outside active window
                            continue;
                        }

                        // Example: a window at Left 100, Top 50 with a click at 150, 80 gives x
                        // 50, y 30.
                        x = x - rct.Left;
                        y = y - rct.Top;
                    }



                // Each bound of -1 is ignored, and both rectangles must pass, so the area is their
                // intersection. Example: Xmin1 = 10 with every other bound -1 accepts any point
                // with x of at least 10.
                if (settings.Xmin1 == -1 || (settings.Xmin1 != -1 && x >= settings.Xmin1))
                    if (settings.Ymin2 == -1 || (settings.Ymin2 != -1 && y >= settings.Ymin2))
                        if (settings.Xmax1 == -1 || (settings.Xmax1 != -1 && x <= settings.Xmax1))
                            if (settings.Ymax2 == -1 || (settings.Ymax2 != -1 && y <= settings.Ymax2))


                                if (settings.Xmin3 == -1 || (settings.Xmin3 != -1 && x >= settings.Xmin3))
                                    if (settings.Ymin4 == -1 || (settings.Ymin4 != -1 && y >= settings.Ymin4))
                                        if (settings.Xmax3 == -1 || (settings.Xmax3 != -1 && x <= settings.Xmax3))
                                            if (settings.Ymax4 == -1 || (settings.Ymax4 != -1 && y <= settings.Ymax4))
                                            {

                                                // Double-click flags match the DBLCLK message and
                                                // also a plain DOWN message when the caller sets
                                                // doubleClick; X-button cases also require the x1 or
                                                // x2 flag, so each X button is told apart by the
                                                // caller's flag rather than by the message.
                                                if ((settings.LeftButton &&
                                                    (msgs == MouseHook.MouseMessages.WM_LBUTTONDOWN ||
                                                     msgs == MouseHook.MouseMessages.WM_LBUTTONUP)) ||
                                                    (settings.RightButton &&
                                                     (msgs == MouseHook.MouseMessages.WM_RBUTTONDOWN ||
                                                      msgs == MouseHook.MouseMessages.WM_RBUTTONUP)) ||
                                                     (settings.MiddleButton &&
                                                     (msgs == MouseHook.MouseMessages.WM_MBUTTONDOWN ||
                                                      msgs == MouseHook.MouseMessages.WM_MBUTTONUP)) ||
                                                      (settings.Wheel &&
                                                     (msgs == MouseHook.MouseMessages.WM_MOUSEWHEEL)) ||
                                                     (settings.WheelTilt &&
                                                     (msgs == MouseHook.MouseMessages.WM_MOUSEHWHEEL)) ||
                                                     (settings.Move &&
                                                     (msgs == MouseHook.MouseMessages.WM_MOUSEMOVE)) ||
                                                    (settings.LeftD &&
                                                     (msgs == MouseHook.MouseMessages.WM_LBUTTONDBLCLK)) ||
                                                     (settings.LeftD & doubleClick &&
                                                      msgs == MouseHook.MouseMessages.WM_LBUTTONDOWN) ||
                                                     (settings.RightD & doubleClick &&
                                                      msgs == MouseHook.MouseMessages.WM_RBUTTONDOWN) ||
                                                     (settings.MiddleD & doubleClick &&
                                                      msgs == MouseHook.MouseMessages.WM_MBUTTONDOWN) ||
                                                     (settings.X1D & x1 & doubleClick &&
                                                      msgs == MouseHook.MouseMessages.WM_XBUTTONDOWN) ||
                                                     (settings.X2D & x2 & doubleClick &&
                                                      msgs == MouseHook.MouseMessages.WM_XBUTTONDOWN) ||
                                                     (settings.RightD &&
                                                     (msgs == MouseHook.MouseMessages.WM_RBUTTONDBLCLK)) ||
                                                    (settings.MiddleD &&
                                                     (msgs == MouseHook.MouseMessages.WM_MBUTTONDBLCLK)) ||
                                                    ((((settings.X1D && msgs == MouseHook.MouseMessages.WM_XBUTTONDBLCLK) & x1))) ||
                                                    ((((settings.X2D && msgs == MouseHook.MouseMessages.WM_XBUTTONDBLCLK) & x2))) ||
                                                     (settings.X1Button &&
                                                     (((msgs == MouseHook.MouseMessages.WM_XBUTTONDOWN) & x1) ||
                                                     ((msgs == MouseHook.MouseMessages.WM_XBUTTONUP) & x1))) ||

                                                      (settings.X2Button &&
                                                     (((msgs == MouseHook.MouseMessages.WM_XBUTTONDOWN) & x2) ||
                                                     ((msgs == MouseHook.MouseMessages.WM_XBUTTONUP) & x2)))
                                                    )
                                                {
                                                    if (settings.EnableTaskbar)
                                                    {
                                                        //Exclude the taskbar:
                                                        System.Drawing.Rectangle rectangle = System.Windows.Forms.Screen.GetBounds(System.Drawing.Point.Empty);
                                                        // The test uses the original screen y, yo, against
                                                        // the primary bounds returned for Point.Empty.
                                                        // Example: height 1080 with TaskbarHeight 40 leaves
                                                        // any yo above 1040 unmatched, and the search moves
                                                        // on to the next row.
                                                        if (!(yo > (rectangle.Height - settings.TaskbarHeight)))
                                                        {
                                                            bool timeperiod = Boolean.Parse(row["timeperiod"].ToString());
                                                            int timeperiodseconds = Int32.Parse(row["timeperiodseconds"].ToString());
                                                            int timeperiodpresses = Int32.Parse(row["timeperiodpresses"].ToString());
                                                            // A true result means the press is still inside its
                                                            // allowed count, so the event is not treated as
                                                            // disabled; the row's time-period columns must parse
                                                            // as a boolean and integers.
                                                            if (IsTimePeriodMouseEnabled(timeperiod, j, (int)msgs, timeperiodpresses, timeperiodseconds))
                                                            {
                                                                return false;
                                                            }

                                                            return true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        bool timeperiod = Boolean.Parse(row["timeperiod"].ToString());
                                                        int timeperiodseconds = Int32.Parse(row["timeperiodseconds"].ToString());
                                                        int timeperiodpresses = Int32.Parse(row["timeperiodpresses"].ToString());
                                                        if (IsTimePeriodMouseEnabled(timeperiod, j, (int)msgs, timeperiodpresses, timeperiodseconds))
                                                        {
                                                            return false;
                                                        }

                                                        return true;
                                                    }

                                                }//end main if
                                            }
            }

            return false;
        }



        /// <summary>
        /// Returns true at once when the settings are not marked for key disabling, so such rules
        /// impose no position limit. Otherwise it reads the current cursor position in screen
        /// coordinates, applies the same window-relative conversion and two-rectangle test as
        /// IsMouseHotButton, and returns whether the cursor lies inside; no button or message is
        /// checked.
        /// </summary>
        public bool IsMouseHotKey(string mouse, string program)
        {
            /// this method will only evaluate bmouse combinations for standard windows keys
            MouseDisableSettings settings = MouseDisableSettings.Parse(mouse);

            if (!settings.ForKeyDisabling)
                return true;

            int x = System.Windows.Forms.Control.MousePosition.X;
            int y = System.Windows.Forms.Control.MousePosition.Y;


            if (program != string.Empty)
                if (!settings.ScreenCoordinates)
                {
                    //we need to transform the x and y (which are absolute values relative to app screen and not top left window corner screen 0,0 pixel)

                    IntPtr active;
                    active = WindowHelper.GetForegroundWindow();
                    WindowHelper.RECT rct;
                    WindowHelper.GetWindowRect(active, out rct);

                    // Unlike IsMouseHotButton, a cursor outside the foreground window ends the
                    // check with false, since only one rule is being tested.
                    if (x <= rct.Right && y <= rct.Bottom && x >= rct.Left && y >= rct.Top)
                    {
                        //continue
                    }
                    else
                    {
                        //do not enforce shortcut, outside active window
                        return false;
                    }

                    x = x - rct.Left;
                    y = y - rct.Top;
                }

            if (settings.Xmin1 == -1 || (settings.Xmin1 != -1 && x >= settings.Xmin1))
                if (settings.Ymin2 == -1 || (settings.Ymin2 != -1 && y >= settings.Ymin2))
                    if (settings.Xmax1 == -1 || (settings.Xmax1 != -1 && x <= settings.Xmax1))
                        if (settings.Ymax2 == -1 || (settings.Ymax2 != -1 && y <= settings.Ymax2))


                            if (settings.Xmin3 == -1 || (settings.Xmin3 != -1 && x >= settings.Xmin3))
                                if (settings.Ymin4 == -1 || (settings.Ymin4 != -1 && y >= settings.Ymin4))
                                    if (settings.Xmax3 == -1 || (settings.Xmax3 != -1 && x <= settings.Xmax3))
                                        if (settings.Ymax4 == -1 || (settings.Ymax4 != -1 && y <= settings.Ymax4))
                                        {
                                            //if x or y are -1 then not checked, even if it's within -1 range (less than zero elementes not possible on this purpose)
                                            return true;
                                        }
            return false;
        }
    }
}
