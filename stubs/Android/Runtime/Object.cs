// Stands in for Java.Lang.Object of Mono.Android: the managed peer of a Java object, known by its handle.
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public partial class Object : IJavaObject, IDisposable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));

		// Keeps the Java-side object alive as long as its peer lives.
		internal object? javaSide;

		public IntPtr Handle { get; private set; }

		// Built by its public constructor: it is its own Java object, with a handle of its own.
		public Object ()
		{
			Handle = HandleTable.Register (this, this);
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			if (Handle != IntPtr.Zero && Handle != value)
				HandleTable.Unbind (Handle, this);
			Handle = value;
			if (value != IntPtr.Zero)
				HandleTable.Bind (value, this);
		}

		public virtual JniPeerMembers JniPeerMembers => _members;

		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected virtual Type ThresholdType => _members.ManagedPeerType;

		public static T? GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
			=> GetObject<T> (handle, transfer);

		public static T? GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
			=> (T?) HandleTable.GetObject (handle, typeof (T));

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			if (Handle == IntPtr.Zero)
				return;
			HandleTable.Unbind (Handle, this);
			Handle = IntPtr.Zero;
		}
	}
}
