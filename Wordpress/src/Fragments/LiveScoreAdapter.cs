/*
 * Feeds a RecyclerView with match cards. OnCreateViewHolder inflates LiveScoresLayout and wraps it
 * in a ScoreView that caches its child views. OnBindViewHolder then copies the LiveScoreModel at
 * each position into those views on the main thread. Binding sets fonts and HTML-decoded text,
 * loads both team images with Glide and colours the outcome through ChangeBackgroud. It also
 * rewires the details button so that a tap opens a LiveScoresDetails fragment carrying that
 * match's fields in a Bundle. Each ScoreView keeps its current click handler and outcome animator,
 * so a rebind of a recycled holder can detach and stop them first.
 */
using System;
using System.Collections;

using Android.OS;
using Android.Views;

using AndroidX.RecyclerView.Widget;

using Bumptech.Glide;
using Bumptech.Glide.Request;

using Microsoft.Maui.ApplicationModel;

using Wordpress.Helpers;

using Color = Android.Graphics.Color;


namespace Wordpress.Fragments
{
    public class LiveScoreAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The hosting activity, used for fonts, strings and the Glide request scope, and for the
        /// fragment manager that shows the details fragment.
        /// </summary>
        readonly AndroidX.Fragment.App.FragmentActivity _context;
        /// <summary>
        /// Kept as the reference the caller passed; ItemCount and binding read it at call time.
        /// </summary>
        IList Items;
        public LiveScoreAdapter(AndroidX.Fragment.App.FragmentActivity context, IList items)
        {

            _context = context;

            Items = items;


        }

        /// <summary>
        /// Passing parent with attachToRoot false gives the row layout parameters from the
        /// RecyclerView without adding it, because the RecyclerView attaches rows itself. viewType
        /// is ignored, so every row uses the same layout.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(
            Android.Views.ViewGroup parent, int viewType)
        {
            var itemView =
                LayoutInflater.From(parent?.Context)
                              ?.Inflate(Resource.Layout.LiveScoresLayout,
                                        parent,
                                        false);
            return new ScoreView(itemView);
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Both casts use as, so a foreign holder or an item that is not a LiveScoreModel
            // yields null instead of an exception.
            ScoreView myHolder = holder as ScoreView;
            LiveScoreModel LS = Items?[position] as LiveScoreModel;
            try
            {

                // Nullable ToString gives an empty string when teamOne has no value, and the ?.
                // chain gives null when LS is null. In either case the card is not bound and
                // nothing on the holder is changed.
                if (string.IsNullOrWhiteSpace(LS?.teamOne.ToString()) == false)
                {
                    // This work is done on the main thread
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        // Each text view gets a typeface from Function.GetFont, called with the
                        // activity, "Omar" and a text tied to that view; matchTime always passes
                        // "ar".
                        myHolder?.teamOne?.SetTypeface(Function.GetFont(_context, "Omar".AsMemory(), $"{LS?.teamOne}"), Android.Graphics.TypefaceStyle.Bold);
                        myHolder?.teamTwo?.SetTypeface(Function.GetFont(_context, "Omar".AsMemory(), $"{LS?.teamTwo}"), Android.Graphics.TypefaceStyle.Bold);
                        myHolder?.matchTime?.SetTypeface(Function.GetFont(_context, "Omar".AsMemory(), "ar"), Android.Graphics.TypefaceStyle.Bold);
                        myHolder?.outCome?.SetTypeface(Function.GetFont(_context, "Omar".AsMemory(), $"{LS?.outCome}"), Android.Graphics.TypefaceStyle.Bold);
                        myHolder?.penaltiesScore?.SetTypeface(Function.GetFont(_context, "Omar".AsMemory(), $"{LS?.outCome}"), Android.Graphics.TypefaceStyle.Bold);
                        // Team names may arrive HTML-encoded, e.g. "&amp;" shows as "&".
                        myHolder.teamOne.Text = System.Net.WebUtility.HtmlDecode($"{LS?.teamOne}");
                        myHolder.teamTwo.Text = System.Net.WebUtility.HtmlDecode($"{LS?.teamTwo}");
                        myHolder.matchTime.Text = System.Net.WebUtility.HtmlDecode($"{LS?.matchTime}");
                        myHolder.outCome.Text = System.Net.WebUtility.HtmlDecode($"{LS?.outCome}");
                        // This is a HasValue test, so a present but empty penalties value still
                        // shows the view. Both branches set Visibility because a recycled holder
                        // may carry the previous match's state, and Gone also frees the view's
                        // space in the row.
                        if (LS?.penaltiesScore != null)
                        {
                            myHolder.penaltiesScore.Visibility = Android.Views.ViewStates.Visible;
                            myHolder.penaltiesScore.Text = System.Net.WebUtility.HtmlDecode($"{LS?.penaltiesScore}");
                        }
                        else
                        {
                            myHolder.penaltiesScore.Visibility = Android.Views.ViewStates.Gone;
                        }
                        // Colour and animation are chosen from the outCome text alone.
                        ChangeBackgroud(myHolder, LS);
                    });
                    MainThread.BeginInvokeOnMainThread(() =>
                    {

                        // One options object serves both logos. The app icon foreground shows
                        // while loading and the full app icon shows if a load fails, and
                        // CenterCrop fills the ImageView, cutting off any overflow.
                        var options = new RequestOptions()
                            .CenterCrop()
                            .Placeholder(Resource.Mipmap.appicon_foreground)
                            .Error(Resource.Mipmap.appicon);

                        // Falls back to the application context when _context is null. Loading
                        // into the same ImageView replaces the earlier request Glide holds for
                        // that view, so a recycled row does not keep the previous match's logo.
                        Glide.With(_context ?? Platform.AppContext)
                                .Load($"{LS.teamOnePic}")
                                .Apply(options)
                                .Into(myHolder?.teamOnePic);
                        Glide.With(_context ?? Platform.AppContext)
                                .Load($"{LS.teamTwoPic}")
                                .Apply(options)
                                .Into(myHolder?.teamTwoPic);
                        try
                        {
                            // Removes the handler from this holder's previous bind before a new
                            // one is added. Without this, a recycled button gathers one handler
                            // per bind, and a single tap opens details for several matches.
                            if (myHolder.detailsClick != null)
                            {
                                myHolder.matchDetails.Click -= myHolder.detailsClick;
                            }
                            // The delegate captures LS, so a tap always reports the match most
                            // recently bound to this holder.
                            myHolder.detailsClick = delegate (object sender, EventArgs args)
                            {
                                try
                                {
                                    // The activity title is set before the details fragment is
                                    // built.
                                    _context.Title = _context.GetString(Resource.String.LiveScore);
                                    try
                                    {
                                        MainThread.BeginInvokeOnMainThread(() =>
                                            {

                                                // Pass to fragment
                                                var bundle = new Bundle();

                                                // Each value is the field's text, or an empty string
                                                // when the field has no value.
                                                bundle.PutString("DetailsLink", $"{LS.detailsLink}");
                                                bundle.PutString("TeamOne", $"{LS.teamOne}");
                                                bundle.PutString("TeamTwo", $"{LS.teamTwo}");
                                                bundle.PutString("TeamOnePic", $"{LS.teamOnePic}");
                                                bundle.PutString("TeamTwoPic", $"{LS.teamTwoPic}");
                                                // Outcome holds matchTime. When penalties exist, a
                                                // fixed Arabic line and the penalties score follow
                                                // it, so matchTime "2 - 2" with penalties "4 - 3"
                                                // gives "2 - 2\n" + that text + " \n4 - 3".
                                                if (LS?.penaltiesScore != null)
                                                {
                                                    bundle.PutString("Outcome", $"{LS.matchTime}\nركلات الترجيح \n{LS.penaltiesScore}");
                                                }
                                                else
                                                {

                                                    bundle.PutString("Outcome", $"{LS.matchTime}");
                                                }
                                                LiveScoresDetails fragment = new LiveScoresDetails
                                                {
                                                    Arguments = bundle
                                                };

                                                // Shown through the activity's
                                                // SupportFragmentManager under the fragment's own
                                                // Tag.
                                                fragment.Show(_context?.SupportFragmentManager, fragment.Tag);
                                            });
                                    }
                                    catch (System.Exception OuterEx)
                                    {

                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    // An exception thrown in the handler before the fragment work
                                    // is posted, such as while setting the title, reaches the user
                                    // as a long toast with its message.
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        Android.Widget.Toast.MakeText(_context ?? Platform.AppContext, ex.Message, Android.Widget.ToastLength.Long)?.Show();
                                    });
                                }

                            };
                            // Attached only after being saved in detailsClick, which the removal
                            // above relies on at the next bind.
                            myHolder.matchDetails.Click += myHolder.detailsClick;
                        }
                        catch (System.Exception ex)
                        {

                        }

                    });
                }
            }
            catch (System.Exception ex)
            {

            }
        }
        /// <summary>
        /// Picks the outcome colour from the exact outCome text. The four listed status strings get
        /// red, yellow, dark grey or white. Any other text, including the empty text from a null
        /// model or missing field, is treated as live: dark green, then a looping colour animation.
        /// </summary>
        void ChangeBackgroud(ScoreView holder, LiveScoreModel text)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // A recycled holder's animator from its previous live match stops first.
                holder?.animator?.Cancel();
                var state = $"{text?.outCome}";
                switch (state)
                {
                    case "انتهت":
                        holder?.outCome?.SetTextColor(Color.Red);
                        break;
                    case "تأجلت":
                        holder?.outCome?.SetTextColor(Color.Yellow);
                        break;
                    case "عقوبة":
                        holder?.outCome?.SetTextColor(Color.DarkGray);
                        break;
                    case "ما بدأت":
                        holder?.outCome?.SetTextColor(Color.White);
                        break;
                    default:
                        holder?.outCome?.SetTextColor(Color.DarkGreen);
                        // Animates the view's textColor from blue through red to green, 800 ms per
                        // cycle. ArgbEvaluator blends each colour channel; plain int interpolation
                        // of packed colours would pass through unrelated colours.
                        var animator = Android.Animation.ObjectAnimator
                        .OfInt(holder?.outCome, "textColor", (int)Color.Blue, (int)Color.Red, (int)Color.Green);
                        animator?.SetDuration(800);
                        animator?.SetEvaluator(new Android.Animation.ArgbEvaluator());
                        // -1 repeats forever, until the holder's next bind cancels it.
                        animator.RepeatCount = -1;
                        animator?.Start();
                        if (holder != null) holder.animator = animator;
                        break;
                }
            });
        }
        /// <summary>
        /// Zero when Items is null, so an adapter built with a null list shows no rows.
        /// </summary>
        public override int ItemCount => Items?.Count ?? 0;

        /// <summary>
        /// Looks up each child view once when the row is inflated, so binding needs no repeated
        /// FindViewById calls. A property is null when the layout lacks that id.
        /// </summary>
        class ScoreView : RecyclerView.ViewHolder
        {
            public ScoreView(Android.Views.View view)
                           : base(view)
            {
                teamOne = view?.FindViewById<Google.Android.Material.TextView.MaterialTextView>(Resource.Id.teamOne);
                teamTwo = view?.FindViewById<Google.Android.Material.TextView.MaterialTextView>(Resource.Id.teamTwo);
                penaltiesScore = view?.FindViewById<Google.Android.Material.TextView.MaterialTextView>(Resource.Id.penaltiesScore);
                teamOnePic = view?.FindViewById<Android.Widget.ImageView>(Resource.Id.teamOnePic);
                teamTwoPic = view?.FindViewById<Android.Widget.ImageView>(Resource.Id.teamTwoPic);
                matchTime = view?.FindViewById<Google.Android.Material.TextView.MaterialTextView>(Resource.Id.matchTime);
                outCome = view?.FindViewById<Google.Android.Material.TextView.MaterialTextView>(Resource.Id.outCome);
                matchDetails = view?.FindViewById<Google.Android.Material.Button.MaterialButton>(Resource.Id.matchDetails);

            }
            public Google.Android.Material.TextView.MaterialTextView teamOne { get; }
            public Google.Android.Material.TextView.MaterialTextView teamTwo { get; }

            public Google.Android.Material.TextView.MaterialTextView penaltiesScore { get; }
            public Android.Widget.ImageView  teamOnePic { get; }
            public Android.Widget.ImageView teamTwoPic { get; }
            public Google.Android.Material.TextView.MaterialTextView matchTime { get; }
            public Google.Android.Material.TextView.MaterialTextView outCome { get; }
            public Google.Android.Material.Button.MaterialButton matchDetails { get; }
            /// <summary>
            /// The handler now attached to matchDetails, kept so the next bind can detach exactly
            /// it.
            /// </summary>
            public EventHandler detailsClick { get; set; }
            /// <summary>
            /// The live-status animator running on outCome, so the next bind can cancel it.
            /// </summary>
            public Android.Animation.ObjectAnimator animator { get; set; }
        }
    }
}
