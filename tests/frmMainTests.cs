/*
 * Drives the VB Timer main window through its menus, buttons and tray icon in xUnit tests, on the
 * test thread's own message loop. Each test opens a live form, clicks controls with PerformClick,
 * and pumps messages so timer ticks and layout happen before it reads the digit labels. Modal
 * dialogs and Main's blocking loop are handled by WinForms timers whose Tick runs inside that
 * nested loop.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VBTimer.Tests
{
    public class frmMainTests
    {
        /// <summary>
        /// Keeps processing window messages for about the given time, so form timers can tick and
        /// shown forms can lay out, while sleeping 10 ms between passes.
        /// </summary>
        static void Pump(int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Shows a fresh main window and pumps 200 ms so it is fully up before a test touches it;
        /// callers dispose it with using.
        /// </summary>
        static frmMain Open()
        {
            var form = new frmMain();
            form.Show();
            Pump(200);
            return form;
        }

        /// <summary>
        /// Joins the three digit labels the way the window shows them, for example "00 : 00 : 00".
        /// </summary>
        static string Digits(frmMain form) => form.lblHours.Text + " : " + form.lblMinutes.Text + " : " + form.lblSeconds.Text;

        // Runs the action once the modal dialog that the menu item opens is up, then closes that dialog.
        static void WhileDialogOpen(MenuItem item, Action action)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                action();
                Application.OpenForms.Cast<Form>().Last().Close();
            };
            timer.Start();
            // When the click handler shows a modal dialog, PerformClick returns only after that
            // dialog closes, so the work is done by the timer's Tick, which fires in the dialog's
            // message loop.
            item.PerformClick();
            timer.Dispose();
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void MainOpensTheTimerWindowAndExitEndsIt(bool fromTray)
        {
            frmMain shown = null;
            bool stuck = false;
            string title = null, digits = null, menus = null, status = null;
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            // The first tick reads the window Main opened and clicks Exit; a second tick can only
            // fire if Exit left the loop running, so it marks the test stuck and ends the thread's
            // loop to let Main return.
            timer.Tick += (s, e) =>
            {
                if (shown != null)
                {
                    stuck = true; // Exit did not end the program
                    Application.ExitThread();
                    return;
                }
                shown = Application.OpenForms.OfType<frmMain>().Single();
                title = shown.Text;
                digits = Digits(shown);
                menus = string.Join(" ", shown.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
                status = shown.sbrParent.Panels[0].Text;
                (fromTray ? shown.conmnuExit : shown.mnuFileExit).PerformClick();
            };
            timer.Start();
            // Blocks in the application's message loop until the window is closed or the thread's
            // loop is ended.
            frmMain.Main();
            timer.Dispose();

            Assert.Equal("VB Timer", title);
            Assert.Equal("00 : 00 : 00", digits);
            Assert.Equal("&File &Control &Display &Help", menus);
            // The first status bar panel is expected to show today's short date.
            Assert.Equal(DateTime.Now.ToShortDateString(), status);
            Assert.False(stuck);
            Assert.True(shown.IsDisposed);
        }

        [Fact]
        public void StartCountsOneSecondATick()
        {
            using (var form = Open())
            {
                form.btnStart.PerformClick();
                Pump(1500);
                // After 1.5 s exactly one tick is expected, and the seconds digit is expected
                // without a leading zero.
                Assert.Equal("00 : 00 : 1", Digits(form));
            }
        }

        [Theory]
        [InlineData("05", "59", "00 : 6 : 0")]
        [InlineData("59", "59", "1 : 0 : 0")]
        public void SixtySecondsMakeAMinuteAndSixtyMinutesAnHour(string minutes, string seconds, string expected)
        {
            using (var form = Open())
            {
                form.lblMinutes.Text = minutes;
                form.lblSeconds.Text = seconds;
                form.mnuControlStart.PerformClick();
                Pump(1500);
                Assert.Equal(expected, Digits(form));
            }
        }

        [Fact]
        public void StopHoldsTheDigits()
        {
            using (var form = Open())
            {
                form.btnStart.PerformClick();
                Pump(1500);
                form.btnStop.PerformClick();
                Pump(1500);
                Assert.Equal("00 : 00 : 1", Digits(form));

                // Starting and then stopping from the menu with no pumping in between must leave
                // the timer disabled.
                form.mnuControlStart.PerformClick();
                form.mnuControlStop.PerformClick();
                Assert.False(form.tmrMain.Enabled);
            }
        }

        [Fact]
        public void ResetStopsARunningTimerAndClearsTheDigits()
        {
            using (var form = Open())
            {
                form.btnStart.PerformClick();
                // Digits are set by hand so the check shows Reset clears any values, not just a
                // zero count.
                form.lblHours.Text = "3";
                form.lblMinutes.Text = "4";
                form.lblSeconds.Text = "5";
                form.btnReset.PerformClick();
                Assert.False(form.tmrMain.Enabled);
                Assert.Equal("00 : 00 : 00", Digits(form));

                form.lblSeconds.Text = "7";
                form.mnuControlReset.PerformClick();
                Assert.False(form.tmrMain.Enabled);
                Assert.Equal("00 : 00 : 00", Digits(form));
            }
        }

        [Fact]
        public void DisplayFontGoesToAllDigits()
        {
            using (var form = Open())
            {
                Font digits = form.lblMinutes.Font, opened = null;
                var chosen = new Font(FontFamily.GenericMonospace, 20f, FontStyle.Italic);
                // The Tick reads the font the dialog was opened with, then replaces it so the
                // window applies the chosen font on close.
                WhileDialogOpen(form.mnuDisplayFont, () =>
                {
                    opened = form.dlgFont.Font;
                    form.dlgFont.Font = chosen;
                });
                // The font dialog must open on the digits' face in bold.
                Assert.Equal(digits.Name, opened.Name);
                Assert.Equal(FontStyle.Bold, opened.Style);
                foreach (var label in new[] { form.lblMinutes, form.lblSeconds, form.lblHours })
                {
                    Assert.Equal(chosen.Name, label.Font.Name);
                    Assert.Equal(chosen.Size, label.Font.Size);
                    Assert.Equal(chosen.Style, label.Font.Style);
                }
            }
        }

        [Fact]
        public void DisplayColorGoesToAllDigits()
        {
            using (var form = Open())
            {
                Color opened = Color.Empty;
                WhileDialogOpen(form.mnuDisplayColor, () =>
                {
                    opened = form.dlgColor.Color;
                    form.dlgColor.Color = Color.Red;
                });
                // Colours are compared by ARGB, since a named system colour and an equal plain
                // colour are not equal as Color values.
                Assert.Equal(SystemColors.WindowText.ToArgb(), opened.ToArgb());
                foreach (var label in new[] { form.lblMinutes, form.lblSeconds, form.lblHours })
                    Assert.Equal(Color.Red.ToArgb(), label.ForeColor.ToArgb());
            }
        }

        [Fact]
        public void HelpAboutOpensTheAboutWindowAndOkClosesIt()
        {
            using (var form = Open())
            {
                form.mnuHelpAbout.PerformClick();
                Pump(200);
                // Single also fails the test if the menu opened more than one About window.
                var about = Application.OpenForms.OfType<frmAbout>().Single();
                Assert.True(about.Visible);
                Assert.Equal("About VB Timer", about.Text);
                about.btnOK.PerformClick();
                Pump(200);
                Assert.True(about.IsDisposed);
                Assert.True(form.Visible);
            }
        }

        [Fact]
        public void MinimizeGoesToTheTrayAndRestoreComesBack()
        {
            using (var form = Open())
            {
                // Minimizing alone must move the window to the tray: hidden from the taskbar and
                // shown as a notify icon using the form's icon.
                form.WindowState = FormWindowState.Minimized;
                Pump(500);
                Assert.Equal("VB Timer (Double Click to Restore)", form.NotifyIcon1.Text);
                Assert.NotNull(form.Icon);
                Assert.Same(form.Icon, form.NotifyIcon1.Icon);
                Assert.True(form.NotifyIcon1.Visible);
                Assert.False(form.ShowInTaskbar);

                // Restore from the tray menu must undo each of those changes and bring the window
                // back to normal size.
                form.conmnuRestore.PerformClick();
                Pump(200);
                Assert.True(form.ShowInTaskbar);
                Assert.False(form.NotifyIcon1.Visible);
                Assert.Equal(FormWindowState.Normal, form.WindowState);
            }
        }
    }
}
