/*
 * Dialog that reads a post aloud. OnCreateView shows the title and starts a TextToSpeech engine
 * with this dialog as its init listener; OnInit speaks the title and body once the engine reports
 * success; OnDestroy stops the engine and releases it.
 */
using System;
using Android.OS;
using Android.Speech.Tts;
using Android.Views;
using AndroidX.Fragment.App;
using AngleSharp.Html.Parser;
using Google.Android.Material.TextView;

namespace Wordpress.Fragments
{
    /// <summary>
    /// Reads the post (postTitle and postContent arguments) aloud; stops when closed.
    /// </summary>
    public class Speech : DialogFragment, TextToSpeech.IOnInitListener
    {
        TextToSpeech _tts;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater?.Inflate(Resource.Layout.speech_dialog, container, false);
            var title = view?.FindViewById<MaterialTextView>(Resource.Id.speechTitle);
            if (title != null)
                title.Text = PlainText(Arguments?.GetString("postTitle"));
            _tts = new TextToSpeech(RequireActivity(), this);
            return view;
        }

        public void OnInit(OperationResult status)
        {
            if (status != OperationResult.Success)
                return;
            // Title and body are joined with ". ", so "News" and "<p>Hi</p>" give "News. Hi";
            // Flush drops anything still queued.
            var text = $"{PlainText(Arguments?.GetString("postTitle"))}. {PlainText(Arguments?.GetString("postContent"))}";
            _tts?.Speak(text, QueueMode.Flush, null, "post");
        }

        /// <summary>
        /// The text of an HTML piece, tags dropped and entities decoded.
        /// </summary>
        public static string PlainText(string html) =>
            new HtmlParser().ParseDocument(html ?? "").Body?.TextContent.Trim() ?? "";

        public override void OnDestroy()
        {
            // Errors while stopping the engine are ignored so that base.OnDestroy still runs.
            try
            {
                _tts?.Stop();
                _tts?.Shutdown();
                _tts = null;
            }
            catch (Exception)
            {
            }
            base.OnDestroy();
        }
    }
}
