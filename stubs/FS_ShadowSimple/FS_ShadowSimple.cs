// Stand-in for FS_ShadowSimple (a third-party blob-shadow script): the shader scripts only switch it
// off at low quality, so it is a Behaviour that keeps its enabled state.
using UnityEngine;

public class FS_ShadowSimple : MonoBehaviour { }
