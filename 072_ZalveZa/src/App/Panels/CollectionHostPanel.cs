/*
 * Hosts child controls in an ObservedControlCollection instead of the default collection.
 */
namespace App.Panels
{
    using App.ControlCollections;
    using Bootstrap;
    using System.Windows.Forms;

    internal partial class CollectionHostPanel : Control
    {
        public CollectionHostPanel() {
            Bootstrapper.Initialize();
            InitializeComponent();
        }

        /// <summary>
        /// WinForms calls this to create the Controls collection.
        /// </summary>
        protected override Control.ControlCollection CreateControlsInstance() {
            return new ObservedControlCollection(this);
        }
    }
}
