using System;
using System.Windows;
using System.Windows.Controls;
using SharpLib;

namespace MS_Manager
{
    public partial class WizardPage1 : WizardPage
    {
        public WizardPage1()
        {
            InitializeComponent();
            PART_treeView.SelectedItemChanged += TreeViewSelectedItemChanged;
        }

        public override void SetData(WizardData data)
        {
            Data = data;
            // Runs after Data is assigned, so the refresh sees the data just passed.
            UpdateInfo();
        }

        /// <summary>
        /// Lists every device type but Unknow and selects the one Data holds.
        /// </summary>
        void UpdateInfo()
        {
            PART_treeView.Items.Clear();

            foreach (StelsDeviceTyp typ in Enum.GetValues(typeof(StelsDeviceTyp)))
            {
                if (typ != StelsDeviceTyp.Unknow)
                {
                    var item = new TreeViewItem { Header = StelsDevices.GetDesc(typ), Tag = typ };
                    PART_treeView.Items.Add(item);
                    // Selected once in the tree, so the tree knows its selection.
                    item.IsSelected = typ == Data.DeviceTyp;
                }
            }
        }

        private void TreeViewSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Clearing the tree reports a null selection, which keeps the stored type.
            var item = e.NewValue as TreeViewItem;
            if (item != null)
            {
                Data.DeviceTyp = (StelsDeviceTyp)item.Tag;
            }
        }
    }
}
