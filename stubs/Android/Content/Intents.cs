// Stands in for Android's action intents and the system's chooser: a chooser is an activity that the host records (title, type, subject, text)
// and that closes again, as if the user had picked nothing.
using Android.App;
using Android.Host;
using Android.OS;

namespace Android.Content
{
	public partial class Intent
	{
		public const string ActionSend = "android.intent.action.SEND";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraTitle = "android.intent.extra.TITLE";
		const string ExtraIntent = "android.intent.extra.INTENT";

		public Intent (string action) { Action = action; }

		public string Action { get; }
		internal string MimeType { get; private set; }

		public Intent SetType (string type)
		{
			MimeType = type;
			return this;
		}

		public static Intent CreateChooser (Intent target, string title)
		{
			var chooser = new Intent (null, typeof (ChooserActivity));
			chooser.Extras.Map [ExtraIntent] = target;
			chooser.PutExtra (ExtraTitle, title);
			return chooser;
		}

		internal Intent Target => Extras.Map.GetValueOrDefault (ExtraIntent) as Intent;
	}

	sealed class ChooserActivity : Activity
	{
		protected override void OnCreate (Bundle savedInstanceState)
		{
			var target = Intent.Target;
			Device.Record ($"chooser: {Intent.GetStringExtra (Intent.ExtraTitle)} [{target?.Action} {target?.MimeType}] " +
				$"subject={target?.GetStringExtra (Intent.ExtraSubject)} text={target?.GetStringExtra (Intent.ExtraText)?.Replace ("\n", "\\n")}");
			Device.Post (Finish);
		}
	}
}
