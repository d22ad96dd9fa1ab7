// Stand-in for iTween's path component (iTweenPath): the type only, for the field that the spring pad
// keeps; the pad's path comes from its children.
using UnityEngine;

public class iTweenPath : MonoBehaviour { }
