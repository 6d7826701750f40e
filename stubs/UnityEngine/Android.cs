// Stand-in for Unity's Android bridge (AndroidJavaClass/AndroidJavaObject) reaching the host
// activity, com.unity3d.player.UnityPlayer.currentActivity. It is a BILLING STAND-IN THAT ALWAYS
// ANSWERS UNPAID: "order" answers as the real store answers a failed payment, by sending "false"
// to OnLibao<N> on the object "libaook". "exitGame" quits like Application.Quit.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private readonly bool isActivity;

        internal AndroidJavaObject(bool isActivity) { this.isActivity = isActivity; }

        public void Call(string methodName, params object[] args)
        {
            if (!isActivity)
                throw new InvalidOperationException("only the host activity takes calls here");
            switch (methodName)
            {
                case "order":
                    GameObject libaook = GameObject.Find("libaook");
                    if (libaook != null)
                        libaook.SendMessage("OnLibao" + int.Parse((string)args[0]), "false");
                    break;
                case "exitGame":
                    Engine.RequestQuit();
                    break;
                default:
                    throw new InvalidOperationException("the host activity has no method " + methodName);
            }
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        private readonly string className;

        public AndroidJavaClass(string className) : base(false) { this.className = className; }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (className != "com.unity3d.player.UnityPlayer" || fieldName != "currentActivity")
                throw new InvalidOperationException("no static field " + className + "." + fieldName);
            return (FieldType)(object)new AndroidJavaObject(true);
        }
    }
}
