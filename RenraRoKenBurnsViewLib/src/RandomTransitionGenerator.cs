/*
 * Exposes a Java random transition generator to managed code. Each public member packs its
 * arguments into JNI values and calls the matching Java method through the shared _members table.
 * Each static n_ method is the reverse path, letting Java call into a managed override. The Java
 * object is created in a constructor, after which Handle refers to it. Callback delegates are
 * built lazily by the Get...Handler methods that the Register attributes name, then cached in
 * static fields. Reference arguments are held alive with GC.KeepAlive until each JNI call returns.
 */
using System;
using Android.Graphics;
using Android.Views.Animations;
using Android.Runtime;
using Java.Interop;
using Android.OS;
using Android.Views;

namespace RenraRo.KenBurnsViewLib
{
    /// <summary>
    /// Binds the existing Java class named here, and DoNotGenerateAcw stops a separate Java wrapper
    /// class from being made for this type.
    /// </summary>
    [Register ("com/renraro/kenburnsview/RandomTransitionGenerator", DoNotGenerateAcw=true)]
    public class RandomTransitionGenerator : Java.Lang.Object, ITransitionGenerator
    {
        /// <summary>
        /// A single peer-member table per type that caches the Java class reference and the method
        /// IDs every call below looks up by name and JNI descriptor.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/renraro/kenburnsview/RandomTransitionGenerator", typeof (RandomTransitionGenerator));

        /// <summary>
        /// Raw JNI handle of the bound Java class, read from _members.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType report the Java class and managed type this wrapper
        /// binds, and both come from _members so they agree.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object, and transfer states whether this wrapper takes over the
        /// reference or only borrows it.
        /// </summary>
        protected RandomTransitionGenerator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Calls the Java no-argument constructor, whose descriptor is ()V.
        /// </summary>
        [Register (".ctor", "()V", "")]
        public unsafe RandomTransitionGenerator () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java object is already attached to this instance, so the
            // body stops rather than create a second peer.
            if (Handle != IntPtr.Zero)
                return;

            try {

                // The runtime type is passed so the Java object is created for the actual managed
                // type, which can be a subclass of this one.
                var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
                // The handle is stored before FinishCreateInstance runs the Java constructor, so
                // this instance is already linked to its peer during that call. TransferLocalRef
                // hands the local reference over to this wrapper.
                SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            } finally {
            }
        }

        /// <summary>
        /// In descriptor (JLandroid/view/animation/Interpolator;)V, the J is a Java long for the
        /// duration, followed by an Interpolator, and V means no return value.
        /// </summary>
        [Register (".ctor", "(JLandroid/view/animation/Interpolator;)V", "")]
        public unsafe RandomTransitionGenerator (long transitionDuration, global::Android.Views.Animations.IInterpolator transitionInterpolator) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            try {
                // Two argument slots on the stack, in descriptor order: the duration first, then
                // the interpolator.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (transitionDuration);
                // A null interpolator is sent as a null JNI reference, while a non-null one must
                // be a Java.Lang.Object or the cast throws InvalidCastException.
                __args [1] = new JniArgumentValue (((global::Java.Lang.Object) transitionInterpolator) == null ? IntPtr.Zero : ((global::Java.Lang.Object) transitionInterpolator).Handle);
                var __o = _members.InstanceMethods.StartCreateInstance ("(JLandroid/view/animation/Interpolator;)V", GetType (), __args);
                SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(JLandroid/view/animation/Interpolator;)V", this, __args);
            } finally {
                // Keeps the interpolator wrapper reachable until the Java constructor returns, so
                // its handle stays valid for the whole call.
                GC.KeepAlive (transitionInterpolator);
            }
        }

        /// <summary>
        /// Cached callback delegate that stays null until its handler getter first runs.
        /// </summary>
        static Delegate cb_generateNextTransition_Landroid_graphics_RectF_Landroid_graphics_RectF_;

        /// <summary>
        /// Named in the Register attribute of GenerateNextTransition, it builds the wrapped
        /// delegate on the first call and returns the same one afterwards.
        /// </summary>
        static Delegate GetGenerateNextTransition_Landroid_graphics_RectF_Landroid_graphics_RectF_Handler()
        {
            if (cb_generateNextTransition_Landroid_graphics_RectF_Landroid_graphics_RectF_ == null)
                cb_generateNextTransition_Landroid_graphics_RectF_Landroid_graphics_RectF_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GenerateNextTransition_Landroid_graphics_RectF_Landroid_graphics_RectF_);
            return cb_generateNextTransition_Landroid_graphics_RectF_Landroid_graphics_RectF_;
        }

        /// <summary>
        /// Entry point from Java that resolves the managed peers of this object and both rectangles
        /// without taking ownership. It calls the virtual managed method so an override runs, then
        /// returns the result to Java as a new local JNI reference.
        /// </summary>
        static IntPtr n_GenerateNextTransition_Landroid_graphics_RectF_Landroid_graphics_RectF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_drawableBounds, IntPtr native_viewport)
        {
            var __this = global::Java.Lang.Object.GetObject<global::RenraRo.KenBurnsViewLib.RandomTransitionGenerator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var drawableBounds = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native_drawableBounds, JniHandleOwnership.DoNotTransfer);
            var viewport = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native_viewport, JniHandleOwnership.DoNotTransfer);
            var __ret = JNIEnv.ToLocalJniHandle (__this.GenerateNextTransition (drawableBounds, viewport));
            return __ret;
        }

#pragma warning disable 0169
        /// <summary>
        /// Forwards to Java generateNextTransition, looked up by the name and descriptor in __id.
        /// </summary>
        [Register ("generateNextTransition", "(Landroid/graphics/RectF;Landroid/graphics/RectF;)Lcom/renraro/kenburnsview/Transition;", "GetGenerateNextTransition_Landroid_graphics_RectF_Landroid_graphics_RectF_Handler")]
        public virtual unsafe global::RenraRo.KenBurnsViewLib.Transition GenerateNextTransition (global::Android.Graphics.RectF drawableBounds, global::Android.Graphics.RectF viewport)
        {
            const string __id = "generateNextTransition.(Landroid/graphics/RectF;Landroid/graphics/RectF;)Lcom/renraro/kenburnsview/Transition;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // Null rectangles become null JNI references, and the argument order must match
                // the descriptor.
                __args [0] = new JniArgumentValue (((global::Java.Lang.Object) drawableBounds) == null ? IntPtr.Zero : ((global::Java.Lang.Object) drawableBounds).Handle);
                __args [1] = new JniArgumentValue (((global::Java.Lang.Object) viewport) == null ? IntPtr.Zero : ((global::Java.Lang.Object) viewport).Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // TransferLocalRef makes the new Transition wrapper own the returned local
                // reference.
                return global::Java.Lang.Object.GetObject<global::RenraRo.KenBurnsViewLib.Transition> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Both rectangle wrappers stay reachable until the JNI call has finished.
                GC.KeepAlive (drawableBounds);
                GC.KeepAlive (viewport);
            }
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached delegate for the setTransitionDuration callback.
        /// </summary>
        static Delegate cb_setTransitionDuration_J;

        static Delegate GetSetTransitionDuration_JHandler()
        {
            if (cb_setTransitionDuration_J == null)
                cb_setTransitionDuration_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetTransitionDuration_J);
            return cb_setTransitionDuration_J;
        }

        /// <summary>
        /// Called from Java with the raw long, it finds the managed peer and forwards the value
        /// unchanged.
        /// </summary>
        static void n_SetTransitionDuration_J (IntPtr jnienv, IntPtr native__this, long transitionDuration)
        {
            var __this = global::Java.Lang.Object.GetObject<global::RenraRo.KenBurnsViewLib.RandomTransitionGenerator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetTransitionDuration (transitionDuration);
        }

#pragma warning disable 0169
        [Register ("setTransitionDuration", "(J)V", "GetSetTransitionDuration_JHandler")]
        public virtual unsafe void SetTransitionDuration (long transitionDuration)
        {
            // Descriptor (J)V takes one Java long and returns nothing. The value is passed as it
            // is, with no range check on this side.
            const string __id = "setTransitionDuration.(J)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (transitionDuration);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }
#pragma warning restore 0169

        static Delegate cb_setTransitionInterpolator_Landroid_view_animation_Interpolator_;

        static Delegate GetSetTransitionInterpolator_Landroid_view_animation_Interpolator_Handler()
        {
            // Built once on first request, then reused.
            if (cb_setTransitionInterpolator_Landroid_view_animation_Interpolator_ == null)
                cb_setTransitionInterpolator_Landroid_view_animation_Interpolator_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTransitionInterpolator_Landroid_view_animation_Interpolator_);
            return cb_setTransitionInterpolator_Landroid_view_animation_Interpolator_;
        }

        /// <summary>
        /// Java-side entry that wraps this object and the interpolator without taking over their
        /// references before the managed setter runs.
        /// </summary>
        static void n_SetTransitionInterpolator_Landroid_view_animation_Interpolator_ (IntPtr jnienv, IntPtr native__this, IntPtr native_interpolator)
        {
            var __this = global::Java.Lang.Object.GetObject<global::RenraRo.KenBurnsViewLib.RandomTransitionGenerator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var interpolator = global::Java.Lang.Object.GetObject<global::Android.Views.Animations.IInterpolator> (native_interpolator, JniHandleOwnership.DoNotTransfer);
            __this.SetTransitionInterpolator (interpolator);
        }

#pragma warning disable 0169
        [Register ("setTransitionInterpolator", "(Landroid/view/animation/Interpolator;)V", "GetSetTransitionInterpolator_Landroid_view_animation_Interpolator_Handler")]
        public virtual unsafe void SetTransitionInterpolator (global::Android.Views.Animations.IInterpolator interpolator)
        {
            const string __id = "setTransitionInterpolator.(Landroid/view/animation/Interpolator;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The constructor's rule applies here too: null becomes a null reference, and
                // anything else must be a Java.Lang.Object.
                __args [0] = new JniArgumentValue (((global::Java.Lang.Object) interpolator) == null ? IntPtr.Zero : ((global::Java.Lang.Object) interpolator).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the interpolator wrapper alive through the Java call.
                GC.KeepAlive (interpolator);
            }
        }
#pragma warning restore 0169

    }
}
