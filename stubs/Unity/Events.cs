// Stand-in for UnityEngine.Events: UnityAction and UnityEvent with three arguments, as AVPro
// Video's MediaPlayerEvent uses them.
namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    public class UnityEvent<T0, T1, T2>
    {
        UnityAction<T0, T1, T2> listeners;

        public void AddListener(UnityAction<T0, T1, T2> call) { listeners += call; }

        public void Invoke(T0 arg0, T1 arg1, T2 arg2) { if (listeners != null) listeners(arg0, arg1, arg2); }
    }
}
