/*
 * Exposes Java shimmer classes to .NET by wrapping each Java object in a managed peer whose
 * members forward calls through JNI. Each of the three classes keeps a static JniPeerMembers table
 * keyed by its Java class name. Constructors create the Java object and attach its handle. Each
 * call looks up the Java method by a name-and-signature string and invokes it with stack-allocated
 * arguments. ShimmerDrawable only calls into Java, while ShimmerFrameLayout also lets Java call
 * back into managed overrides through lazily created static delegates whose native shapes are the
 * marshal delegate types at the end.
 */
using System;
using Android.Runtime;

namespace Facebook.Shimmer {
	/// <summary>
	/// Mirrors a Java class of build constants as const fields, so reading them never crosses JNI.
	/// DoNotGenerateAcw tells the build not to emit a Java wrapper class, because the Java class
	/// already exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/facebook/shimmer/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {
		/// <summary>The constant value of the field APPLICATION_ID</summary>
		[global::Android.Runtime.Register ("APPLICATION_ID")]
		public const string ApplicationId = (string) "com.facebook.shimmer";
		/// <summary>The constant value of the field BUILD_TYPE</summary>
		[global::Android.Runtime.Register ("BUILD_TYPE")]
		public const string BuildType = (string) "release";
		/// <summary>The constant value of the field DEBUG</summary>
		[global::Android.Runtime.Register ("DEBUG")]
		public const bool Debug = (bool) false;
		/// <summary>The constant value of the field FLAVOR</summary>
		[global::Android.Runtime.Register ("FLAVOR")]
		public const string Flavor = (string) "";
		/// <summary>The constant value of the field VERSION_CODE</summary>
		[global::Android.Runtime.Register ("VERSION_CODE")]
		public const int VersionCode = (int) -1;
		/// <summary>The constant value of the field VERSION_NAME</summary>
		[global::Android.Runtime.Register ("VERSION_NAME")]
		public const string VersionName = (string) "";
		/// <summary>
		/// Raw JNI class handle for the bound Java class, read through _members; new hides the
		/// inherited member of the same name so code in this type gets this class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the runtime this class's member table, so calls made for this instance resolve
		/// method and constructor IDs against the Java class named in _members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime where this binding ends and managed
		/// subclasses begin, which it uses to choose between virtual and nonvirtual JNI calls. Both
		/// are read from _members, so they always describe the same class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Built once per type; it resolves the Java class from its JNI name and caches the IDs
		/// looked up by the signature strings in this class. It must name the same Java class as
		/// the Register attribute above.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/facebook/shimmer/BuildConfig", typeof (BuildConfig));

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether the
		/// wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java object is attached, so the body must not
			// create a second one.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Creates the Java object through its no-argument constructor. GetType() lets the
			// runtime pick which Java class to instantiate; for this sealed class that is always
			// the bound one.
			global::Java.Interop.JniObjectReference _result = _members.InstanceMethods.StartCreateInstance ("()V", ((global::Java.Lang.Object) this).GetType (), null);
			// TransferLocalRef makes the wrapper take over the local reference from creation,
			// keeping a lasting reference of its own and releasing the local one. Without this
			// step the wrapper would have no Java object to call into.
			SetHandle (_result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			// Finishes construction. It runs the Java constructor only when the previous step
			// merely allocated the object, and otherwise has nothing left to do.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

	}
}

namespace Facebook.Shimmer {
	/// <summary>
	/// Sealed wrapper over the Java drawable, so no managed type can override its members. Each
	/// member therefore calls straight into Java with InvokeAbstract* calls, which dispatch
	/// virtually on the Java object, and no member registers a callback handler.
	/// </summary>
	[global::Android.Runtime.Register ("com/facebook/shimmer/ShimmerDrawable", DoNotGenerateAcw=true)]
	public sealed class ShimmerDrawable : global::Android.Graphics.Drawables.Drawable {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Member table for the drawable; the method IDs for the id strings below are resolved
		/// against this Java class on first use and reused after that.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/facebook/shimmer/ShimmerDrawable", typeof (ShimmerDrawable));

		/// <summary>
		/// Runtime path for wrapping an existing Java drawable, for example one returned from a
		/// Java call, without running a Java constructor.
		/// </summary>
		internal ShimmerDrawable (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerDrawable']/constructor[@name='ShimmerDrawable' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ShimmerDrawable () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Follows the same two-step creation as the build-constants class, and a handle that
			// is already attached is kept as it is.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			global::Java.Interop.JniObjectReference _result = _members.InstanceMethods.StartCreateInstance ("()V", ((global::Java.Lang.Object) this).GetType (), null);
			SetHandle (_result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Has no managed backing field. Each read asks the Java object, so the value reflects the
		/// Java state at the moment of the call.
		/// </summary>
		public unsafe bool IsShimmerStarted {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerDrawable']/method[@name='isShimmerStarted' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isShimmerStarted", "()Z", "")]
			get {
				// The id joins the Java method name and its JNI signature with a dot. ()Z means no
				// arguments and a boolean result, and it must match the Java method exactly for
				// the lookup to succeed.
				const string __id = "isShimmerStarted.()Z";
				return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Overrides Drawable.Opacity by returning whatever the Java drawable's getOpacity reports;
		/// no managed logic adjusts the value.
		/// </summary>
		public override unsafe int Opacity {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerDrawable']/method[@name='getOpacity' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getOpacity", "()I", "")]
			get {
				const string __id = "getOpacity.()I";
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerDrawable']/method[@name='draw' and count(parameter)=1 and parameter[1][@type='android.graphics.Canvas']]"
		[global::Android.Runtime.Register ("draw", "(Landroid/graphics/Canvas;)V", "")]
		public override unsafe void Draw (global::Android.Graphics.Canvas? canvas)
		{
			// The signature (Landroid/graphics/Canvas;)V takes one Canvas reference and returns
			// nothing, which fixes the one-slot argument array below.
			const string __id = "draw.(Landroid/graphics/Canvas;)V";
			try {
				// The argument array lives on the stack only for this call, which is all the JNI
				// invocation needs.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null canvas is sent as a zero handle, which Java receives as null. Any other
				// canvas passes its existing handle without adding a new reference.
				__args [0] = new global::Java.Interop.JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps the managed canvas reachable until the Java call returns, even if it
				// throws. Otherwise the collector could finalize it mid-call and release the
				// handle Java is drawing into.
				global::System.GC.KeepAlive (canvas);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerDrawable']/method[@name='onBoundsChange' and count(parameter)=1 and parameter[1][@type='android.graphics.Rect']]"
		[global::Android.Runtime.Register ("onBoundsChange", "(Landroid/graphics/Rect;)V", "")]
		public unsafe void OnBoundsChange (global::Android.Graphics.Rect? bounds)
		{
			// Forwards the rectangle to the Java drawable's onBoundsChange. A null Rect reaches
			// Java as null, and the KeepAlive below holds the wrapper until the call ends.
			const string __id = "onBoundsChange.(Landroid/graphics/Rect;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((bounds == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bounds).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (bounds);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerDrawable']/method[@name='setAlpha' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setAlpha", "(I)V", "")]
		public override unsafe void SetAlpha (int alpha)
		{
			// An int is passed by value in its slot, so there is no handle to keep alive and no
			// try/finally. The value reaches Java unchanged, with no range check on the managed
			// side.
			const string __id = "setAlpha.(I)V";
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (alpha);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerDrawable']/method[@name='setColorFilter' and count(parameter)=1 and parameter[1][@type='android.graphics.ColorFilter']]"
		[global::Android.Runtime.Register ("setColorFilter", "(Landroid/graphics/ColorFilter;)V", "")]
		public override unsafe void SetColorFilter (global::Android.Graphics.ColorFilter? colorFilter)
		{
			// Passing null sends a null filter to Java; what a null filter means for drawing is
			// decided by the Java drawable.
			const string __id = "setColorFilter.(Landroid/graphics/ColorFilter;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((colorFilter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) colorFilter).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (colorFilter);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerDrawable']/method[@name='setShimmer' and count(parameter)=1 and parameter[1][@type='com.facebook.shimmer.Shimmer']]"
		[global::Android.Runtime.Register ("setShimmer", "(Lcom/facebook/shimmer/Shimmer;)V", "")]
		public unsafe void SetShimmer (global::Facebook.Shimmer.Shimmer? shimmer)
		{
			// Hands the Java drawable the Shimmer object by handle. Only the reference crosses
			// JNI, and the managed wrapper is held alive only until the call returns.
			const string __id = "setShimmer.(Lcom/facebook/shimmer/Shimmer;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((shimmer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) shimmer).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (shimmer);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerDrawable']/method[@name='startShimmer' and count(parameter)=0]"
		[global::Android.Runtime.Register ("startShimmer", "()V", "")]
		public unsafe void StartShimmer ()
		{
			// Takes no arguments, so the argument pointer is null. After this call,
			// IsShimmerStarted reads its answer from the same Java object.
			const string __id = "startShimmer.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerDrawable']/method[@name='stopShimmer' and count(parameter)=0]"
		[global::Android.Runtime.Register ("stopShimmer", "()V", "")]
		public unsafe void StopShimmer ()
		{
			// Like StartShimmer, this keeps no managed state and only reaches Java, so any rules
			// about the order of start and stop calls belong to the Java class.
			const string __id = "stopShimmer.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

	}
}

namespace Facebook.Shimmer {
	/// <summary>
	/// Unsealed wrapper over the Java FrameLayout subclass, so managed code may derive from it. Its
	/// overridable members use InvokeVirtual* calls, and each one is paired with a static connector
	/// and callback that let Java reach a managed override.
	/// </summary>
	[global::Android.Runtime.Register ("com/facebook/shimmer/ShimmerFrameLayout", DoNotGenerateAcw=true)]
	public class ShimmerFrameLayout : global::Android.Widget.FrameLayout {
		/// <summary>
		/// Cached callback delegates, one per overridable Java method. Each starts null, is filled
		/// by its Get...Handler on first request and is reused on every later request.
		/// </summary>
		static global::System.Delegate? cb_isShimmerStarted_IsShimmerStarted_Z;
		static global::System.Delegate? cb_isShimmerVisible_IsShimmerVisible_Z;
		static global::System.Delegate? cb_dispatchDraw_DispatchDraw_Landroid_graphics_Canvas__V;
		static global::System.Delegate? cb_hideShimmer_HideShimmer_V;
		static global::System.Delegate? cb_onAttachedToWindow_OnAttachedToWindow_V;
		static global::System.Delegate? cb_onDetachedFromWindow_OnDetachedFromWindow_V;
		static global::System.Delegate? cb_onLayout_OnLayout_ZIIII_V;
		static global::System.Delegate? cb_setShimmer_SetShimmer_Lcom_facebook_shimmer_Shimmer__Lcom_facebook_shimmer_ShimmerFrameLayout_;
		static global::System.Delegate? cb_showShimmer_ShowShimmer_Z_V;
		static global::System.Delegate? cb_startShimmer_StartShimmer_V;
		static global::System.Delegate? cb_stopShimmer_StopShimmer_V;
		/// <summary>
		/// JNI class handle for the Java layout class, read from the same table as every call
		/// below.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Member table for the layout. Virtual calls and the nonvirtual calls made for managed
		/// subclasses both resolve method IDs through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/facebook/shimmer/ShimmerFrameLayout", typeof (ShimmerFrameLayout));

		/// <summary>
		/// Protected so managed subclasses can pass it on; the runtime uses it to wrap an existing
		/// Java layout without running a Java constructor.
		/// </summary>
		protected ShimmerFrameLayout (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerFrameLayout']/constructor[@name='ShimmerFrameLayout' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe ShimmerFrameLayout (global::Android.Content.Context context) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set means a Java peer is attached, for example when Java created
			// the object and the runtime activated this managed instance for it. Creating another
			// Java layout here would give one managed object two peers.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The try/finally keeps context reachable until creation has finished, including when
			// creation throws.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// The constructor does not check context for null; a null context reaches Java as
				// a null reference.
				__args [0] = new global::Java.Interop.JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// For ShimmerFrameLayout itself this runs the Java constructor with the context.
				// For a managed subclass it only allocates the subclass's Java peer, so the
				// derived Java type is the one that gets created.
				global::Java.Interop.JniObjectReference _result = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", ((global::Java.Lang.Object) this).GetType (), __args);
				// The wrapper takes over the local reference, so its handle stays valid after this
				// native frame ends.
				SetHandle (_result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				// For a managed subclass, this is where the Java constructor that takes a context
				// actually runs on the allocated object. The same argument array is reused, so
				// both steps see the same arguments.
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerFrameLayout']/constructor[@name='ShimmerFrameLayout' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe ShimmerFrameLayout (global::Android.Content.Context context, global::Android.Util.IAttributeSet? attrs) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// attrs is nullable; when it is absent, Java receives a null AttributeSet
				// reference.
				__args [1] = new global::Java.Interop.JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				global::Java.Interop.JniObjectReference _result = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", ((global::Java.Lang.Object) this).GetType (), __args);
				SetHandle (_result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
				// Both reference arguments are kept alive, because their handles were copied into
				// the array and must stay valid until the Java constructor has used them.
				global::System.GC.KeepAlive (attrs);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerFrameLayout']/constructor[@name='ShimmerFrameLayout' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe ShimmerFrameLayout (global::Android.Content.Context context, global::Android.Util.IAttributeSet? attrs, int defStyleAttr) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				// defStyleAttr is passed by value; ints need no KeepAlive, which is why only
				// context and attrs appear in the finally block.
				__args [2] = new global::Java.Interop.JniArgumentValue (defStyleAttr);
				global::Java.Interop.JniObjectReference _result = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", ((global::Java.Lang.Object) this).GetType (), __args);
				SetHandle (_result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (attrs);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerFrameLayout']/constructor[@name='ShimmerFrameLayout' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;II)V", "")]
		public unsafe ShimmerFrameLayout (global::Android.Content.Context context, global::Android.Util.IAttributeSet? attrs, int defStyleAttr, int defStyleRes) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				__args [2] = new global::Java.Interop.JniArgumentValue (defStyleAttr);
				// defStyleRes is also passed by value; the trailing II in this constructor
				// signature stands for these two ints, in this order.
				__args [3] = new global::Java.Interop.JniArgumentValue (defStyleRes);
				global::Java.Interop.JniObjectReference _result = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;II)V", ((global::Java.Lang.Object) this).GetType (), __args);
				SetHandle (_result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;II)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (attrs);
			}
		}

		/// <summary>
		/// This connector is named in the Register attribute of IsShimmerStarted. The runtime calls
		/// it when a managed subclass overrides that property, and it returns the cached delegate,
		/// creating it on first use. CreateDelegate wraps the callback so that a managed exception
		/// is passed to Java instead of crossing the native boundary unhandled.
		/// </summary>
		static Delegate GetIsShimmerStartedHandler ()
		{
			if (cb_isShimmerStarted_IsShimmerStarted_Z == null)
				cb_isShimmerStarted_IsShimmerStarted_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsShimmerStarted);
			return cb_isShimmerStarted_IsShimmerStarted_Z;
		}

		/// <summary>
		/// Java enters here for an overriding subclass. The method finds the managed object for the
		/// this handle, using DoNotTransfer because JNI still owns that reference, then reads the
		/// virtual property so the override supplies the answer.
		/// </summary>
		static bool n_IsShimmerStarted (IntPtr jnienv, IntPtr native__this)
		{
			global::Facebook.Shimmer.ShimmerFrameLayout __this = global::Java.Lang.Object.GetObject<global::Facebook.Shimmer.ShimmerFrameLayout> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.IsShimmerStarted;
		}

		const string __isShimmerStarted_IsShimmerStarted_Z_id = "isShimmerStarted.()Z";
		/// <summary>
		/// Without an override, the getter calls Java's isShimmerStarted. When a managed override
		/// reads base.IsShimmerStarted, the runtime sees a type other than ShimmerFrameLayout and
		/// calls Java nonvirtually. This reaches the Java implementation instead of looping back
		/// through n_IsShimmerStarted into the override.
		/// </summary>
		public virtual unsafe bool IsShimmerStarted {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerFrameLayout']/method[@name='isShimmerStarted' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isShimmerStarted", "()Z", "GetIsShimmerStartedHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__isShimmerStarted_IsShimmerStarted_Z_id, this, null);
			}
		}

		static Delegate GetIsShimmerVisibleHandler ()
		{
			if (cb_isShimmerVisible_IsShimmerVisible_Z == null)
				cb_isShimmerVisible_IsShimmerVisible_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsShimmerVisible);
			return cb_isShimmerVisible_IsShimmerVisible_Z;
		}

		static bool n_IsShimmerVisible (IntPtr jnienv, IntPtr native__this)
		{
			global::Facebook.Shimmer.ShimmerFrameLayout __this = global::Java.Lang.Object.GetObject<global::Facebook.Shimmer.ShimmerFrameLayout> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Uses the same lookup as n_IsShimmerStarted; the result comes from whichever
			// IsShimmerVisible the managed object's type provides.
			return __this.IsShimmerVisible;
		}

		const string __isShimmerVisible_IsShimmerVisible_Z_id = "isShimmerVisible.()Z";
		public virtual unsafe bool IsShimmerVisible {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerFrameLayout']/method[@name='isShimmerVisible' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isShimmerVisible", "()Z", "GetIsShimmerVisibleHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__isShimmerVisible_IsShimmerVisible_Z_id, this, null);
			}
		}

		static Delegate GetDispatchDraw_Landroid_graphics_Canvas_Handler ()
		{
			if (cb_dispatchDraw_DispatchDraw_Landroid_graphics_Canvas__V == null)
				cb_dispatchDraw_DispatchDraw_Landroid_graphics_Canvas__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DispatchDraw_Landroid_graphics_Canvas_);
			return cb_dispatchDraw_DispatchDraw_Landroid_graphics_Canvas__V;
		}

		static void n_DispatchDraw_Landroid_graphics_Canvas_ (IntPtr jnienv, IntPtr native__this, IntPtr native_canvas)
		{
			global::Facebook.Shimmer.ShimmerFrameLayout __this = global::Java.Lang.Object.GetObject<global::Facebook.Shimmer.ShimmerFrameLayout> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// The canvas handle is also borrowed from JNI and is wrapped with DoNotTransfer. It
			// comes back as null if Java passed null.
			global::Android.Graphics.Canvas? canvas = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.DispatchDraw (canvas);
		}

		const string __dispatchDraw_DispatchDraw_Landroid_graphics_Canvas__V_id = "dispatchDraw.(Landroid/graphics/Canvas;)V";
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerFrameLayout']/method[@name='dispatchDraw' and count(parameter)=1 and parameter[1][@type='android.graphics.Canvas']]"
		[global::Android.Runtime.Register ("dispatchDraw", "(Landroid/graphics/Canvas;)V", "GetDispatchDraw_Landroid_graphics_Canvas_Handler")]
		public virtual unsafe void DispatchDraw (global::Android.Graphics.Canvas? canvas)
		{
			// The KeepAlive in the finally block holds the canvas wrapper whether or not the Java
			// dispatchDraw throws.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__dispatchDraw_DispatchDraw_Landroid_graphics_Canvas__V_id, this, __args);
			} finally {
				global::System.GC.KeepAlive (canvas);
			}
		}

		static Delegate GetHideShimmerHandler ()
		{
			if (cb_hideShimmer_HideShimmer_V == null)
				cb_hideShimmer_HideShimmer_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_HideShimmer);
			return cb_hideShimmer_HideShimmer_V;
		}

		/// <summary>
		/// Forwards Java's hideShimmer call to the managed virtual method, so a subclass override
		/// handles it.
		/// </summary>
		static void n_HideShimmer (IntPtr jnienv, IntPtr native__this)
		{
			global::Facebook.Shimmer.ShimmerFrameLayout __this = global::Java.Lang.Object.GetObject<global::Facebook.Shimmer.ShimmerFrameLayout> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.HideShimmer ();
		}

		const string __hideShimmer_HideShimmer_V_id = "hideShimmer.()V";
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerFrameLayout']/method[@name='hideShimmer' and count(parameter)=0]"
		[global::Android.Runtime.Register ("hideShimmer", "()V", "GetHideShimmerHandler")]
		public virtual unsafe void HideShimmer ()
		{
			// A plain ShimmerFrameLayout gets a virtual call here. A call through base from a
			// managed subclass goes nonvirtually into Java's hideShimmer.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__hideShimmer_HideShimmer_V_id, this, null);
		}

		static Delegate GetOnAttachedToWindowHandler ()
		{
			if (cb_onAttachedToWindow_OnAttachedToWindow_V == null)
				cb_onAttachedToWindow_OnAttachedToWindow_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnAttachedToWindow);
			return cb_onAttachedToWindow_OnAttachedToWindow_V;
		}

		/// <summary>
		/// Java calls this only for managed subclasses that override OnAttachedToWindow, passing
		/// the receiver as a borrowed handle.
		/// </summary>
		static void n_OnAttachedToWindow (IntPtr jnienv, IntPtr native__this)
		{
			global::Facebook.Shimmer.ShimmerFrameLayout __this = global::Java.Lang.Object.GetObject<global::Facebook.Shimmer.ShimmerFrameLayout> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnAttachedToWindow ();
		}

		const string __onAttachedToWindow_OnAttachedToWindow_V_id = "onAttachedToWindow.()V";
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerFrameLayout']/method[@name='onAttachedToWindow' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onAttachedToWindow", "()V", "GetOnAttachedToWindowHandler")]
		public virtual unsafe void OnAttachedToWindow ()
		{
			// For an overriding subclass, this base call is the only path to this class's Java
			// onAttachedToWindow. An override that skips base.OnAttachedToWindow leaves that Java
			// code unrun.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__onAttachedToWindow_OnAttachedToWindow_V_id, this, null);
		}

		static Delegate GetOnDetachedFromWindowHandler ()
		{
			if (cb_onDetachedFromWindow_OnDetachedFromWindow_V == null)
				cb_onDetachedFromWindow_OnDetachedFromWindow_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnDetachedFromWindow);
			return cb_onDetachedFromWindow_OnDetachedFromWindow_V;
		}

		static void n_OnDetachedFromWindow (IntPtr jnienv, IntPtr native__this)
		{
			global::Facebook.Shimmer.ShimmerFrameLayout __this = global::Java.Lang.Object.GetObject<global::Facebook.Shimmer.ShimmerFrameLayout> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Same pattern as attachment. An override of OnDetachedFromWindow that does not call
			// base keeps the Java onDetachedFromWindow of this class from running.
			__this.OnDetachedFromWindow ();
		}

		const string __onDetachedFromWindow_OnDetachedFromWindow_V_id = "onDetachedFromWindow.()V";
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerFrameLayout']/method[@name='onDetachedFromWindow' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onDetachedFromWindow", "()V", "GetOnDetachedFromWindowHandler")]
		public virtual unsafe void OnDetachedFromWindow ()
		{
			// Dispatches virtually for the exact type and nonvirtually when reached through base
			// from a managed subclass.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__onDetachedFromWindow_OnDetachedFromWindow_V_id, this, null);
		}

		static Delegate GetOnLayout_ZIIIIHandler ()
		{
			if (cb_onLayout_OnLayout_ZIIII_V == null)
				cb_onLayout_OnLayout_ZIIII_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZIIII_V) n_OnLayout_ZIIII);
			return cb_onLayout_OnLayout_ZIIII_V;
		}

		/// <summary>
		/// Receives the primitive layout arguments directly; they need no wrapping and are
		/// forwarded unchanged.
		/// </summary>
		static void n_OnLayout_ZIIII (IntPtr jnienv, IntPtr native__this, bool changed, int left, int top, int right, int bottom)
		{
			global::Facebook.Shimmer.ShimmerFrameLayout __this = global::Java.Lang.Object.GetObject<global::Facebook.Shimmer.ShimmerFrameLayout> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnLayout (changed, left, top, right, bottom);
		}

		const string __onLayout_OnLayout_ZIIII_V_id = "onLayout.(ZIIII)V";
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerFrameLayout']/method[@name='onLayout' and count(parameter)=5 and parameter[1][@type='boolean'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[global::Android.Runtime.Register ("onLayout", "(ZIIII)V", "GetOnLayout_ZIIIIHandler")]
		protected override unsafe void OnLayout (bool changed, int left, int top, int right, int bottom)
		{
			// The five slots follow the (ZIIII) signature: changed, left, top, right, bottom. Four
			// of them are ints, so swapping two would pass the wrong edges to Java without any
			// error.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
			__args [0] = new global::Java.Interop.JniArgumentValue (changed);
			__args [1] = new global::Java.Interop.JniArgumentValue (left);
			__args [2] = new global::Java.Interop.JniArgumentValue (top);
			__args [3] = new global::Java.Interop.JniArgumentValue (right);
			__args [4] = new global::Java.Interop.JniArgumentValue (bottom);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__onLayout_OnLayout_ZIIII_V_id, this, __args);
		}

		static Delegate GetSetShimmer_Lcom_facebook_shimmer_Shimmer_Handler ()
		{
			if (cb_setShimmer_SetShimmer_Lcom_facebook_shimmer_Shimmer__Lcom_facebook_shimmer_ShimmerFrameLayout_ == null)
				cb_setShimmer_SetShimmer_Lcom_facebook_shimmer_Shimmer__Lcom_facebook_shimmer_ShimmerFrameLayout_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetShimmer_Lcom_facebook_shimmer_Shimmer_);
			return cb_setShimmer_SetShimmer_Lcom_facebook_shimmer_Shimmer__Lcom_facebook_shimmer_ShimmerFrameLayout_;
		}

		/// <summary>
		/// Unlike the void callbacks, this one must give Java a result. The managed return value is
		/// turned into a new local reference by ToLocalJniHandle before control goes back to Java.
		/// </summary>
		static IntPtr n_SetShimmer_Lcom_facebook_shimmer_Shimmer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_shimmer)
		{
			global::Facebook.Shimmer.ShimmerFrameLayout __this = global::Java.Lang.Object.GetObject<global::Facebook.Shimmer.ShimmerFrameLayout> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// shimmer is null when Java passes a null reference, since the zero handle yields no
			// wrapper.
			global::Facebook.Shimmer.Shimmer? shimmer = global::Java.Lang.Object.GetObject<global::Facebook.Shimmer.Shimmer> (native_shimmer, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetShimmer (shimmer));
		}

		const string __setShimmer_SetShimmer_Lcom_facebook_shimmer_Shimmer__Lcom_facebook_shimmer_ShimmerFrameLayout__id = "setShimmer.(Lcom/facebook/shimmer/Shimmer;)Lcom/facebook/shimmer/ShimmerFrameLayout;";
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerFrameLayout']/method[@name='setShimmer' and count(parameter)=1 and parameter[1][@type='com.facebook.shimmer.Shimmer']]"
		[global::Android.Runtime.Register ("setShimmer", "(Lcom/facebook/shimmer/Shimmer;)Lcom/facebook/shimmer/ShimmerFrameLayout;", "GetSetShimmer_Lcom_facebook_shimmer_Shimmer_Handler")]
		public virtual unsafe global::Facebook.Shimmer.ShimmerFrameLayout? SetShimmer (global::Facebook.Shimmer.Shimmer? shimmer)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((shimmer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) shimmer).Handle);
				// The Java method returns an object reference; the class after the closing
				// parenthesis in the id string says it is a ShimmerFrameLayout.
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__setShimmer_SetShimmer_Lcom_facebook_shimmer_Shimmer__Lcom_facebook_shimmer_ShimmerFrameLayout__id, this, __args);
				// TransferLocalRef lets the result take over the returned local reference. If Java
				// returns an object that already has a managed peer, such as this layout,
				// GetObject can hand back that existing instance instead of a new wrapper.
				return global::Java.Lang.Object.GetObject<global::Facebook.Shimmer.ShimmerFrameLayout> (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Holds the Shimmer wrapper until the Java call and the wrapping of its result are
				// both done.
				global::System.GC.KeepAlive (shimmer);
			}
		}

		static Delegate GetShowShimmer_ZHandler ()
		{
			if (cb_showShimmer_ShowShimmer_Z_V == null)
				cb_showShimmer_ShowShimmer_Z_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_ShowShimmer_Z);
			return cb_showShimmer_ShowShimmer_Z_V;
		}

		static void n_ShowShimmer_Z (IntPtr jnienv, IntPtr native__this, bool startShimmer)
		{
			global::Facebook.Shimmer.ShimmerFrameLayout __this = global::Java.Lang.Object.GetObject<global::Facebook.Shimmer.ShimmerFrameLayout> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// The boolean from Java is passed straight to the managed virtual method, so an
			// override sees the caller's value.
			__this.ShowShimmer (startShimmer);
		}

		const string __showShimmer_ShowShimmer_Z_V_id = "showShimmer.(Z)V";
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerFrameLayout']/method[@name='showShimmer' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("showShimmer", "(Z)V", "GetShowShimmer_ZHandler")]
		public virtual unsafe void ShowShimmer (bool startShimmer)
		{
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// startShimmer is passed as a JNI boolean, the Z in (Z)V; what it changes is decided
			// by the Java showShimmer.
			__args [0] = new global::Java.Interop.JniArgumentValue (startShimmer);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__showShimmer_ShowShimmer_Z_V_id, this, __args);
		}

		static Delegate GetStartShimmerHandler ()
		{
			if (cb_startShimmer_StartShimmer_V == null)
				cb_startShimmer_StartShimmer_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartShimmer);
			return cb_startShimmer_StartShimmer_V;
		}

		static void n_StartShimmer (IntPtr jnienv, IntPtr native__this)
		{
			global::Facebook.Shimmer.ShimmerFrameLayout __this = global::Java.Lang.Object.GetObject<global::Facebook.Shimmer.ShimmerFrameLayout> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Routes Java's startShimmer to the managed method, so an override runs in place of
			// the Java body unless it calls base.
			__this.StartShimmer ();
		}

		const string __startShimmer_StartShimmer_V_id = "startShimmer.()V";
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerFrameLayout']/method[@name='startShimmer' and count(parameter)=0]"
		[global::Android.Runtime.Register ("startShimmer", "()V", "GetStartShimmerHandler")]
		public virtual unsafe void StartShimmer ()
		{
			// Reaches Java virtually for the exact type, or nonvirtually through base from a
			// subclass, without looping back into n_StartShimmer.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__startShimmer_StartShimmer_V_id, this, null);
		}

		static Delegate GetStopShimmerHandler ()
		{
			if (cb_stopShimmer_StopShimmer_V == null)
				cb_stopShimmer_StopShimmer_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopShimmer);
			return cb_stopShimmer_StopShimmer_V;
		}

		static void n_StopShimmer (IntPtr jnienv, IntPtr native__this)
		{
			global::Facebook.Shimmer.ShimmerFrameLayout __this = global::Java.Lang.Object.GetObject<global::Facebook.Shimmer.ShimmerFrameLayout> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Mirrors n_StartShimmer; the managed StopShimmer, possibly overridden, decides what
			// happens.
			__this.StopShimmer ();
		}

		const string __stopShimmer_StopShimmer_V_id = "stopShimmer.()V";
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.shimmer']/class[@name='ShimmerFrameLayout']/method[@name='stopShimmer' and count(parameter)=0]"
		[global::Android.Runtime.Register ("stopShimmer", "()V", "GetStopShimmerHandler")]
		public virtual unsafe void StopShimmer ()
		{
			// Only forwards the call to Java's stopShimmer; no managed state tracks whether the
			// shimmer is running.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__stopShimmer_StopShimmer_V_id, this, null);
		}

	}
}

internal delegate IntPtr _JniMarshal_PPF_L (IntPtr jnienv, IntPtr klass, float p0);
internal delegate IntPtr _JniMarshal_PPI_L (IntPtr jnienv, IntPtr klass, int p0);
internal delegate bool _JniMarshal_PP_Z (IntPtr jnienv, IntPtr klass);
internal delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
internal delegate void _JniMarshal_PPL_V (IntPtr jnienv, IntPtr klass, IntPtr p0);
/// <summary>
/// Returns IntPtr so that n_SetShimmer's local reference can go back to Java as the method result.
/// </summary>
internal delegate IntPtr _JniMarshal_PPL_L (IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate void _JniMarshal_PPZ_V (IntPtr jnienv, IntPtr klass, bool p0);
internal delegate void _JniMarshal_PPZIIII_V (IntPtr jnienv, IntPtr klass, bool p0, int p1, int p2, int p3, int p4);
