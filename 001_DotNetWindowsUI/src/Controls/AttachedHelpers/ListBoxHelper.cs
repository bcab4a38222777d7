/*
 * Gives a view model a ListBox's multi-selection through an attached SelectedItems list. Setting
 * the property hooks the ListBox's events; after that, each selection change copies
 * ListBox.SelectedItems into the bound list, and Escape clears the selection. Data flows only from
 * the ListBox into the list, so changes made to the list do not alter the selection. The list
 * stays empty until the first selection change.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DotNet_Windows_UI.Controls.AttachedHelpers
{
    public static class ListBoxHelper
    {
        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.RegisterAttached(
                "SelectedItems",
                typeof(IList),
                typeof(ListBoxHelper),
                new PropertyMetadata(null, OnSelectedItemsChanged));

        public static IList GetSelectedItems(DependencyObject obj)
        {
            return (IList)obj.GetValue(SelectedItemsProperty);
        }

        public static void SetSelectedItems(DependencyObject obj, IList value)
        {
            obj.SetValue(SelectedItemsProperty, value);
        }

        private static void ListBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            ListBox listBox = sender as ListBox;
            if (listBox is not null &&
                e.Key == Key.Escape)
            {
                // Clearing raises SelectionChanged, which in turn empties the bound list.
                listBox.SelectedItems.Clear();
            }
        }

        private static void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox listBox = sender as ListBox;
            if (listBox is not null)
            {
                IList selectedIList = GetSelectedItems(listBox);
                if (selectedIList is not null)
                {
                    // Clearing before refilling keeps the bound list an exact copy of the current
                    // selection, in SelectedItems order.
                    selectedIList.Clear();
                    foreach (object item in listBox.SelectedItems)
                    {
                        selectedIList.Add(item);
                    }
                }
            }
        }

        private static void OnSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ListBox listBox = d as ListBox;
            if (listBox is not null)
            {
                // Removing before adding keeps one subscription per ListBox however often the
                // property is set. Handlers stay attached if it is set back to null, and the null
                // check in ListBox_SelectionChanged then skips the copy.
                listBox.SelectionChanged -= ListBox_SelectionChanged;
                listBox.SelectionChanged += ListBox_SelectionChanged;

                listBox.PreviewKeyDown -= ListBox_PreviewKeyDown;
                listBox.PreviewKeyDown += ListBox_PreviewKeyDown;
            }
        }
    }
}
