/*
 * Shows a QR-code image and polls every two seconds for a registration code matching the given
 * serial. On each tick it asks ERPAutoRegister for the code, validates it with RegDBTools, writes
 * it, then restarts the configured Windows service. The service controller is static, so every
 * instance shares it, and initService in the constructor binds it by name. Failed validations
 * re-enable polling twice before the form closes.
 */
using CYSAREX.RMT.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.ServiceProcess;
using System.Windows.Forms;
using ZalveZa.Encryptor;

namespace ZENROVIOWin.Register
{
    public class ShowQRCode : Form
    {
        private static readonly ServiceController serviceController = new ServiceController();
        /// <summary>
        /// Number of invalid-key results seen so far; it is never reset while the form lives.
        /// </summary>
        private int errorTimes;
        private ZENROVIOWin.AutoRegister.ERPAutoRegister erpAuto;
        private string TSSerialCode;
        private IContainer components;
        private PictureBox picBoxImage;
        private Label label1;
        private System.Windows.Forms.Timer timer1;

        public ShowQRCode(string TSSerialCode, string ImageValues)
        {
            this.erpAuto = new ZENROVIOWin.AutoRegister.ERPAutoRegister();
            this.TSSerialCode = TSSerialCode;
            this.InitializeComponent();
            // The image arrives as a stored value string and is decoded before it is wrapped in a
            // Bitmap.
            Bitmap bitmap = new Bitmap((Image)ImageHelp.GetImageFromValue4DB(ImageValues));
            this.picBoxImage.Image = (Image)bitmap;
            // If the config cannot be read, this throws and the form is never built.
            this.initService();
        }

        private void ShowQRCode_Load(object sender, EventArgs e)
        {
            try
            {
                this.timer1.Interval = 2000;
                this.timer1.Start();
                this.timer1.Enabled = true;
                this.timer1.Tick += new EventHandler(this.timer1_Tick);
            }
            catch (Exception ex)
            {
                ERPMessageBox.ShowError(ex);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                string deCode = string.Empty;
                string dbSerialKey = string.Empty;
                string erpInfo = string.Empty;
                bool stopped = false;
                bool started = false;
                // A true return only means erpInfo should be shown. The key check below still runs
                // on every tick.
                if (this.erpAuto.GetRegisterCode(this.TSSerialCode, out deCode, out dbSerialKey, out erpInfo))
                {
                    // The timer is paused while the dialog is open, because the dialog's message
                    // loop would otherwise keep delivering ticks.
                    this.timer1.Enabled = false;
                    ERPMessageBox.ShowError(erpInfo);
                    this.timer1.Enabled = true;
                }
                // An empty key means nothing has been registered yet, so polling continues.
                if (dbSerialKey == string.Empty)
                    return;
                this.timer1.Enabled = false;
                // Removes hyphens, ASCII spaces and full-width spaces; for example "AB-CD EF"
                // becomes "ABCDEF".
                dbSerialKey = dbSerialKey.Replace("-", "").Replace(" ", "").Replace("\u3000", "");
                if (RegDBTools.CheckReg(dbSerialKey, deCode))
                {
                    RegDBTools.WriteRegKey(dbSerialKey, deCode);
                    this.stopService(out stopped);
                    this.startService(out started);
                    // Both flags are already set at this point. A restart that reports failure
                    // still counts as a successful registration.
                    if (stopped & started)
                        ERPMessageBox.ShowInfo("恭喜您,注册成功啦！");
                    else
                        ERPMessageBox.ShowInfo("恭喜您,注册成功啦！但重启ERP服务时发生错误，请手动重启！");
                    this.Close();
                }
                else
                {
                    // On the first and second failures the throw goes to the catch below, which
                    // shows the message and resumes polling. On the third failure the form closes
                    // without a message.
                    ++this.errorTimes;
                    if (this.errorTimes <= 2)
                        throw new Exception("注册码不合法。");
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Any error, thrown here or by the lookup, is shown with ticks paused, and then
                // polling resumes.
                this.timer1.Enabled = false;
                ERPMessageBox.ShowError(ex.Message);
                this.timer1.Enabled = true;
            }
        }

        private void initService()
        {
            try
            {
                ConfigHelper.ReadXMLConfig();
                serviceController.ServiceName = ConfigHelper.ServiceName;
                serviceController.Refresh();
            }
            catch (Exception)
            {
                // Every failure, whether reading config or binding the name, is reported as the
                // service not being found.
                throw new Exception("找不到ERP系统服务！");
            }
        }

        private void stopService(out bool result)
        {
            // The result becomes true when no exception occurs, including when the service was not
            // running and nothing was stopped.
            result = false;
            try
            {
                if (serviceController.Status == ServiceControllerStatus.Running)
                {
                    serviceController.Stop();
                    // Waits up to one minute. A timeout throws, which leaves the result false.
                    serviceController.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 1, 0));
                    serviceController.Refresh();
                }
                result = true;
            }
            catch (System.Exception ex)
            {
                ERPMessageBox.ShowError(string.Concat(new string[3]
        {
          "停止ERP系统服务时出错：请手动重新ERP服务",
          Environment.NewLine,
          ex.Message
        }));
            }
        }

        private void startService(out bool result)
        {
            result = false;
            try
            {
                // The service is only started from the Stopped state; any other state counts as
                // success.
                if (serviceController.Status == ServiceControllerStatus.Stopped)
                {
                    serviceController.Start();
                    serviceController.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 1, 0));
                    serviceController.Refresh();
                }
                result = true;
            }
            catch (System.Exception ex)
            {
                ERPMessageBox.ShowError(string.Concat(new string[3]
        {
          "启动ERP系统服务时出错：请手动重新ERP服务",
          Environment.NewLine,
          ex.Message
        }));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ShowQRCode));
            this.picBoxImage = new PictureBox();
            this.label1 = new Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((ISupportInitialize)this.picBoxImage).BeginInit();
            this.SuspendLayout();
            this.picBoxImage.BackgroundImage = (Image)componentResourceManager.GetObject("picBoxImage.BackgroundImage");
            this.picBoxImage.BackgroundImageLayout = ImageLayout.Zoom;
            this.picBoxImage.Cursor = Cursors.Hand;
            this.picBoxImage.Location = new Point(45, 12);
            this.picBoxImage.Name = "picBoxImage";
            this.picBoxImage.Size = new Size(145, 145);
            this.picBoxImage.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picBoxImage.TabIndex = 1;
            this.picBoxImage.TabStop = false;
            this.label1.Font = new Font("SimSun", 13f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.label1.Location = new Point(208, 67);
            this.label1.Name = "label1";
            this.label1.Size = new Size(185, 72);
            this.label1.TabIndex = 2;
            this.label1.Text = "";
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(405, 165);
            this.Controls.Add((Control)this.label1);
            this.Controls.Add((Control)this.picBoxImage);
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowQRCode";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "";
            this.Load += new EventHandler(this.ShowQRCode_Load);
            ((ISupportInitialize)this.picBoxImage).EndInit();
            this.ResumeLayout(false);
        }
    }
}
