/*
 * Wraps a Java transition object that is built from a source RectF, a destination RectF, a long
 * duration and an Interpolator. The public constructor creates the Java object from those four
 * values. The getters and GetInterpolatedRect then each forward to a Java method by name and JNI
 * descriptor through the shared _members table. Each static n_ method is the opposite path,
 * letting Java reach a managed override, and its delegate is built lazily and cached in a static
 * field. Returned RectF values arrive as local references that their new wrappers take over.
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
    /// class from being made for it.
    /// </summary>
    [Register ("com/renraro/kenburnsview/Transition", DoNotGenerateAcw=true)]
    public class Transition : Java.Lang.Object
    {
        /// <summary>
        /// Per-type table caching the Java class and the method IDs looked up below.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/renraro/kenburnsview/Transition", typeof (Transition));

        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Both threshold members read from _members, so they always name the same bound class and
        /// type.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java reference, and transfer decides whether ownership of that
        /// reference moves to this wrapper.
        /// </summary>
        protected Transition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// The descriptor takes two RectF, a Java long and an Interpolator and returns nothing. The
        /// argument slots below follow this order.
        /// </summary>
        [Register (".ctor", "(Landroid/graphics/RectF;Landroid/graphics/RectF;JLandroid/view/animation/Interpolator;)V", "")]
        public unsafe Transition (global::Android.Graphics.RectF srcRect, global::Android.Graphics.RectF dstRect, long duration, global::Android.Views.Animations.IInterpolator interpolator) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // An attached handle means the Java peer already exists, so no second one is created.
            if (Handle != IntPtr.Zero)
                return;

            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (((global::Java.Lang.Object) srcRect) == null ? IntPtr.Zero : ((global::Java.Lang.Object) srcRect).Handle);
                __args [1] = new JniArgumentValue (((global::Java.Lang.Object) dstRect) == null ? IntPtr.Zero : ((global::Java.Lang.Object) dstRect).Handle);
                __args [2] = new JniArgumentValue (duration);
                // Null arguments are sent as null JNI references, and any non-null argument must
                // be a Java.Lang.Object or its cast throws.
                __args [3] = new JniArgumentValue (((global::Java.Lang.Object) interpolator) == null ? IntPtr.Zero : ((global::Java.Lang.Object) interpolator).Handle);
                var __o = _members.InstanceMethods.StartCreateInstance ("(Landroid/graphics/RectF;Landroid/graphics/RectF;JLandroid/view/animation/Interpolator;)V", GetType (), __args);
                // The handle is set before FinishCreateInstance runs the Java constructor, so this
                // instance is linked to its peer during that constructor. TransferLocalRef moves
                // the local reference into this wrapper.
                SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/graphics/RectF;Landroid/graphics/RectF;JLandroid/view/animation/Interpolator;)V", this, __args);
            } finally {
                // All three reference arguments stay reachable until the Java constructor returns.
                GC.KeepAlive (srcRect);
                GC.KeepAlive (dstRect);
                GC.KeepAlive (interpolator);
            }
        }

        /// <summary>
        /// Cached delegate for getDestinyRect, null until first needed.
        /// </summary>
        static Delegate cb_getDestinyRect;

        static Delegate GetGetDestinyRectHandler()
        {
            if (cb_getDestinyRect == null)
                cb_getDestinyRect = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDestinyRect);
            return cb_getDestinyRect;
        }

        /// <summary>
        /// Called from Java, it finds the managed peer, reads DestinyRect, which may be overridden,
        /// and returns it as a new local reference.
        /// </summary>
        static IntPtr n_GetDestinyRect (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::RenraRo.KenBurnsViewLib.Transition> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var __ret = JNIEnv.ToLocalJniHandle (__this.DestinyRect);
            return __ret;
        }

#pragma warning disable 0169
        public virtual unsafe global::Android.Graphics.RectF DestinyRect {
            // Forwards to Java getDestinyRect, which takes no arguments, so null is passed for the
            // argument list.
            [Register ("getDestinyRect", "()Landroid/graphics/RectF;", "GetGetDestinyRectHandler")]
            get {
                const string __id = "getDestinyRect.()Landroid/graphics/RectF;";
                try {
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                    // The new RectF wrapper takes ownership of the returned local reference.
                    return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached delegate for getDuration.
        /// </summary>
        static Delegate cb_getDuration;

        static Delegate GetGetDurationHandler()
        {
            if (cb_getDuration == null)
                cb_getDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDuration);
            return cb_getDuration;
        }

        /// <summary>
        /// Returns the long directly, because primitives need no handle conversion.
        /// </summary>
        static long n_GetDuration (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::RenraRo.KenBurnsViewLib.Transition> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Duration;
        }

#pragma warning disable 0169
        public virtual unsafe long Duration {
            [Register ("getDuration", "()J", "GetGetDurationHandler")]
            get {
                const string __id = "getDuration.()J";
                try {
                    // InvokeVirtualInt64Method matches the J return type in descriptor ()J.
                    var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached delegate for getSourceRect.
        /// </summary>
        static Delegate cb_getSourceRect;

        static Delegate GetGetSourceRectHandler()
        {
            if (cb_getSourceRect == null)
                cb_getSourceRect = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSourceRect);
            return cb_getSourceRect;
        }

        /// <summary>
        /// Java-side entry for getSourceRect, working the same way as n_GetDestinyRect.
        /// </summary>
        static IntPtr n_GetSourceRect (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::RenraRo.KenBurnsViewLib.Transition> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var __ret = JNIEnv.ToLocalJniHandle (__this.SourceRect);
            return __ret;
        }

#pragma warning disable 0169
        public virtual unsafe global::Android.Graphics.RectF SourceRect {
            [Register ("getSourceRect", "()Landroid/graphics/RectF;", "GetGetSourceRectHandler")]
            get {
                const string __id = "getSourceRect.()Landroid/graphics/RectF;";
                try {
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                    // The wrapper takes over the returned local reference.
                    return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached delegate for getInterpolatedRect.
        /// </summary>
        static Delegate cb_getInterpolatedRect_J;

        static Delegate GetGetInterpolatedRect_JHandler()
        {
            if (cb_getInterpolatedRect_J == null)
                cb_getInterpolatedRect_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_GetInterpolatedRect_J);
            return cb_getInterpolatedRect_J;
        }

        /// <summary>
        /// Java passes elapsedTime as a raw long, and the RectF from the managed method goes back
        /// as a new local reference.
        /// </summary>
        static IntPtr n_GetInterpolatedRect_J (IntPtr jnienv, IntPtr native__this, long elapsedTime)
        {
            var __this = global::Java.Lang.Object.GetObject<global::RenraRo.KenBurnsViewLib.Transition> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var __ret = JNIEnv.ToLocalJniHandle (__this.GetInterpolatedRect (elapsedTime));
            return __ret;
        }

#pragma warning disable 0169
        /// <summary>
        /// Forwards elapsedTime unchanged to Java getInterpolatedRect. No range check happens on
        /// this side, so what a negative or very large time yields is decided by the Java method.
        /// </summary>
        [Register ("getInterpolatedRect", "(J)Landroid/graphics/RectF;", "GetGetInterpolatedRect_JHandler")]
        public virtual unsafe global::Android.Graphics.RectF GetInterpolatedRect (long elapsedTime)
        {
            const string __id = "getInterpolatedRect.(J)Landroid/graphics/RectF;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (elapsedTime);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // The new RectF wrapper takes over the returned local reference.
                return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }
#pragma warning restore 0169

    }
}
