/*
 * Singleton that lays out numTracks segments end to end along local z at 49.9-unit spacing. It
 * picks random prefabs that never repeat back to back and finishes with the end prefab. It exposes
 * the resulting length for the spawner and holds the path the spawner writes, drawing it as red
 * editor gizmo lines.
 */
using UnityEngine;

public class LSTrackPartManager : MonoBehaviour {
    private static LSTrackPartManager instance;
    public static LSTrackPartManager Instance { get { return instance; } }
    [SerializeField]
    private LSTrackPartController[] lsTrackPrefabs;
    [SerializeField]
    private LSTrackPartController endLsTrackPrefab;
    [SerializeField]
    private int numTracks;

    private LSTrackPartController[] tracks;
    private float trackLength;
    public float TrackLength { get { return trackLength; } }
    public Vector3[] path;
    public void Init() {
        CreateTracks();
    }

    private void Awake() {
        instance = this;
    }
    private void Start() {
        Init();
    }
    private void CreateTracks() {
        int previously = -999;
        tracks = new LSTrackPartController[numTracks];
        int i = 0;
        while(i < numTracks) {
            if(i < numTracks - 1) {
                int randInt = Random.Range(0, lsTrackPrefabs.Length);
                // Redraws until the prefab differs from the previous one, but allows repeats when
                // there is only one prefab so the loop can finish; continue skips i++ and retries
                // the same slot.
                if(randInt != previously || lsTrackPrefabs.Length < 2) {
                    tracks[i] = (LSTrackPartController)Instantiate(lsTrackPrefabs[randInt]);
                    previously = randInt;
                }
                else {
                    continue;
                }
            }
            else {
                tracks[i] = (LSTrackPartController)Instantiate(endLsTrackPrefab);
            }
            tracks[i].transform.parent = transform;
            tracks[i].transform.localPosition = Vector3.forward * (49.9f * i);
            // trackLength ends as 49.9 times the last index minus 50; for example, 5 tracks give
            // 49.9 × 4 − 50 = 149.6.
            trackLength = 49.9f * i;
            i++;
        }
        trackLength -= 50f;
    }
    private void OnDrawGizmos() {

        Gizmos.color = Color.red;
        // Draws one line between each pair of consecutive path points.
        if(path.Length < 1) { return; }
        for(int i = 0; i < path.Length - 1; i++) {
            Gizmos.DrawLine(path[i], path[i + 1]);
        }
    }
}
