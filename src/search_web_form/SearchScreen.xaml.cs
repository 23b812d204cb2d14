/*
 * Collects a search term and announces it. Pressing Enter or clicking the button calls TrySearch,
 * which raises SearchReady_Event with the trimmed text as the sender and no event args. Loading
 * the control, or calling ClearSearch, empties the box and gives it focus.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Prilevo
{
    public partial class SearchScreen : UserControl
    {
        public delegate void SearchReady_EventHandler(Object sender, MouseButtonEventArgs e);

        public event SearchReady_EventHandler SearchReady_Event;

        public SearchScreen()
        {
            InitializeComponent();

        }

        private void SearchScreen_Loaded(object sender, RoutedEventArgs e)
        {
            ClearSearch();
        }

        private void LayoutRoot_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        public void ClearSearch()
        {
            SearchBox.Text = "";
            SearchBox.UpdateLayout();
            SearchBox.Focus();
        }

        private void TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            
            if (e.Key == Key.Enter)
            {
                TrySearch();
            }
        }

        private void TrySearch()
        {
            // Blank or whitespace-only input raises nothing.
            if (SearchBox.Text.Trim() != "")
            {
                // The search text travels as the sender argument, not in the event args.
                SearchReady_Event.Invoke(SearchBox.Text.Trim(), null);
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            TrySearch();
        }
    }
}
