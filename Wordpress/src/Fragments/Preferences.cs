/*
 * A settings screen that shows stored preferences in toggle buttons and a numeric post-limit
 * field, and saves each change at once. When the view is created, the controls are filled from
 * Function.Pref first and only then wired to their handlers, so loading never writes values back;
 * OnDestroy unhooks the same handlers. Each toggle handler saves one boolean key. The plus and
 * minus buttons step the limit by 5 before saving it. The night-mode key is read in OnCreate to
 * pick the theme mode, and changing it recreates the activity so that read runs again.
 */
using System;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Wordpress.Helpers;

namespace Wordpress.Fragments
{
    public class Preferences : Fragment
    {
        #region Computed Property
        private ToggleButton _notificationsBtn;
        private ToggleButton _bigCardsBtn;
        private ToggleButton _notifSoundBtn;
        private ToggleButton _notifVibrateBtn;
        private ToggleButton _dayNightBtn;
        private ToggleButton _wifiOnly;
        private ToggleButton _swipeRight;
        private ImageButton _plusBtn;
        private ImageButton _minusBtn;
        private EditText _postLimit;
        /// <summary>
        /// Factory that returns a fresh instance with an empty argument bundle.
        /// </summary>
        public static Preferences NewInstance() => new Preferences { Arguments = new Bundle() };
        #endregion

        #region Override Function
        public override void OnCreate(Bundle savedInstanceState)
        {
            // This runs before base.OnCreate so the stored night-mode choice is in effect as the
            // fragment is created; DayNightBtn_CheckedChange relies on this read after it
            // recreates the activity.
            AppCompatDelegate.DefaultNightMode = Function.Pref.GetBoolean("NightMode", false) ? AppCompatDelegate.ModeNightYes : AppCompatDelegate.ModeNightNo;
            base.OnCreate(savedInstanceState);
            // Without this, OnCreateOptionsMenu below is not called for this fragment.
            HasOptionsMenu = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The layout is inflated with no parent. The controls are only cached here and get
            // their values in OnViewCreated.
            View view = inflater.Inflate(Resource.Layout.fragment_settings, null);
            _postLimit = view?.FindViewById<EditText>(Resource.Id.postLimit);
            _notificationsBtn = view?.FindViewById<ToggleButton>(Resource.Id.notificationsBtn);
            _notifSoundBtn = view?.FindViewById<ToggleButton>(Resource.Id.notifSoundBtn);
            _notifVibrateBtn = view?.FindViewById<ToggleButton>(Resource.Id.notifVibrateBtn);
            _dayNightBtn = view?.FindViewById<ToggleButton>(Resource.Id.dayNightBtn);
            _wifiOnly = view?.FindViewById<ToggleButton>(Resource.Id.wifiOnly);
            _bigCardsBtn = view?.FindViewById<ToggleButton>(Resource.Id.bigCardsBtn);
            _swipeRight = view?.FindViewById<ToggleButton>(Resource.Id.swipeRight);
            _plusBtn = view?.FindViewById<ImageButton>(Resource.Id.plusBtn);
            _minusBtn = view?.FindViewById<ImageButton>(Resource.Id.minusBtn);
            return view;
        }
        #endregion
        #region Click Events

        private void MinusBtn_Click(object sender, EventArgs e)
        {
            ShowStoredLimitIfNotANumber();
            // Only values above 5 are lowered by 5, so 10 becomes 5 while 5 stays 5.
            if (int.Parse(_postLimit.Text) > 5)
            {
                _postLimit.Text = (int.Parse(_postLimit.Text) - 5).ToString();
            }
            // This saves whatever the field now shows, including a typed value that the button
            // left unchanged.
            PostLimits();
        }

        private void PlusBtn_Click(object sender, EventArgs e)
        {
            ShowStoredLimitIfNotANumber();
            // Only values below 100 are raised by 5, so 95 becomes 100 while 100 stays 100.
            if (int.Parse(_postLimit.Text) < 100)
            {
                _postLimit.Text = (int.Parse(_postLimit.Text) + 5).ToString();
            }
            PostLimits();

        }

        /// <summary>
        /// Text that is not a whole number, such as an emptied field, is replaced by the stored count.
        /// </summary>
        private void ShowStoredLimitIfNotANumber()
        {
            // TryParse also fails on numbers too large for int, so those fall back to the stored
            // count too; this keeps the int.Parse calls in the click handlers from throwing.
            if (!int.TryParse(_postLimit.Text, out _))
                _postLimit.Text = Function.Pref.GetInt("PostLimits", 5).ToString();
        }

        private void PostLimits()
        {
            var edit = Function.Pref.Edit();
            // Both callers run ShowStoredLimitIfNotANumber first, so the text is a whole number by
            // this point.
            edit?.PutInt("PostLimits", Convert.ToInt32(_postLimit.Text));
            edit?.Apply();
        }

        private void BigCardsBtn_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            var edit = Function.Pref.Edit();
            edit?.PutBoolean("IBigCards", _bigCardsBtn.Checked);
            edit?.Apply();
        }

        private void WifiOnly_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            var edit = Function.Pref.Edit();
            edit?.PutBoolean("IWifiOnly", _wifiOnly.Checked);
            edit?.Apply();
        }

        private void DayNightBtn_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            try
            {
                var edit = Function.Pref.Edit();
                edit?.PutBoolean("NightMode", _dayNightBtn.Checked);
                edit?.Apply();
                // Recreating the activity reruns OnCreate, which reads NightMode again and
                // switches the theme mode to match.
                Activity?.Recreate();
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private void NotifVibrateBtn_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            var edit = Function.Pref.Edit();
            edit?.PutBoolean("INotifVibrate", _notifVibrateBtn.Checked);
            edit?.Apply();
        }

        private void SwipeRight_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            var edit = Function.Pref.Edit();
            edit?.PutBoolean("ISwipeRight", _swipeRight.Checked);
            edit?.Apply();
        }

        private void NotifSoundBtn_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            var edit = Function.Pref.Edit();
            edit?.PutBoolean("INotifSound", _notifSoundBtn.Checked);
            edit?.Apply();

        }

        private void NotificationsBtn_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            var edit = Function.Pref.Edit();
            edit?.PutBoolean("INotifications", _notificationsBtn.Checked);
            edit?.Apply();
            // Turning notifications off only disables the sound and vibrate toggles; their checked
            // state and stored values stay as they were.
            _notifSoundBtn.Enabled = _notificationsBtn.Checked;
            _notifVibrateBtn.Enabled = _notificationsBtn.Checked;
        }



        #endregion

        #region Private Function

        private void GetPreferences()
        {
            // These defaults apply when a key was never saved: limit 5, notifications with sound
            // and vibrate on, and every other toggle off.
            _postLimit.Text = Function.Pref.GetInt("PostLimits", 5).ToString();
            _notificationsBtn.Checked = Function.Pref.GetBoolean("INotifications", true);
            // With notifications off, the sub-toggles are shown unchecked whatever is stored, and
            // their keys are not rewritten because no handlers are attached yet.
            _notifSoundBtn.Checked = _notificationsBtn.Checked
                ? Function.Pref.GetBoolean("INotifSound", true)
                : false;
            _notifVibrateBtn.Checked = _notificationsBtn.Checked
                ? Function.Pref.GetBoolean("INotifVibrate", true)
                : false;
            _notifSoundBtn.Enabled = _notifVibrateBtn.Enabled = _notificationsBtn.Checked;
            _dayNightBtn.Checked = Function.Pref.GetBoolean("NightMode", false);
            _wifiOnly.Checked = Function.Pref.GetBoolean("IWifiOnly", false);
            _bigCardsBtn.Checked = Function.Pref.GetBoolean("IBigCards", false);
            _swipeRight.Checked = Function.Pref.GetBoolean("ISwipeRight", false);
        }



        #endregion

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            // This runs after the base call and empties the menu, so no option items added before
            // it remain on this screen.
            menu.Clear();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // Values are loaded before the handlers are attached. Setting Checked afterwards would
            // fire CheckedChange, save values back and, for the night-mode toggle, recreate the
            // activity.
            GetPreferences();
            _notificationsBtn.CheckedChange += NotificationsBtn_CheckedChange;
            _notifSoundBtn.CheckedChange += NotifSoundBtn_CheckedChange;
            _notifVibrateBtn.CheckedChange += NotifVibrateBtn_CheckedChange;
            _dayNightBtn.CheckedChange += DayNightBtn_CheckedChange;
            _wifiOnly.CheckedChange += WifiOnly_CheckedChange;
            _bigCardsBtn.CheckedChange += BigCardsBtn_CheckedChange;
            _swipeRight.CheckedChange += SwipeRight_CheckedChange;
            _plusBtn.Click += PlusBtn_Click;
            _minusBtn.Click += MinusBtn_Click;

            // Keeps the limit field from holding focus when the screen opens.
            _postLimit.ClearFocus();
            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Detaches, through the same fields, each handler that OnViewCreated attached.
            _notificationsBtn.CheckedChange -= NotificationsBtn_CheckedChange;
            _notifSoundBtn.CheckedChange -= NotifSoundBtn_CheckedChange;
            _notifVibrateBtn.CheckedChange -= NotifVibrateBtn_CheckedChange;
            _dayNightBtn.CheckedChange -= DayNightBtn_CheckedChange;
            _wifiOnly.CheckedChange -= WifiOnly_CheckedChange;
            _bigCardsBtn.CheckedChange -= BigCardsBtn_CheckedChange;
            _swipeRight.CheckedChange -= SwipeRight_CheckedChange;
            _plusBtn.Click -= PlusBtn_Click;
            _minusBtn.Click -= MinusBtn_Click;

        }
    }
}
