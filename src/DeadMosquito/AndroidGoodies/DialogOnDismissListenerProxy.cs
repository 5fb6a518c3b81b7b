/*
 * Wraps a C# callback as an Android DialogInterface.OnDismissListener, so that a Java dialog's
 * dismissal reaches Unity code.
 */
using System;
using UnityEngine;

namespace DeadMosquito.AndroidGoodies
{
    class DialogOnDismissListenerProxy : AndroidJavaProxy
    {
        private readonly Action _onDismiss;

        public DialogOnDismissListenerProxy(Action onDismiss) : base(
            "android.content.DialogInterface$OnDismissListener")
        {
            _onDismiss = onDismiss;
        }

        // ReSharper disable once UnusedMember.Local
        // ReSharper disable once InconsistentNaming
        private void onDismiss(AndroidJavaObject dialog)
        {
            // The action is handed to GoodiesSceneHelper.Queue rather than run inside the Java
            // callback itself.
            GoodiesSceneHelper.Queue(_onDismiss);
        }

    }
}
