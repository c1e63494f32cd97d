// Stands in for Android.Speech.Tts.TextToSpeech: the engine is ready at once; spoken text and stops are recorded by the host.
using Android.Content;
using Android.Host;
using Android.OS;

namespace Android.Speech.Tts
{
	public enum OperationResult { Error = -1, Success = 0 }

	public enum QueueMode { Flush = 0 }

	public partial class TextToSpeech : Java.Lang.Object
	{
		bool shutDown;

		// The listener is told later, on the main thread, as Android's engine binds.
		public TextToSpeech (Context context, IOnInitListener listener) => Device.Post (() => listener?.OnInit (OperationResult.Success));

		public bool IsSpeaking { get; private set; }

		public OperationResult Speak (string text, QueueMode queueMode, Bundle @params, string utteranceId)
		{
			if (shutDown) return OperationResult.Error;
			IsSpeaking = true;
			Device.Record ("spoken: " + text);
			return OperationResult.Success;
		}

		public OperationResult Stop ()
		{
			if (IsSpeaking) Device.Record ("speech stopped");
			IsSpeaking = false;
			return OperationResult.Success;
		}

		public void Shutdown () => shutDown = true;

		public partial interface IOnInitListener
		{
			void OnInit (OperationResult status);
		}
	}
}
