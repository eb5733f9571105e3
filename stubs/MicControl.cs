// Stand-in for MicControl, a component of an outside microphone asset: the scripts only hold it in
// fields and call none of its members, so it is empty.
public class MicControl : UnityEngine.MonoBehaviour { }
