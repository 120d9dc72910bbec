// Replacement for iTween's path component: a named list of nodes that MoveTo can follow.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour {
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();
	static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	void OnEnable() {
		paths[pathName] = this;
	}

	// The nodes of the path of that name, or null.
	public static Vector3[] GetPath(string requestedName) {
		return paths.TryGetValue(requestedName, out iTweenPath path) && path ? path.nodes.ToArray() : null;
	}
}
