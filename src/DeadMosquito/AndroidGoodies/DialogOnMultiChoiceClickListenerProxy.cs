/*
 * Wraps a C# callback as an Android DialogInterface.OnMultiChoiceClickListener, passing the
 * clicked item index and its checked state on to Unity.
 */
using System;
using UnityEngine;

namespace DeadMosquito.AndroidGoodies
{
    class DialogOnMultiChoiceClickListenerProxy : AndroidJavaProxy
    {
        private readonly Action<int, bool> _onClick;
        
        
        public DialogOnMultiChoiceClickListenerProxy(Action<int, bool> onClick) : base("android.content.DialogInterface$OnMultiChoiceClickListener")
        {
            _onClick = onClick;
        }
        
        // ReSharper disable once UnusedMember.Local
        private void onClick(AndroidJavaObject dialog, int which, bool isChecked)
        {
            // The lambda captures the arguments of this call; for example, which 2 and isChecked
            // true later run _onClick(2, true).
            GoodiesSceneHelper.Queue(() => _onClick.Invoke(which, isChecked));
        }

    }
}
