using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.MainForm;
using ZalveZa.SBBase;

namespace Tests.Client
{
    /// <summary>
    /// 067's password change (page 232, LoginPwdChange), opened from the seeded main menu in a dialog, against the
    /// server host: it shows the login's name; saved, SB's password change (1003603) stores the new password, so
    /// the login takes the new one and refuses the old.
    /// </summary>
    public class SBLoginPwdChangeTests : IClassFixture<ServerHostFixture>, IDisposable
    {
        public SBLoginPwdChangeTests(ServerHostFixture fixture) { }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            Settings.SessionID = 0;
        }

        private Exception failure;

        [Fact]
        public void TheMenusPasswordChangeStoresTheNewPassword()
        {
            Program.Start();
            using (FrmMain main = new FrmMain())
            {
                bool changed = false;
                // a message box (a server error) fails the test; a timer of its own, as a timer's tick doesn't
                // come again while its handler runs (the save's message box shows from within the other's)
                Timer boxes = new Timer { Interval = 100 };
                boxes.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                    if (box == null) return;
                    failure = failure ?? new Exception("message box: " + box.Text);
                    box.Close();
                };
                boxes.Start();
                // the login and the password change are each answered once
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    Control page = dialog == null ? null : dialog.Controls.Cast<Control>().FirstOrDefault(c => c is FMLogin || (c is LoginPwdChange && !changed));
                    if (page == null) return;
                    try
                    {
                        if (page is FMLogin) Assert.True(((FMLogin)page).Login("admin", ""));
                        else
                        {
                            changed = true;
                            Assert.Equal("admin", FindEditor(page, "LoginNameCurr").Text.TrimEnd());
                            FindEditor(page, "UserPasswordOld").Text = "";
                            FindEditor(page, "UserPassword").Text = "new1";
                            FindEditor(page, "UserPasswordSnd").Text = "new1";
                            page.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Concat(page.Controls.Cast<Control>()
                                .SelectMany(c => c.Controls.OfType<ToolStrip>()).SelectMany(t => t.Items.Cast<ToolStripItem>()))
                                .First(i => i.Name == "AddSubmit").PerformClick();
                        }
                    }
                    catch (Exception ex) { failure = failure ?? ex; }
                    if (dialog.DialogResult == DialogResult.None) dialog.Close();
                };
                timer.Start();
                Assert.True(main.LogIn());
                main.Show();
                main.MenuMain.Items.Cast<ToolStripItem>().Single(i => i.Text == "修改密码").PerformClick();
                timer.Dispose();
                boxes.Dispose();
                if (failure != null) throw failure;

                FMLogin login = new FMLogin(new StringDict());
                Assert.False(login.Login("admin", ""));
                Assert.True(login.Login("admin", "new1"));
                main.Close();
            }
        }

        private static ZalveZa.UIControl.ITSEditor FindEditor(Control parent, string fieldName)
        {
            return parent.Controls.OfType<ZalveZa.UIControl.ITSEditor>().FirstOrDefault(e => e.JFieldName == fieldName)
                ?? parent.Controls.Cast<Control>().Select(c => FindEditor(c, fieldName)).FirstOrDefault(e => e != null);
        }
    }
}
