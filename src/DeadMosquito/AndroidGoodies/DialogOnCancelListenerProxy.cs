/*
 * Wraps a C# callback as an Android DialogInterface.OnCancelListener, so that a Java dialog's
 * cancel reaches Unity code.
 */
using System;
using UnityEngine;

namespace DeadMosquito.AndroidGoodies
{
    class DialogOnCancelListenerProxy : AndroidJavaProxy
    {
        
        private readonly Action _onCancel;
        
        public DialogOnCancelListenerProxy(Action onCancel): base("android.content.DialogInterface$OnCancelListener")
        {
            _onCancel = onCancel;
        }

        // ReSharper disable once UnusedMember.Local
        private void onCancel(AndroidJavaObject dialog)
        {
            // The Java call is routed through GoodiesSceneHelper.Queue instead of invoking the
            // action directly.
            GoodiesSceneHelper.Queue(_onCancel);
        }
    }
}
