// Stand-in for the Telerik combo box controls (assembly Telerik.Windows.Controls.Input), which
// can't be had here: only what Welcome.xaml and Welcome.xaml.cs use for the answer boxes, built on
// Silverlight's own ComboBox.
using System;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Stands in for the Telerik RadComboBox: a ComboBox of RadComboBoxItems whose Text is the
    /// chosen item's Content. IsEditable is kept, but typing is not offered.
    /// </summary>
    public class RadComboBox : ComboBox
    {
        public bool IsEditable { get; set; }

        /// <summary>
        /// The chosen item's Content, or "" when none is chosen. Setting it chooses the item whose
        /// Content equals it, or none.
        /// </summary>
        public string Text
        {
            get
            {
                RadComboBoxItem item = this.SelectedItem as RadComboBoxItem;
                return item == null ? "" : Convert.ToString(item.Content);
            }
            set
            {
                RadComboBoxItem chosen = null;
                foreach (object item in this.Items)
                {
                    RadComboBoxItem comboBoxItem = item as RadComboBoxItem;
                    if (comboBoxItem != null && Convert.ToString(comboBoxItem.Content) == value)
                    {
                        chosen = comboBoxItem;
                    }
                }
                this.SelectedItem = chosen;
            }
        }
    }

    /// <summary>
    /// Stands in for the Telerik RadComboBoxItem: one choice of a RadComboBox.
    /// </summary>
    public class RadComboBoxItem : ComboBoxItem
    {
    }
}
