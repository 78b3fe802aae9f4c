using UnityEngine;

// The touch controls component on c1_pcar; the scripts here only look it up by name.
public class controlstouch : MonoBehaviour
{
}
