/*
 * Declares the Java-bound contract that produces the next Transition from a drawable's bounds and
 * a viewport, both RectF, through a JNI handle.
 */
using System;
using Android.Graphics;
using Android.Runtime;

namespace RenraRo.KenBurnsViewLib
{
    [Register ("com/renraro/kenburnsview/TransitionGenerator", "", "RenraRo.KenBurnsViewLib.ITransitionGeneratorInvoker")]
    public interface ITransitionGenerator : IJavaObject, IDisposable
    {

        /// <summary>
        /// Binds to Java generateNextTransition, whose descriptor takes two RectF and returns a
        /// Transition.
        /// </summary>
        [Register ("generateNextTransition", "(Landroid/graphics/RectF;Landroid/graphics/RectF;)Lcom/renraro/kenburnsview/Transition;", "GetGenerateNextTransition_Landroid_graphics_RectF_Landroid_graphics_RectF_Handler:RenraRo.KenBurnsViewLib.ITransitionGeneratorInvoker, ValviVo")]
        RenraRo.KenBurnsViewLib.Transition GenerateNextTransition (global::Android.Graphics.RectF drawableBounds, global::Android.Graphics.RectF viewport);

    }
}
