// Stand-in for the Standard Assets camera script SmoothFollow: the game's scripts only switch it
// on and off, so it adds nothing to MonoBehaviour.
public class SmoothFollow : UnityEngine.MonoBehaviour
{
}
