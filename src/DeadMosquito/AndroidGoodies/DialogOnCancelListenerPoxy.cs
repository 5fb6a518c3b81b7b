using System;
using UnityEngine;

namespace DeadMosquito.AndroidGoodies
{
    /// <summary>
    /// Java calls onCancel by the interface method's name, so renaming it stops the callback.
    /// </summary>
    class DialogOnCancelListenerPoxy : AndroidJavaProxy
    {
        
        private readonly Action _onCancel;
        
        public DialogOnCancelListenerPoxy(Action onCancel): base("android.content.DialogInterface$OnCancelListener")
        {
            _onCancel = onCancel;
        }

        // ReSharper disable once UnusedMember.Local
        private void onCancel(AndroidJavaObject dialog)
        {
            GoodiesSceneHelper.Queue(_onCancel);
        }
    }
}
