/*
 * Tests the custom WinForms controls by hosting each one in a shown form, setting named child
 * controls directly, and calling protected On* handlers through reflection in place of real mouse
 * and key input. Tests with animations pump the message loop until the control reports it is no
 * longer active, then check its final state. Most checks use Assert.Same on distinct bitmaps or
 * compare exact strings, so each test shows which image, value or event order the control
 * produced.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;
using ELTADOR.Controls;
using Xunit;

namespace ELTADOR.Tests
{
    [Collection("WinForms")]
    public class ControlsTests
    {
        /// <summary>
        /// Shows the control in a 700x400 form and pumps messages once, so handles and layout exist
        /// before the test reads sizes or clicks child controls; disposing the returned form in a
        /// using block also disposes the hosted control.
        /// </summary>
        static Form Host(Control control)
        {
            Form form = new Form();
            form.Size = new Size(700, 400);
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Searches all nested children and takes the first match; if no control has that name,
        /// indexing the empty array throws, so a renamed child fails the test at this call.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        // Raises a protected On* handler, as a real mouse or key would.
        static void Raise(Control control, string method, EventArgs e)
        {
            // The method is looked up by the exact runtime type of the arguments, so a
            // KeyEventArgs finds OnKeyUp(KeyEventArgs); if nothing matches, GetMethod returns null
            // and Invoke throws a NullReferenceException.
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Polls every 10 ms for up to 10 seconds and returns quietly on timeout, so a stuck
        /// animation is reported by the asserts that follow, not here.
        /// </summary>
        static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        [Fact]
        public void LoginClickedCarriesWhatWasTyped()
        {
            LoginControl login = new LoginControl();
            using (Host(login))
            {
                string seen = null;
                // Joins the three properties as user/password/flag; the flag reads True because
                // StayLoggedIn starts out true, as the next test asserts.
                login.LoginClicked += () => seen = login.UserName + "/" + login.Password + "/" + login.StayLoggedIn;
                Find<TextBox>(login, "txtUserName").Text = "ann@example.com";
                Find<TextBox>(login, "txtPassword").Text = "secret";
                Find<HoverButton>(login, "btnLogin").PerformClick();
                Assert.Equal("ann@example.com/secret/True", seen);

                // Enter in the password box logs in as well.
                seen = null;
                // Return in the password box is expected to raise LoginClicked again with the same
                // values, without any click on the button.
                Raise(Find<TextBox>(login, "txtPassword"), "OnKeyUp", new KeyEventArgs(Keys.Return));
                Assert.Equal("ann@example.com/secret/True", seen);
                Assert.Equal('*', Find<TextBox>(login, "txtPassword").PasswordChar);
            }
        }

        [Fact]
        public void StayLoggedInCheckedReportsEachToggle()
        {
            LoginControl login = new LoginControl();
            bool? seen = null;
            // The handler gets the new checked value; it must not fire during construction, only
            // when the checkbox actually changes.
            login.StayLoggedInChecked += check => seen = check;
            Assert.True(login.StayLoggedIn);
            Assert.Null(seen);
            Find<CheckBox>(login, "chkKeepLoggedIn").Checked = false;
            Assert.False(seen);
            Assert.False(login.StayLoggedIn);
        }

        [Fact]
        public void HoverButtonSwapsImagesOnHoverAndWhenDisabled()
        {
            // Four distinct bitmaps, so each Assert.Same shows exactly which image the button is
            // using as its background.
            Bitmap normal = new Bitmap(4, 4), hover = new Bitmap(4, 4), disabled = new Bitmap(4, 4), current = new Bitmap(4, 4);
            HoverButton button = new HoverButton();
            button.DefaultImage = normal;
            button.HoverImage = hover;
            button.DisabledImage = disabled;
            button.HoverTextColor = Color.Gold;
            button.ForeColor = Color.Black;

            // Entering swaps in both the hover image and HoverTextColor; leaving must restore the
            // normal image and the original ForeColor.
            Raise(button, "OnMouseEnter", EventArgs.Empty);
            Assert.Same(hover, button.BackgroundImage);
            Assert.Equal(Color.Gold, button.ForeColor);
            Raise(button, "OnMouseLeave", EventArgs.Empty);
            Assert.Same(normal, button.BackgroundImage);
            Assert.Equal(Color.Black, button.ForeColor);

            // While the button is disabled, a leave event must not put the normal image back; only
            // re-enabling does that.
            button.Enabled = false;
            Assert.Same(disabled, button.BackgroundImage);
            Raise(button, "OnMouseLeave", EventArgs.Empty);
            Assert.Same(disabled, button.BackgroundImage);
            button.Enabled = true;
            Assert.Same(normal, button.BackgroundImage);

            // The current button keeps its own look under the pointer.
            button.CurrentButtonImage = current;
            // With CurrentButton set, hovering keeps the current-button image instead of the hover
            // image, and clearing the flag goes straight back to the default image.
            button.CurrentButton = true;
            Raise(button, "OnMouseEnter", EventArgs.Empty);
            Assert.Same(current, button.BackgroundImage);
            button.CurrentButton = false;
            Assert.Same(normal, button.BackgroundImage);
        }

        [Fact]
        public void SmoothProgressBarKeepsPositionWithinItsBounds()
        {
            SmoothProgressBar bar = new SmoothProgressBar();
            // Position is clamped to the range PositionMin..PositionMax: 150 becomes 100 and -1
            // becomes 10.
            bar.PositionMin = 10;
            bar.PositionMax = 100;
            bar.Position = 150;
            Assert.Equal(100, bar.Position);
            bar.Position = -1;
            Assert.Equal(10, bar.Position);
            bar.Position = 80;
            // Lowering the maximum below the current position of 80 clamps it again, to 50.
            bar.PositionMax = 50;
            Assert.Equal(50, bar.Position);
        }

        [Fact]
        public void SmoothProgressBarPaintsTheFilledShare()
        {
            SmoothProgressBar bar = new SmoothProgressBar();
            bar.Size = new Size(100, 10);
            // The border is off, StepDistance is 0 and both bar colours are the same, so every
            // sampled pixel is either the bar colour or the white background.
            bar.ShowBorder = false;
            bar.StepDistance = 0;
            bar.ColorBackGround = Color.White;
            bar.ColorBarBorder = bar.ColorBarCenter = Color.FromArgb(10, 150, 10);
            bar.Position = 40;
            using (Bitmap shot = new Bitmap(100, 10))
            {
                bar.DrawToBitmap(shot, new Rectangle(0, 0, 100, 10));
                // On a 100 px wide bar the fill must reach past x=30 and end before x=60.
                Assert.Equal(Color.FromArgb(10, 150, 10).ToArgb(), shot.GetPixel(30, 5).ToArgb());
                Assert.Equal(Color.White.ToArgb(), shot.GetPixel(60, 5).ToArgb());
            }
        }

        [Fact]
        public void CollapsingPanelCollapsesToItsHeaderAndExpandsBack()
        {
            CollapsingPanel panel = new CollapsingPanel();
            using (Host(panel))
            {
                // Each handler appends its own name, so the final string records both which events
                // fired and in what order.
                string events = "";
                panel.PanelCollapsing += (s, e) => events += "collapsing ";
                panel.PanelCollapsed += (s, e) => events += "collapsed ";
                panel.PanelExpanding += (s, e) => events += "expanding ";
                panel.PanelExpanded += (s, e) => events += "expanded ";
                int expanded = panel.Height;
                // The collapsed height is expected to match the header panel exactly, and
                // expanding must restore the height measured here.
                int header = Find<Panel>(panel, "pnlHeader").Height;
                Assert.True(header < expanded);

                panel.Collapse();
                PumpUntil(() => !panel.IsActive);
                Assert.Equal(CollapsingPanelState.Collapsed, panel.PanelState);
                Assert.Equal(header, panel.Height);

                panel.Expand();
                PumpUntil(() => !panel.IsActive);
                Assert.Equal(CollapsingPanelState.Expanded, panel.PanelState);
                Assert.Equal(expanded, panel.Height);
                Assert.Equal("collapsing collapsed expanding expanded ", events);
            }
        }

        [Fact]
        public void ExpandOnlyPanelIgnoresAHeaderClickWhileExpanded()
        {
            CollapsingPanel panel = new CollapsingPanel();
            using (Host(panel))
            {
                // An ExpandOnly panel ignores a header click while it is expanded; IsActive stays
                // false, so no animation starts.
                panel.PanelType = CollapsingPanelType.ExpandOnly;
                Label header = Find<Label>(panel, "lblHeader");
                Raise(header, "OnClick", EventArgs.Empty);
                Assert.False(panel.IsActive);

                // PanelState is set directly so that the next click has a collapsed panel to
                // expand; IsActive turns true as soon as the click is handled.
                panel.PanelState = CollapsingPanelState.Collapsed;
                Raise(header, "OnClick", EventArgs.Empty);
                Assert.True(panel.IsActive);
                PumpUntil(() => !panel.IsActive);
                Assert.Equal(CollapsingPanelState.Expanded, panel.PanelState);
            }
        }

        [Fact]
        public void ResetPasswordControlRaisesItsButtonsAndShowsAFailure()
        {
            ResetPasswordControl reset = new ResetPasswordControl();
            using (Host(reset))
            {
                string seen = null;
                bool cancelled = false;
                reset.ResetPasswordClicked += (s, e) => seen = reset.UserName;
                reset.CancelClicked += (s, e) => cancelled = true;
                Find<TextBox>(reset, "txtUserName").Text = "ann@example.com";
                Find<Button>(reset, "btnReset").PerformClick();
                Assert.Equal("ann@example.com", seen);

                Label failed = Find<Label>(reset, "lblFailed");
                // Setting PasswordChanged to false shows the failure label, and ClearUI must hide
                // it again and empty the user name.
                reset.PasswordChanged = false;
                Assert.True(failed.Visible);
                reset.ClearUI();
                Assert.False(failed.Visible);
                Assert.Equal("", reset.UserName);

                Find<Button>(reset, "btnCancel").PerformClick();
                Assert.True(cancelled);
            }
        }

        [Fact]
        public void ScrollingPanelStacksItemsAndClearDisposesThem()
        {
            ScrollingPanel list = new ScrollingPanel();
            // The panel is only 50 px tall, so three stacked labels are enough to make the display
            // rectangle taller than the client area, which means the panel must scroll.
            list.Size = new Size(200, 50);
            using (Host(list))
            {
                Label first = new Label(), second = new Label();
                list.Add(first);
                list.Add(second);
                list.Add(new Label());
                Application.DoEvents();
                Assert.True(second.Top >= first.Bottom);
                Assert.True(list.DisplayRectangle.Height > list.ClientSize.Height);

                // Clear must remove the items and also dispose them, not just detach them.
                list.Clear();
                Assert.Empty(list.Controls);
                Assert.True(first.IsDisposed);
            }
        }

        [Fact]
        public void AnimatedWaitIconPlaysTheAnimatedImageOnceShown()
        {
            AnimatedWaitIcon icon = new AnimatedWaitIcon();
            // The icon starts out hidden; the animated image is checked only after it has been
            // made visible and messages have been pumped.
            Assert.False(icon.Visible);
            using (Host(icon))
            {
                icon.Visible = true;
                Application.DoEvents();
                Image image = Find<PictureBox>(icon, "pbIcon").Image;
                // More than one frame along the time dimension means the picture box holds an
                // animated image and not a single still frame.
                Assert.True(image.GetFrameCount(FrameDimension.Time) > 1);
            }
        }
    }
}
