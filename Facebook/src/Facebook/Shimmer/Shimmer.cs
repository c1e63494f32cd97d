/*
 * Binds the Java Shimmer class and its builders into .NET. Each managed type is paired with its
 * Java class through a static peer-members table. Every call packs its arguments as JNI values,
 * invokes the Java method virtually and wraps the returned reference as a managed peer. A Builder,
 * or one of its highlight subclasses, is created first, configured through chained setters that
 * each return a builder, and finished with Build, which yields a Shimmer. For managed subclasses
 * that override a setter, static handlers give Java a native callback that finds the managed peer
 * and runs the override.
 */
using System;
using Android.Runtime;

namespace Facebook.Shimmer {
	[global::Android.Runtime.Register ("com/facebook/shimmer/Shimmer", DoNotGenerateAcw=true)]
	public class Shimmer : global::Java.Lang.Object {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Pairs this managed type with its Java class name. JniPeerMembers, ThresholdClass,
		/// ThresholdType and class_ref all read from this table, and each nested type keeps its own
		/// table so it resolves members against its own Java class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/facebook/shimmer/Shimmer", typeof (Shimmer));

		/// <summary>
		/// Wraps a Java object that already exists, such as one returned by a Java method; transfer
		/// says whether this wrapper takes over the given reference.
		/// </summary>
		protected Shimmer (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register ("com/facebook/shimmer/Shimmer$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object {
			/// <summary>
			/// Delegates for the native callbacks, created the first time their Get...Handler
			/// method is asked for and reused after that.
			/// </summary>
			static global::System.Delegate? cb_setBaseAlpha_SetBaseAlpha_F_Lcom_facebook_shimmer_Shimmer_Builder_;
			static global::System.Delegate? cb_setRepeatCount_SetRepeatCount_I_Lcom_facebook_shimmer_Shimmer_Builder_;

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/facebook/shimmer/Shimmer$Builder", typeof (Builder));

			protected Builder (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
			{
				// A handle that is already set means the Java object exists, so none is created
				// here and one Java object never gets two peers.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				// The runtime type is passed so that StartCreateInstance can choose the Java class
				// for a managed subclass instead of always Shimmer$Builder. The reference goes to
				// this peer before FinishCreateInstance runs the ()V constructor.
				global::Java.Interop.JniObjectReference _result = _members.InstanceMethods.StartCreateInstance ("()V", ((global::Java.Lang.Object) this).GetType (), null);
				// TransferLocalRef hands the new local reference to this peer, which keeps its own
				// reference and frees the local one.
				SetHandle (_result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			[global::Android.Runtime.Register ("build", "()Lcom/facebook/shimmer/Shimmer;", "")]
			public unsafe global::Facebook.Shimmer.Shimmer? Build ()
			{
				// The id is the method name followed by its JNI signature; build takes no
				// arguments, so null is passed where the argument array would go.
				const string __id = "build.()Lcom/facebook/shimmer/Shimmer;";
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject takes ownership of the returned local reference; a null Java result
				// gives null, which is why the return type is nullable.
				return global::Java.Lang.Object.GetObject<global::Facebook.Shimmer.Shimmer> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Named in the Register attribute of SetBaseAlpha, so that when a managed subclass
			/// overrides it, Java calls are routed to n_SetBaseAlpha_F.
			/// </summary>
			static Delegate GetSetBaseAlpha_FHandler ()
			{
				if (cb_setBaseAlpha_SetBaseAlpha_F_Lcom_facebook_shimmer_Shimmer_Builder_ == null)
					cb_setBaseAlpha_SetBaseAlpha_F_Lcom_facebook_shimmer_Shimmer_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_L) n_SetBaseAlpha_F);
				return cb_setBaseAlpha_SetBaseAlpha_F_Lcom_facebook_shimmer_Shimmer_Builder_;
			}

			static IntPtr n_SetBaseAlpha_F (IntPtr jnienv, IntPtr native__this, float alpha)
			{
				// DoNotTransfer, because the reference to this object belongs to the Java caller.
				// The existing managed peer is looked up, and the virtual call reaches any managed
				// override; its result is returned to Java as a new local reference.
				global::Facebook.Shimmer.Shimmer.Builder __this = global::Java.Lang.Object.GetObject<global::Facebook.Shimmer.Shimmer.Builder> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetBaseAlpha (alpha));
			}

			[global::Android.Runtime.Register ("setBaseAlpha", "(F)Lcom/facebook/shimmer/Shimmer$Builder;", "GetSetBaseAlpha_FHandler")]
			public virtual unsafe global::Facebook.Shimmer.Shimmer.Builder? SetBaseAlpha (float alpha)
			{
				const string __id = "setBaseAlpha.(F)Lcom/facebook/shimmer/Shimmer$Builder;";
				// One JNI argument slot on the stack holds the float; it only has to last for the
				// call that follows.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (alpha);
				// A virtual call, so when this object is a Java subclass, that subclass's
				// setBaseAlpha runs.
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Facebook.Shimmer.Shimmer.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

			static Delegate GetSetRepeatCount_IHandler ()
			{
				if (cb_setRepeatCount_SetRepeatCount_I_Lcom_facebook_shimmer_Shimmer_Builder_ == null)
					cb_setRepeatCount_SetRepeatCount_I_Lcom_facebook_shimmer_Shimmer_Builder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetRepeatCount_I);
				return cb_setRepeatCount_SetRepeatCount_I_Lcom_facebook_shimmer_Shimmer_Builder_;
			}

			static IntPtr n_SetRepeatCount_I (IntPtr jnienv, IntPtr native__this, int repeatCount)
			{
				// Same path as n_SetBaseAlpha_F, but with an int: find the peer, call the possibly
				// overridden SetRepeatCount, and return the builder as a local reference.
				global::Facebook.Shimmer.Shimmer.Builder __this = global::Java.Lang.Object.GetObject<global::Facebook.Shimmer.Shimmer.Builder> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetRepeatCount (repeatCount));
			}

			[global::Android.Runtime.Register ("setRepeatCount", "(I)Lcom/facebook/shimmer/Shimmer$Builder;", "GetSetRepeatCount_IHandler")]
			public virtual unsafe global::Facebook.Shimmer.Shimmer.Builder? SetRepeatCount (int repeatCount)
			{
				const string __id = "setRepeatCount.(I)Lcom/facebook/shimmer/Shimmer$Builder;";
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (repeatCount);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetObject returns the managed peer already registered for the returned Java
				// object if there is one, and a new wrapper otherwise.
				return global::Java.Lang.Object.GetObject<global::Facebook.Shimmer.Shimmer.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Inherits Builder's setters and Build. Because those call Java virtually, they act on
		/// this subclass's Java object; only the class table and the constructors belong to this
		/// type.
		/// </summary>
		[global::Android.Runtime.Register ("com/facebook/shimmer/Shimmer$AlphaHighlightBuilder", DoNotGenerateAcw=true)]
		public class AlphaHighlightBuilder : global::Facebook.Shimmer.Shimmer.Builder {
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/facebook/shimmer/Shimmer$AlphaHighlightBuilder", typeof (AlphaHighlightBuilder));

			protected AlphaHighlightBuilder (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Chains to Builder's wrapping constructor with a zero handle, which creates no Java
			/// object, so this body creates a Shimmer$AlphaHighlightBuilder through its own table.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe AlphaHighlightBuilder () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
			{
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference _result = _members.InstanceMethods.StartCreateInstance ("()V", ((global::Java.Lang.Object) this).GetType (), null);
				SetHandle (_result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
		}

		[global::Android.Runtime.Register ("com/facebook/shimmer/Shimmer$ColorHighlightBuilder", DoNotGenerateAcw=true)]
		public class ColorHighlightBuilder : global::Facebook.Shimmer.Shimmer.Builder {
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/facebook/shimmer/Shimmer$ColorHighlightBuilder", typeof (ColorHighlightBuilder));

			protected ColorHighlightBuilder (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// As with AlphaHighlightBuilder, the base call creates nothing; the Java object
			/// created here is a Shimmer$ColorHighlightBuilder.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe ColorHighlightBuilder () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
			{
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference _result = _members.InstanceMethods.StartCreateInstance ("()V", ((global::Java.Lang.Object) this).GetType (), null);
				SetHandle (_result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
		}
	}
}
