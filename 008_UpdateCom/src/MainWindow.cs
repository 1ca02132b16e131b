using System;
using System.Windows;
using UpdateCom.EnumAndTemplateSelector;
using UpdateCom.Helpers;

namespace UpdateCom
{
    /// <summary>
    /// The updater window: one at a time per process, shown by UpdaterHelper once a check found a new build
    /// or when the user asks for a check from the menu.
    /// </summary>
    public class MainWindow : Window
    {
        private static MainWindow instance;

        private MainWindow(LanguageType type, int pid)
        {
            LanguageType = type;
            ProductId = pid;
            CurrentUpdateState = UpdateState.None;
            UpdaterHelper.SetFontFamilyForWindow(this);
            Closed += MainWindow_Closed;
        }

        public LanguageType LanguageType { get; private set; }

        public int ProductId { get; private set; }

        public UpdateState CurrentUpdateState { get; private set; }

        /// <summary>
        /// The open updater window, or a new one when none is open.
        /// </summary>
        public static MainWindow GetInstance(LanguageType type, int pid)
        {
            if (instance == null)
            {
                instance = new MainWindow(type, pid);
            }
            return instance;
        }

        public void SetCurrentUpdateState(UpdateState state)
        {
            CurrentUpdateState = state;
        }

        private void MainWindow_Closed(object sender, EventArgs e)
        {
            instance = null;
            // UpdaterHelper disables the owner while this window is up; it is given back here.
            if (Owner != null)
            {
                Owner.Focusable = true;
                Owner.IsHitTestVisible = true;
            }
        }
    }
}
