/*
 * Requests queue on a static instance set in Awake and go one at a time to the PathFinding on the
 * same object. FinishedProcessingPath answers the current request and starts the next, so nothing
 * after the first request runs until it is called.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PathRequestManager : MonoBehaviour {

	struct PathRequest {
		public Vector3 pathStart, pathEnd;
		public Action<Vector3[], bool> callback;
	}

	private static PathRequestManager instance;
	private Queue<PathRequest> requests = new Queue<PathRequest>();
	private PathRequest currentRequest;
	private bool isProcessingPath;

	void Awake() {
		instance = this;
	}

	//queue a request, paths are found one at a time
	public static void RequestPath(Vector3 pathStart, Vector3 pathEnd, Action<Vector3[], bool> callback) {
		instance.requests.Enqueue(new PathRequest { pathStart = pathStart, pathEnd = pathEnd, callback = callback });
		instance.TryProcessNext();
	}

	void TryProcessNext() {
		if (!isProcessingPath && requests.Count > 0) {
			currentRequest = requests.Dequeue();
			isProcessingPath = true;
			GetComponent<PathFinding>().StartFindPath(currentRequest.pathStart, currentRequest.pathEnd);
		}
	}

	public void FinishedProcessingPath(Vector3[] path, bool success) {
		// The busy flag is still set during the callback, so a request made inside it is only
		// queued, then started by the TryProcessNext below.
		currentRequest.callback(path, success);
		isProcessingPath = false;
		TryProcessNext();
	}
}
