/*
 * Builds and runs the friends and chat panels of the main window in code, posts the current
 * activity record, and sequences login through a timer. Friend, contact and chat-bubble controls
 * are built by hand. Later lookups find their parts by child position, so the order in which
 * children are added ties the builders to getFriendID, setFriendMessage, makingAnInvitation and
 * appendingMessageList. One shared index, g_nSelectedFriend, marks the selection in whichever of
 * FriendsList or ContactList is showing, and g_friendPictures caches one picture Uri per friend
 * id. Server calls go through eSPORTSAPI straight from the event handlers, and their results
 * decide what the lists show.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Controls;
using Newtonsoft.Json;


namespace PrilaVik
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        #region Post current activity
        /// <summary>
        /// Sends the record built by buildingCurrentActivityRecord and reports success as a bool. A
        /// connection failure, a rejected command or any thrown exception shows an error message
        /// and returns false, so callers only need to check the result.
        /// </summary>
        public bool postingCurrentActivity()
        {
            try
            {
                APIV2ActiveResult result = eSPORTSAPI.postingActivityRecord(buildingCurrentActivityRecord());
                // Connection failures and rejected commands get different localized texts from
                // m_Messages (entries 9 and 10), while the exception path shows the raw exception
                // message instead.
                if (result.ConnectFailure)
                {
                    ShowErrorMessage(languageManager.m_Messages[9].ToString(), null);
                    return false;
                }
                if (!result.IsCommandSuccess())
                {
                    ShowErrorMessage(languageManager.m_Messages[10].ToString(), null);
                    return false;
                }
            }
            catch (Exception e)
            {
                ShowErrorMessage(e.Message, null);
                return false;
            }
            return true;
        }
        #endregion
        #region CANCEL or SAVE  Function
        /// <summary>
        /// Handler for the popup's cancel choice: hides the popup and all pages, then shows the
        /// start page. Any exception thrown while switching views is swallowed.
        /// </summary>
        private void cancelSave(object sender, RoutedEventArgs e)
        {
            try
            {
                AlterPopup.Visibility = Visibility.Hidden;
                dismissAllPages(false);
                PageStart.Visibility = Visibility.Visible;
            }
            catch (Exception){}
        }

        /// <summary>
        /// Differs from cancelSave only in its last step, which calls showDeviceStat(false) instead
        /// of making PageStart visible. Exceptions are swallowed the same way.
        /// </summary>
        private void continueSave(object sender, RoutedEventArgs e)
        {
            try
            {
                AlterPopup.Visibility = Visibility.Hidden;
                dismissAllPages(false);
                showDeviceStat(false);
            }
            catch (Exception){}
        }
        #endregion CANCEL or SAVE Function

        //View

        private Button buildingContactItem(string Name, string Msg, Uri uriPhoto)
        {
            // Builds one contact row as a borderless 220x49 button. Its content grid holds photo,
            // name label, message label and invite button, in that order, and makingAnInvitation
            // relies on the invite button being child 3. The row's Click goes to selectingFriend
            // and the invite button's Click goes to makingAnInvitation.
            Grid Background = new Grid();
            Background.Width = 220;
            Background.Height = 49;
            MainPage.LabelSet.BackGround(Background, new Uri("pack://application:,,,/Resources/FRIENDS/contacts_box.png", UriKind.Absolute));

            Grid Photo = new Grid();
            Photo.Margin = new Thickness(9, 6, 0, 0);
            Photo.Width = 36;
            Photo.Height = 36;
            Photo.HorizontalAlignment = HorizontalAlignment.Left;
            Photo.VerticalAlignment = VerticalAlignment.Top;
            // With no photo Uri, the photo square gets a "PHOTO" label on a randomly coloured
            // background instead of an image.
            if (uriPhoto != null)
            {
                MainPage.LabelSet.BackGround(Photo, uriPhoto);
            }
            else
            {
                Label defaultPhoto = new Label();
                defaultPhoto.Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                defaultPhoto.Margin = new Thickness(2, 6, 0, 0);
                defaultPhoto.Padding = new Thickness(0, 0, 0, 0);
                defaultPhoto.Width = 34;
                defaultPhoto.FontSize = 8;
                defaultPhoto.HorizontalAlignment = HorizontalAlignment.Center;
                defaultPhoto.VerticalAlignment = VerticalAlignment.Center;
                defaultPhoto.FontFamily = new FontFamily("Arial Black");
                defaultPhoto.Content = "PHOTO";
                // The generator is seeded from the current tick count cast to int. Placeholders
                // built within the same clock reading get the same seed and therefore the same
                // colour.
                Random rnd = new Random((int)DateTime.Now.Ticks);
                Photo.Background = new SolidColorBrush(Color.FromRgb((byte)rnd.Next(256), (byte)rnd.Next(256), (byte)rnd.Next(256)));
                Photo.Children.Add(defaultPhoto);
            }

            Label LabelName = new Label();
            LabelName.Margin = new Thickness(48, 6, 0, 0);
            LabelName.Padding = new Thickness(0, 0, 0, 0);
            LabelName.Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            LabelName.FontSize = 12;
            LabelName.HorizontalAlignment = HorizontalAlignment.Left;
            LabelName.VerticalAlignment = VerticalAlignment.Top;
            LabelName.FontFamily = new FontFamily("Arial Black");
            LabelName.Content = Name;

            Label LabelMessage = new Label();
            LabelMessage.Margin = new Thickness(48, 32, 0, 0);
            LabelMessage.Padding = new Thickness(0, 0, 0, 0);
            LabelMessage.Foreground = new SolidColorBrush(Color.FromRgb(160, 160, 160));
            LabelMessage.FontSize = 8;
            LabelMessage.HorizontalAlignment = HorizontalAlignment.Left;
            LabelMessage.VerticalAlignment = VerticalAlignment.Top;
            LabelMessage.FontFamily = new FontFamily("Arial Black");
            LabelMessage.Content = Msg;

            Button Invite = new Button();
            Invite.Width = 50;
            Invite.Height = 24;
            Invite.Margin = new Thickness(155, 0, 0, 0);
            Invite.Click += new RoutedEventHandler(makingAnInvitation);
            ImageBrush tmp = new ImageBrush();
            tmp.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Resources/FRIENDS/invite_BUTTON.png", UriKind.Absolute));
            Invite.Background = tmp;
            Label LabelInvite = new Label();
            LabelInvite.Foreground = new SolidColorBrush(Color.FromRgb(160, 160, 160));
            LabelInvite.FontSize = 8;
            LabelInvite.HorizontalAlignment = HorizontalAlignment.Center;
            LabelInvite.VerticalAlignment = VerticalAlignment.Center;
            LabelInvite.FontFamily = new FontFamily("Arial Black");
            LabelInvite.Content = "INVITE";
            Invite.Content = LabelInvite;

            Background.Children.Add(Photo);
            Background.Children.Add(LabelName);
            Background.Children.Add(LabelMessage);
            Background.Children.Add(Invite);
            // The outer button copies the grid's size and background brush and has no border, so
            // the row looks like the grid's image while still raising Click.
            Button friendItem = new Button()
            {
                Width = Background.Width,
                Height = Background.Height,
                Margin = new Thickness(0, 5, 0, 0),
                Background = Background.Background,
                BorderBrush = null,
                BorderThickness = new Thickness(0, 0, 0, 0),
                Content = Background
            };
            friendItem.Click += new RoutedEventHandler(selectingFriend);

            return friendItem;
        }

        /// <summary>
        /// Builds one friend row, a 260x58 button whose grid children are photo, name, last-message
        /// label and a hidden TextBox holding the friend id, in that order. getFriendID reads child
        /// 3 and setFriendMessage writes child 2, so adding or reordering children here breaks
        /// both. Msg and uriPhoto may be null, which leaves the message label empty and gives the
        /// random-colour placeholder photo.
        /// </summary>
        private Button buildingFriendItem(string Id, string Name, string Msg = null, Uri uriPhoto = null)
        {
            Grid Background = new Grid();
            Background.Width = 260;
            Background.Height = 58;
            MainPage.LabelSet.BackGround(Background, new Uri("pack://application:,,,/Resources/FRIENDS/gray_box.png", UriKind.Absolute));

            Grid Photo = new Grid();
            Photo.Margin = new Thickness(9, 6, 0, 0);
            Photo.Width = 44;
            Photo.Height = 44;
            Photo.HorizontalAlignment = HorizontalAlignment.Left;
            Photo.VerticalAlignment = VerticalAlignment.Top;
            if (uriPhoto != null)
            {
                MainPage.LabelSet.BackGround(Photo, uriPhoto);
            }
            else
            {
                Label defaultPhoto = new Label();
                defaultPhoto.Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                defaultPhoto.Margin = new Thickness(3, 6, 0, 0);
                defaultPhoto.Padding = new Thickness(0, 0, 0, 0);
                defaultPhoto.Width = 40;
                defaultPhoto.FontSize = 10;
                defaultPhoto.HorizontalAlignment = HorizontalAlignment.Center;
                defaultPhoto.VerticalAlignment = VerticalAlignment.Center;
                defaultPhoto.FontFamily = new FontFamily("Arial Black");
                defaultPhoto.Content = "PHOTO";
                Random rnd = new Random((int)DateTime.Now.Ticks);
                Photo.Background = new SolidColorBrush(Color.FromRgb((byte)rnd.Next(256), (byte)rnd.Next(256), (byte)rnd.Next(256)));
                Photo.Children.Add(defaultPhoto);
            }

            Label LabelName = new Label();
            LabelName.Margin = new Thickness(56, 8, 0, 0);
            LabelName.Padding = new Thickness(0, 0, 0, 0);
            LabelName.Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            LabelName.FontSize = 12;
            LabelName.HorizontalAlignment = HorizontalAlignment.Left;
            LabelName.VerticalAlignment = VerticalAlignment.Top;
            LabelName.FontFamily = new FontFamily("Arial Black");
            LabelName.Content = Name;

            Label LabelMessage = new Label();
            LabelMessage.Margin = new Thickness(56, 38, 0, 0);
            LabelMessage.Padding = new Thickness(0, 0, 0, 0);
            LabelMessage.Foreground = new SolidColorBrush(Color.FromRgb(160, 160, 160));
            LabelMessage.FontSize = 8;
            LabelMessage.HorizontalAlignment = HorizontalAlignment.Left;
            LabelMessage.VerticalAlignment = VerticalAlignment.Top;
            LabelMessage.FontFamily = new FontFamily("Arial Black");
            LabelMessage.Content = Msg;

            // The id lives in a hidden TextBox inside the row, so the row itself is the only link
            // between a list position and a friend id.
            TextBox FriendId = new TextBox();
            FriendId.Visibility = Visibility.Hidden;
            FriendId.Text = Id;

            Background.Children.Add(Photo);
            Background.Children.Add(LabelName);
            Background.Children.Add(LabelMessage);
            Background.Children.Add(FriendId);
            Button friendItem = new Button()
            {
                Width = Background.Width,
                Height = Background.Height,
                Margin = new Thickness(0, 5, 0, 0),
                Background = Background.Background,
                BorderBrush = null,
                BorderThickness = new Thickness(0, 0, 0, 0),
                Content = Background
            };
            friendItem.Click += new RoutedEventHandler(selectingFriend);

            return friendItem;
        }

        /// <summary>
        /// Builds a received-message row: the sender's photo and name on the left, with a bubble
        /// below whose width shrinks to fit short text and is capped at 170. Children are added as
        /// bubble background, message label, time label, photo, name. appendingMessageList reads
        /// child 2 as the time label when ordering rows.
        /// </summary>
        private Grid buildingReceiveMessageItem(string Time, string Msg, string Name, Uri uriPhoto = null)
        {

            Grid Photo = new Grid();
            Photo.Margin = new Thickness(9, 6, 0, 0);
            Photo.Width = 44;
            Photo.Height = 44;
            Photo.HorizontalAlignment = HorizontalAlignment.Left;
            Photo.VerticalAlignment = VerticalAlignment.Top;
            if (uriPhoto != null)
            {
                MainPage.LabelSet.BackGround(Photo, uriPhoto);
            }
            else
            {
                Label defaultPhoto = new Label();
                defaultPhoto.Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                defaultPhoto.Margin = new Thickness(3, 6, 0, 0);
                defaultPhoto.Padding = new Thickness(0, 0, 0, 0);
                defaultPhoto.Width = 40;
                defaultPhoto.FontSize = 10;
                defaultPhoto.HorizontalAlignment = HorizontalAlignment.Center;
                defaultPhoto.VerticalAlignment = VerticalAlignment.Center;
                defaultPhoto.FontFamily = new FontFamily("Arial Black");
                defaultPhoto.Content = "PHOTO";
                Random rnd = new Random((int)DateTime.Now.Ticks);
                Photo.Background = new SolidColorBrush(Color.FromRgb((byte)rnd.Next(256), (byte)rnd.Next(256), (byte)rnd.Next(256)));
                Photo.Children.Add(defaultPhoto);
            }

            Label LabelName = new Label();
            LabelName.Margin = new Thickness(56, 8, 0, 0);
            LabelName.Padding = new Thickness(0, 0, 0, 0);
            LabelName.Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            LabelName.FontSize = 12;
            LabelName.HorizontalAlignment = HorizontalAlignment.Left;
            LabelName.VerticalAlignment = VerticalAlignment.Top;
            LabelName.FontFamily = new FontFamily("Arial Black");
            LabelName.Content = Name;

            Grid Background = new Grid();
            Background.Margin = new Thickness(58, 39, 0, 0);
            Background.Width = 170;
            Background.Height = 8;
            Background.HorizontalAlignment = HorizontalAlignment.Left;
            Background.VerticalAlignment = VerticalAlignment.Top;
            MainPage.LabelSet.BackGround(Background, new Uri("pack://application:,,,/Resources/FRIENDS/receiverMessage.png", UriKind.Absolute));

            Label LabelMessage = new Label();
            LabelMessage.Margin = new Thickness(61, 46, 0, 0);
            LabelMessage.Padding = new Thickness(6, 2, 6, 6);
            LabelMessage.Foreground = new SolidColorBrush(Color.FromRgb(160, 160, 160));
            LabelMessage.Background = new SolidColorBrush(Color.FromRgb(51, 51, 51));
            LabelMessage.FontSize = 10;
            LabelMessage.HorizontalAlignment = HorizontalAlignment.Left;
            LabelMessage.VerticalAlignment = VerticalAlignment.Top;
            LabelMessage.FontFamily = new FontFamily("Arial Black");

            // The text is measured with GDI at the label's font and size. If it is narrower than
            // the 170 cap, the bubble width becomes the measured width plus 3: a 100-pixel message
            // gives a 103-wide bubble and a 100-wide label. Longer text keeps 170 and wraps inside
            // the TextBlock.
            System.Drawing.Size size;
            using (System.Drawing.Font font = new System.Drawing.Font("Arial Black", 10))
                size = System.Windows.Forms.TextRenderer.MeasureText(Msg, font);
            if (size.Width < Background.Width)
            {
                Background.Width = size.Width + 3;

            }

            TextBlock tmp = new TextBlock();
            tmp.TextWrapping = TextWrapping.Wrap;
            tmp.Text = Msg;
            LabelMessage.Content = tmp;
            LabelMessage.Width = Background.Width - 3;

            // If Time does not parse, TryParse leaves DateTime.MinValue, so the row shows 00:00
            // and sorts before every dated row.
            DateTime dtime = new DateTime();
            DateTime.TryParse(Time, out dtime);
            Label LabelTime = new Label();
            // The right margin shifts the time label left by the width the bubble lost: with a
            // 103-wide bubble it is 170 - 103 = 67.
            LabelTime.Margin = new Thickness(0, 46, 170 - Background.Width, 0);
            LabelTime.Foreground = new SolidColorBrush(Color.FromRgb(250, 250, 250));
            LabelTime.FontSize = 8;
            LabelTime.HorizontalAlignment = HorizontalAlignment.Right;
            LabelTime.VerticalAlignment = VerticalAlignment.Center;
            LabelTime.FontFamily = new FontFamily("Arial Black");
            LabelTime.Content = dtime;
            LabelTime.ContentStringFormat = "HH:mm";

            Grid Item = new Grid();
            Item.Margin = new Thickness(0, 0, 0, 0);
            Item.Width = 260;
            Item.Children.Add(Background);
            Item.Children.Add(LabelMessage);
            Item.Children.Add(LabelTime);
            Item.Children.Add(Photo);
            Item.Children.Add(LabelName);

            return Item;
        }

        /// <summary>
        /// Builds a sent-message row for the current user: a right-aligned bubble sized as in
        /// buildingReceiveMessageItem, with no photo or name. Children are bubble background,
        /// message label and time label, so the time label is child 2 here too, as
        /// appendingMessageList expects.
        /// </summary>
        private Grid buildingSendMessageItem(string Time, string Msg)
        {
            Grid Background = new Grid();
            Background.Margin = new Thickness(0, 10, 0, 0);
            Background.Width = 170;
            Background.Height = 8;
            Background.HorizontalAlignment = HorizontalAlignment.Right;
            Background.VerticalAlignment = VerticalAlignment.Top;
            MainPage.LabelSet.BackGround(Background, new Uri("pack://application:,,,/Resources/FRIENDS/SenderMessage.png", UriKind.Absolute));

            Label LabelMessage = new Label();
            LabelMessage.Margin = new Thickness(0, 17, 3, 0);
            LabelMessage.Padding = new Thickness(6, 2, 6, 6);
            LabelMessage.Foreground = new SolidColorBrush(Color.FromRgb(160, 160, 160));
            LabelMessage.Background = new SolidColorBrush(Color.FromRgb(51, 51, 51));
            LabelMessage.FontSize = 10;
            LabelMessage.HorizontalAlignment = HorizontalAlignment.Right;
            LabelMessage.VerticalAlignment = VerticalAlignment.Top;
            LabelMessage.FontFamily = new FontFamily("Arial Black");

            System.Drawing.Size size;
            // The text is measured at 8 points. As in the received row, a measured width under 170
            // becomes the bubble width plus 3.
            using (System.Drawing.Font font = new System.Drawing.Font("Arial Black", 8))
                size = System.Windows.Forms.TextRenderer.MeasureText(Msg, font);
            if (size.Width < Background.Width)
            {
                Background.Width = size.Width + 3;

            }
            TextBlock tmp = new TextBlock();
            tmp.TextWrapping = TextWrapping.Wrap;
            tmp.Text = Msg;
            LabelMessage.Content = tmp;
            LabelMessage.Width = Background.Width - 3;

            DateTime dtime = new DateTime();
            DateTime.TryParse(Time, out dtime);
            Label LabelTime = new Label();
            // The time sits to the left of the bubble: for a 103-wide bubble the left margin is 56
            // + (170 - 103) = 123.
            LabelTime.Margin = new Thickness(56 + (170 - Background.Width), 16, 0, 0);
            LabelTime.Foreground = new SolidColorBrush(Color.FromRgb(250, 250, 250));
            LabelTime.FontSize = 8;
            LabelTime.HorizontalAlignment = HorizontalAlignment.Left;
            LabelTime.VerticalAlignment = VerticalAlignment.Center;
            LabelTime.FontFamily = new FontFamily("Arial Black");
            LabelTime.Content = dtime;
            LabelTime.ContentStringFormat = "HH:mm";

            Grid Item = new Grid();
            Item.Margin = new Thickness(0, 0, 0, 0);
            Item.Width = 260;
            Item.Children.Add(Background);
            Item.Children.Add(LabelMessage);
            Item.Children.Add(LabelTime);

            return Item;
        }

        /// <summary>
        /// Empties the friends, messages and contacts panels and clears the selection.
        /// g_friendPictures is kept, so pictures already fetched are reused by the next
        /// buildingFriendsList.
        /// </summary>
        public void initializingFriendsPage()
        {
            this.FriendsList.Children.Clear();
            this.MessagesList.Children.Clear();
            this.ContactList.Children.Clear();
            g_nSelectedFriend = -1;
        }

        /// <summary>
        /// Finds the contact row whose child 3, the invite button added by buildingContactItem, is
        /// the button that raised the click.
        /// </summary>
        private void makingAnInvitation(object sender, RoutedEventArgs e)
        {
            Button sourceInvite = (Button)sender;
            for (int i = 0; i < ContactList.Children.Count; i++)
            {
                Grid contactItem = (ContactList.Children[i] as Button).Content as Grid;
                if (contactItem.Children[3].Equals(sourceInvite))
                {
                }
            }
        }

        /// <summary>
        /// Moves the highlight in list to index. The previous row at g_nSelectedFriend is repainted
        /// dark, the new row turns red, and its index becomes the shared selection. An index
        /// outside the list only resets the selection to -1 and leaves the colours alone.
        /// Friends_Clicked relies on this after a delete, where an index equal to the new count
        /// means there is nothing left to select.
        /// </summary>
        private void changingSelectedButtonStatus(StackPanel list, int index)
        {
            if (index >= list.Children.Count || index < 0)
            {
                g_nSelectedFriend = -1;
                return;
            }
            unselectingFriend(list);
            ((list.Children[index] as Button).Content as Grid).Background
                = new SolidColorBrush(Color.FromRgb(255, 0, 0));
            g_nSelectedFriend = index;
            // Only a friend has messages; a contact's index says nothing of the friends list.
            if (list == FriendsList) buildingMessageList();
        }

        /// <summary>
        /// Repaints the selected index in both lists, because the single shared index may point
        /// into either one, then clears the selection.
        /// </summary>
        public void unselectingAllList()
        {
            unselectingFriend(FriendsList);
            unselectingFriend(ContactList);
            g_nSelectedFriend = -1;
        }

        /// <summary>
        /// Repaints the row at the current shared index dark gray when that index exists in list.
        /// The index itself is not changed here, so callers set g_nSelectedFriend themselves.
        /// </summary>
        private void unselectingFriend(StackPanel list)
        {
            if (g_nSelectedFriend >= 0 && g_nSelectedFriend < list.Children.Count)
            {
                ((list.Children[g_nSelectedFriend] as Button).Content as Grid).Background
                    = new SolidColorBrush(Color.FromRgb(25, 25, 25));
            }
        }

        /// <summary>
        /// Routes a row click to the list on screen: FriendsList while ContentFriends is visible,
        /// ContactList while ContentSocialClub is visible. The sender is found by identity and its
        /// position passed on. A click while neither panel is visible does nothing.
        /// </summary>
        private void selectingFriend(object sender, RoutedEventArgs e)
        {
            if (this.ContentFriends.IsVisible)
            {
                for (int i = 0; i < FriendsList.Children.Count; i++)
                {
                    if (FriendsList.Children[i].Equals(sender))
                    {
                        changingSelectedButtonStatus(FriendsList, i);
                    }
                }
            }
            else if (this.ContentSocialClub.IsVisible)
            {
                for (int i = 0; i < ContactList.Children.Count; i++)
                {
                    if (ContactList.Children[i].Equals(sender))
                    {
                        changingSelectedButtonStatus(ContactList, i);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the friend id stored in the hidden TextBox of the row at nPos, or null when nPos
        /// is outside FriendsList.
        /// </summary>
        private string getFriendID(int nPos)
        {
            if (FriendsList.Children.Count <= nPos || nPos < 0)
                return null;
            Button item = FriendsList.Children[nPos] as Button;
            Grid friend = (item.Content as Grid);
            TextBox friendId = (friend.Children[3] as TextBox);
            return friendId.Text;
        }

        /// <summary>
        /// Replaces the last-message text shown in the friend row at nPos. Returns false and
        /// changes nothing when nPos is out of range.
        /// </summary>
        private bool setFriendMessage(int nPos, string msg)
        {
            if (FriendsList.Children.Count <= nPos || nPos < 0)
                return false;
            Button item = FriendsList.Children[nPos] as Button;
            Grid friend = (item.Content as Grid);
            Label friendId = (friend.Children[2] as Label);
            friendId.Content = msg;
            return true;
        }

        /// <summary>
        /// One handler for several buttons, told apart by their Name. Every branch except search
        /// needs a selection and the matching panel visible, and checks the shared index against
        /// that panel's list before using it.
        /// </summary>
        private void Friends_Clicked(object sender, RoutedEventArgs e)
        {
            Button source = (Button)sender;
            if (source.Name == "BtnDeleteFriend")
            {
                if (g_nSelectedFriend < 0)
                    return;
                if (this.ContentFriends.IsVisible)
                {
                    if (g_nSelectedFriend >= FriendsList.Children.Count)
                        return;
                    eSPORTSAPI.deleteFriend(g_UserID, getFriendID(g_nSelectedFriend));
                    // Re-selecting the same index after the removal highlights the row that moved
                    // up into it and loads its messages. If the deleted row was last, the
                    // selection is cleared instead: with three rows and index 2 selected, the
                    // count drops to 2 and the index falls out of range.
                    FriendsList.Children.RemoveAt(g_nSelectedFriend);
                    changingSelectedButtonStatus(FriendsList, g_nSelectedFriend);
                }
                else if (this.ContentSocialClub.IsVisible)
                {
                    if (g_nSelectedFriend >= ContactList.Children.Count)
                        return;
                    // Contacts are only removed from the panel; no server call is made for them.
                    ContactList.Children.RemoveAt(g_nSelectedFriend);
                    changingSelectedButtonStatus(ContactList, g_nSelectedFriend);
                }
            }
            else if (source.Name == "BtnSearchFriend")
            {
                //切換畫面
                //friend
                if (this.ContentFriends.IsVisible)
                {
                    // Search switches from the friends panel to the social club panel and drops
                    // any selection, since the shared index would otherwise point into the other
                    // list.
                    this.ContentFriends.Visibility = Visibility.Hidden;
                    this.ContentSocialClub.Visibility = Visibility.Visible;
                    unselectingAllList();
                }
            }
            else if (source.Name == "BtnRefresh")
            {
                // Refresh reloads the selected friend's conversation from the server through
                // buildingMessageList, which clears MessagesList first.
                if (g_nSelectedFriend < 0)
                    return;
                if (this.ContentFriends.IsVisible)
                {
                    if (g_nSelectedFriend >= FriendsList.Children.Count)
                        return;
                    //更新列表
                    buildingMessageList();
                }
            }
            else if (source.Name == "BtnSend")
            {
                if (g_nSelectedFriend < 0)
                    return;
                if (this.ContentFriends.IsVisible)
                {
                    if (g_nSelectedFriend >= FriendsList.Children.Count)
                        return;
                    String msg = MESSAGE.Text;
                    // When the box still shows entry 14 of languageManager.m_Messages, that text
                    // is not sent and null goes in its place.
                    if (MESSAGE.Text.Equals(languageManager.m_Messages[14].ToString()))
                        msg = null;
                    APIV2MessageResult result = eSPORTSAPI.postChatMessage
                        (g_UserID, getFriendID(g_nSelectedFriend), msg);
                    // Only a successful post adds the bubble, updates the friend's preview and
                    // empties the box; otherwise the text stays in the box.
                    if (result.IsCommandSuccess())
                    {
                        // The bubble's time is the current HH:mm string, which parses back as
                        // today at that minute.
                        MessagesList.Children.Add(buildingSendMessageItem(DateTime.Now.ToString("HH:mm"), msg));
                        setFriendMessage(g_nSelectedFriend, msg);
                        //clean button
                        this.MESSAGE.Text = null;
                    }
                }
            }
        }

        /// <summary>
        /// Fills ContactList with ten generated rows, "MyName0" to "MyName9", each with the same
        /// message text and the placeholder photo. Nothing is fetched from the server.
        /// </summary>
        public void buildingContactList()
        {
            ContactList.Children.Clear();
            for (int i = 0; i < 10; i++)
            {
                Button c = buildingContactItem("MyName" + i, "Messag", null);
                ContactList.Children.Add(c);
            }
        }

        /// <summary>
        /// Rebuilds FriendsList from the server, leaving it empty if the request fails or returns
        /// no data. Friends with a null id are skipped. Each row shows the cached picture and the
        /// content of the first message the server returns for that friend.
        /// </summary>
        public void buildingFriendsList()
        {
            FriendsList.Children.Clear();
            APIV2FriendsResult friends = eSPORTSAPI.getFriendsList(g_UserID);
            if (!friends.IsCommandSuccess() || friends.Data == null)
                return;
            for (int i = 0; i < friends.Data.Length; i++)
            {
                String f_id = friends.Data[i].f_id;
                if (f_id == null)
                    continue;

                // The picture is looked up once per id and cached even when the download fails, as
                // a null Uri. Later rebuilds reuse that result without trying again for the id.
                if (!g_friendPictures.ContainsKey(f_id))
                {
                    String picLocation = downloadPictureFromWeb(friends.Data[i]);
                    g_friendPictures.Add(f_id, picLocation != null ? new Uri(picLocation) : null);
                }

                APIV2FriendMessage message = eSPORTSAPI.getFriendMessage(g_UserID, f_id);
                string dataContent = null;
                if (message.IsCommandSuccess() && message.Data != null && message.Data.Length != 0)
                {
                    dataContent = message.Data[0].content;
                }
                Button friendItem = buildingFriendItem(f_id, friends.Data[i].fullname, dataContent,
                    g_friendPictures[f_id]);
                FriendsList.Children.Add(friendItem);
            }
        }

        /// <summary>
        /// Picks the friend's picture file name, checks that it resolves inside the personal
        /// picture folder, and returns the local path, downloading the file first if it is not
        /// already there. Returns null when there is no name, the name leaves the folder, or the
        /// download reports failure.
        /// </summary>
        public string downloadPictureFromWeb(friendInformation friend)
        {
            String picName = friend.pic_s;
            // pic_s is used when pic_status is null or "1"; any other status switches to fb_pic.
            if (friend.pic_status != null && !friend.pic_status.Equals("1"))
            {
                picName = friend.fb_pic;
            }

            if (picName == null)
                return null;

            String pictureFolder = fileManager.PersonalPictureFolder;
            // The path is a plain string concatenation, so it only lands inside the folder when
            // PersonalPictureFolder ends with a separator. isInsidePictureFolder checks the result
            // either way.
            String picLocation = pictureFolder + picName;
            if (!isInsidePictureFolder(pictureFolder, picName, picLocation))
                return null;
            if (File.Exists(picLocation))
            {
                return picLocation;
            }
            else
            {
                if (eSPORTSAPI.downloadPicture(picName, pictureFolder) == true)
                {
                    return picLocation;
                }
            }

            return null;
        }

        /// <summary>
        /// Decides whether a picture name stays within folder. A rooted name is rejected outright.
        /// Otherwise the folder's full path, with a trailing separator, must prefix both the
        /// concatenated location and the Path.Combine result, compared case-insensitively:
        /// "..\a.png" resolves to the parent and fails. An empty folder means the current
        /// directory, and any exception from path resolution counts as outside.
        /// </summary>
        private static bool isInsidePictureFolder(string folder, string name, string location)
        {
            try
            {
                if (Path.IsPathRooted(name))
                    return false;
                string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
                // The trailing separator stops a sibling folder such as "pics2" from matching a
                // base of "pics".
                if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    baseFull += Path.DirectorySeparatorChar;
                string target = Path.GetFullPath(location);
                string combined = Path.GetFullPath(Path.Combine(string.IsNullOrEmpty(folder) ? "." : folder, name));
                return target.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase)
                    && combined.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Rebuilds FriendsList and MessagesList in one pass. Every friend's messages are merged
        /// into one time-ordered message list, and each friend row shows a preview but no picture.
        /// If the friends request fails, both lists are left empty.
        /// </summary>
        public void buildingFriendsAndMessagesList()
        {
            FriendsList.Children.Clear();
            MessagesList.Children.Clear();
            //buildingListView
            APIV2FriendsResult friends = eSPORTSAPI.getFriendsList(g_UserID);
            if (!friends.IsCommandSuccess() || friends.Data == null)
                return;
            for (int i = 0; i < friends.Data.Length; i++)
            {
                APIV2FriendMessage message = eSPORTSAPI.getFriendMessage(g_UserID, friends.Data[i].f_id);
                String dataContent = null;
                if (message.IsCommandSuccess() && message.Data != null && message.Data.Length > 0)
                {
                    dataContent = null;
                    // Messages are walked from the last index down. The preview becomes the
                    // content of the highest-indexed message whose f_id is the current user, which
                    // appendingMessageList treats as received. Every message is passed to
                    // appendingMessageList, which places it by time.
                    for (int j = message.Data.Length - 1; j >= 0; j--)
                    {
                        if (dataContent == null && message.Data[j].f_id.Equals(g_UserID))
                        {
                            dataContent = message.Data[j].content;
                        }
                        appendingMessageList(
                            message.Data[j].create_date, message.Data[j].m_id, message.Data[j].f_id,
                            message.Data[j].content, message.Data[j].fullname);
                    }
                }
                Button friendItem = buildingFriendItem(friends.Data[i].f_id, friends.Data[i].fullname, dataContent);
                FriendsList.Children.Add(friendItem);
            }
            ((MessagesList.Parent as ScrollViewer)).ScrollToEnd();
        }

        /// <summary>
        /// Shows the conversation with one friend. With no f_id it uses the selected friend, or the
        /// first row when nothing is selected, and returns after clearing when there are no friend
        /// rows. After the messages are added, the selected row's preview is set to the first
        /// message's content and the view scrolls to the end. That cast needs MessagesList to sit
        /// directly in a ScrollViewer.
        /// </summary>
        public void buildingMessageList(String f_id = null)
        {
            MessagesList.Children.Clear();
            if (f_id == null)
            {
                f_id = getFriendID((g_nSelectedFriend < 0) ? 0 : g_nSelectedFriend);
            }
            if (f_id == null)
                return;
            APIV2FriendMessage message = eSPORTSAPI.getFriendMessage(g_UserID, f_id);
            if (message.IsCommandSuccess() && message.Data != null && message.Data.Length > 0)
            {
                for (int i = 0; i < message.Data.Length; i++)
                {
                    appendingMessageList(
                        message.Data[i].create_date, message.Data[i].m_id, message.Data[i].f_id,
                        message.Data[i].content, message.Data[i].fullname);
                }
                if (g_nSelectedFriend >= 0)
                {
                    setFriendMessage(g_nSelectedFriend, message.Data[0].content);
                }
            }
            ((MessagesList.Parent as ScrollViewer)).ScrollToEnd();
        }

        /// <summary>
        /// Turns one message record into a row and inserts it in time order. A record whose f_id is
        /// the current user becomes a received row, using the picture cached under m_id. One whose
        /// m_id is the current user becomes a sent row, and any other record is dropped.
        /// </summary>
        public void appendingMessageList(
            String create_date, String m_id, String f_id,
            String msg, String name)
        {
            Grid messageItem;
            if (f_id.Equals(g_UserID))
            {
                Uri personalPic = null;
                if (g_friendPictures.ContainsKey(m_id))
                {
                    personalPic = g_friendPictures[m_id];
                }
                messageItem = buildingReceiveMessageItem(create_date, msg, name, personalPic);
            }
            else if (m_id.Equals(g_UserID))
            {
                messageItem = buildingSendMessageItem(create_date, msg);
            }
            else
                return;
            try
            {
                // Insertion keeps MessagesList in ascending time order. Each row's time label,
                // child 2, is read back as a DateTime, and the new row goes before the first later
                // row, or at the end if there is none. With rows at 10:00 and 10:05, a 10:03
                // message passes 10:00 and is inserted at position 1. An exception during the walk
                // leaves the message out.
                DateTime newDate = new DateTime();
                DateTime.TryParse((create_date ?? "").ToString(), out newDate);
                for (int i = 0; i < MessagesList.Children.Count; i++)
                {
                    Grid item = MessagesList.Children[i] as Grid;
                    Label updateTime = item.Children[2] as Label;
                    DateTime cachedDate = new DateTime();
                    DateTime.TryParse((updateTime.Content ?? "").ToString(), out cachedDate);
                    // A message with the same time as one already listed goes after it.
                    int rlst = newDate.CompareTo(cachedDate);
                    if (rlst < 0)
                    {
                        MessagesList.Children.Insert(i, messageItem);
                        return;
                    }
                    else if (rlst == 0)
                        continue;
                }
                MessagesList.Children.Add(messageItem);
            }
            catch (Exception)
            {
                
            }

        }

        /// <summary>
        /// Starts a login: any pending automatic login is cancelled, the UI is locked, and Job_Tick
        /// is attached to JobScheduleTimer with a 1 ms interval. The login therefore runs on the
        /// timer's next tick, after this handler has returned.
        /// </summary>
        public void ButtonClicked_ToLogin(object sender, RoutedEventArgs e)
        {
            CancelAutoLogin_Tick();
            LockUI(true);
            JobScheduleTimer.Interval = new TimeSpan(0, 0, 0, 0, 1);
            JobScheduleTimer.Tick += new EventHandler(Job_Tick);
            JobScheduleTimer.Start();
        }
        
        /// <summary>
        /// Stops the shared JobScheduleTimer and detaches AutoLogin_Tick. Removing a handler that
        /// was never attached has no effect, so this can run on every login path.
        /// </summary>
        private void CancelAutoLogin_Tick()
        {
            JobScheduleTimer.Stop();
            JobScheduleTimer.Tick -= AutoLogin_Tick;
        }

        /// <summary>
        /// Runs when JobScheduleTimer ticks with this handler attached and takes the same path as
        /// the login button, so both end in Job_Tick.
        /// </summary>
        private void AutoLogin_Tick(object sender, EventArgs e)
        {
            CancelAutoLogin_Tick();
            LockUI(true);
            JobScheduleTimer.Interval = new TimeSpan(0, 0, 0, 0, 1);
            JobScheduleTimer.Tick += new EventHandler(Job_Tick);
            JobScheduleTimer.Start();
        }

        /// <summary>
        /// Performs the login once: the timer is stopped and both tick handlers are detached so it
        /// cannot fire again. On success the device UI starts, and a version check against the
        /// VERSION label runs only when at least one mouse or keyboard device is present. The UI is
        /// unlocked whether or not the login succeeded.
        /// </summary>
        private void Job_Tick(object sender, EventArgs e)
        {
            CancelAutoLogin_Tick();
            JobScheduleTimer.Tick -= Job_Tick;
            if (loginToServer(LOGINB))
            {
                startupDeviceUI();
                if (MouseDevice.Count > 0 || KeyboardDevice.Count > 0)
                {
                    checkingNewVersion(VERSION.Content.ToString());
                }
            }
            LockUI(false);
        }

        /// <summary>
        /// Enter triggers the same login as clicking LOGINB; other keys are ignored.
        /// </summary>
        public void OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                ButtonClicked_ToLogin(LOGINB, null);
            }
        }
    }
}
