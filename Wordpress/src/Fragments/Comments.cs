/*
 * Bottom sheet that lists a post's comments. OnCreateView returns the inflated sheet at once,
 * while a background task fetches the comments for the PostID argument; one row per comment is
 * then inflated and appended on the main thread. A fetch error shows as a long toast.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using Google.Android.Material.BottomSheet;
using Google.Android.Material.TextView;
using Microsoft.Maui.ApplicationModel;
using Wordpress.Helpers;

namespace Wordpress.Fragments
{
    /// <summary>
    /// Bottom sheet listing the comments of the PostID argument: author and text.
    /// </summary>
    public class Comments : BottomSheetDialogFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater?.Inflate(Resource.Layout.comments_sheet, container, false);
            var list = view?.FindViewById<LinearLayout>(Resource.Id.commentsList);
            // Taken on the UI thread before the task starts, because RequireActivity throws once
            // the fragment is detached and the task needs a context for the toast.
            var activity = RequireActivity();
            _ = Task.Run(async () =>
            {
                try
                {
                    var comments = await GetJson.GetComments(activity, Arguments?.GetString("PostID")).ConfigureAwait(false);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        foreach (var comment in comments)
                        {
                            var row = inflater?.Inflate(Resource.Layout.comment_item, list, false);
                            // Author names are HTML-decoded, so "&amp;" shows as "&"; the comment
                            // body goes through Speech.PlainText, which also removes its tags.
                            row!.FindViewById<MaterialTextView>(Resource.Id.commentAuthor)!.Text = WebUtility.HtmlDecode(comment.AuthorName);
                            row.FindViewById<MaterialTextView>(Resource.Id.commentText)!.Text = Speech.PlainText(comment.Content?.Rendered);
                            list?.AddView(row);
                        }
                    });
                }
                catch (Exception e)
                {
                    MainThread.BeginInvokeOnMainThread(() => Toast.MakeText(activity, e.Message, ToastLength.Long)?.Show());
                }
            });
            return view;
        }
    }
}
