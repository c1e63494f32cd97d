/*
 * Shows the stored text size in a dialog and lets the plus and minus buttons change it in steps of
 * 5. Each click reads the preference again, clamps it, writes it back as a string and refreshes
 * the label, so the label follows what was saved. When the dialog is destroyed, the listener given
 * through SetListener is told, so it can read the new size.
 */
using System;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using Google.Android.Material.Button;
using Google.Android.Material.TextView;
using Wordpress.Activities;
using Wordpress.Helpers;

namespace Wordpress.Fragments
{
    /// <summary>
    /// Sets the post text size (the TextSize preference, kept as a string) and tells the listener
    /// when it closes.
    /// </summary>
    public class FontSize : DialogFragment
    {
        RssDetails.IDialogDismiss _listener;
        MaterialTextView _size;

        public void SetListener(RssDetails.IDialogDismiss listener) => _listener = listener;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater?.Inflate(Resource.Layout.font_size_dialog, container, false);
            _size = view?.FindViewById<MaterialTextView>(Resource.Id.fontSizeValue);
            if (_size != null)
                _size.Text = Function.Pref?.GetString("TextSize", "40");
            var plus = view?.FindViewById<MaterialButton>(Resource.Id.fontSizePlus);
            var minus = view?.FindViewById<MaterialButton>(Resource.Id.fontSizeMinus);
            if (plus != null)
                plus.Click += (s, e) => ChangeSize(5);
            if (minus != null)
                minus.Click += (s, e) => ChangeSize(-5);
            return view;
        }

        /// <summary>
        /// Moves the size by the step, within 10..100.
        /// </summary>
        void ChangeSize(int step)
        {
            try
            {
                // This reads the saved string, not the label. With "40" stored, plus gives 45.
                // With "98", plus gives 103, which is clamped to 100. If the stored value is not a
                // number, Convert throws and the catch below leaves the preference and the label
                // unchanged.
                var size = Math.Clamp(Convert.ToInt32(Function.Pref?.GetString("TextSize", "40")) + step, 10, 100);
                var edit = Function.Pref?.Edit();
                edit?.PutString("TextSize", size.ToString());
                edit?.Apply();
                if (_size != null)
                    _size.Text = size.ToString();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The dialog closed: the listener applies the size.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            _listener?.OnDismisClick();
        }
    }
}
