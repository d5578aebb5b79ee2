// Stand-in for SmoothFollow, the engine's standard camera-follow script: the scripts only switch it
// on and off, and nothing is followed here.
using UnityEngine;

public class SmoothFollow : MonoBehaviour { }
