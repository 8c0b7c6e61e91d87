/*
 * Builds the lane-shifter level content on Start: a path with one point per unit of z that holds a
 * random lane for a stretch before switching, then coin rows along that path and obstacles in
 * other lanes. The path is sized from LSTrackPartManager.TrackLength and written back to it, so
 * the track manager must already have built its tracks. LaneShifterController later reads the same
 * path to steer the chase vehicle. Coins and obstacles both start at path index 50.
 */
using UnityEngine;

public class LSObjectSpawnerController : MonoBehaviour {
    [SerializeField]
    private GameObject coinPrefab;
    [SerializeField]
    private GameObject[] obstaclePrefab;
    [SerializeField]
    private int numCoins;
    [SerializeField]
    private float coinDist;
    private Vector3[] path;
    private Vector2 minMaxCoinPerRow = new Vector2(5, 8);
    /// <summary>
    /// Only x and y of this vector are read, as the range for the gap between coin rows.
    /// </summary>
    private Vector3 minMaxDistBtwRows = new Vector3(10, 40);
    public void Init() {
        CreatePath();
        CreateCoins();
        CreateObstacles();
    }
    void Start() {
        Init();
    }
    private void CreatePath() {
        // One entry per unit of track length; each entry's z equals its index.
        path = new Vector3[(int)LSTrackPartManager.Instance.TrackLength];
        int randX = 0;
        int nextPos = 0;
        float targetPos = 0;
        for(int i = 0; i < path.Length; i++) {
            // randX marks the index where the current lane run ends; with coinDist 2 and a draw of
            // 6.3, floor(12.6) = 12 entries stay in one lane before a new lane is drawn.
            if(randX <= i) {
                randX = i + Mathf.FloorToInt(Random.Range(minMaxCoinPerRow.x, minMaxCoinPerRow.y) * coinDist);
                nextPos = Random.Range(0, LaneShifterController.Instance.NumLanes);
            }

            // Lane centres are symmetric around x = 0; with 3 lanes and LaneDist 2, lanes 0, 1 and
            // 2 map to x = -2, 0 and 2.
            targetPos = -((LaneShifterController.Instance.NumLanes - 1) * 0.5f * LaneShifterController.Instance.LaneDist) + nextPos * LaneShifterController.Instance.LaneDist;
            path[i] = new Vector3(targetPos, 1, i);
        }
        LSTrackPartManager.Instance.path = path;
    }
    private void CreateCoins() {
        int startIndex = 50;
        while(startIndex < path.Length) {
            int dist = Mathf.FloorToInt(Random.Range(minMaxCoinPerRow.x, minMaxCoinPerRow.y) * coinDist);
            // GetPathSegment clips the end to the last path index, so near the end a segment can
            // shrink to one point or fewer, which ends the loop.
            Vector3[] segment = GetPathSegment(startIndex, startIndex + dist);

            if(segment.Length > 1) {
                GoSpline spline = new GoSpline(segment, true);
                spline.buildPath();

                // Samples the spline at fractions 0, 0.2, 0.4 and so on up to 1, placing one coin
                // at each sample.
                for(float i = 0; i <= 1; i += 0.2f) {
                    if(i > 1f) {
                        break;
                    }
                    GameObject g = (GameObject)Instantiate(coinPrefab);
                    g.transform.parent = transform;

                    Vector3 newPos = spline.getPointOnPath(i);
                    g.transform.localPosition = newPos;
                }
                startIndex += dist;
                // After a row, skips the row's length plus a gap of 10 to 39 indices, since the
                // int overload of Random.Range excludes its maximum.
                startIndex += Random.Range((int)minMaxDistBtwRows.x, (int)minMaxDistBtwRows.y);
            }
            else {
                break;
            }
        }
    }
    private Vector3[] GetPathSegment(int startIndex, int endIndex) {
        endIndex = Mathf.Min(endIndex, path.Length - 1);
        // The segment holds path indices startIndex through endIndex - 1; for example (50, 62)
        // copies 12 points.
        Vector3[] segment = new Vector3[endIndex - startIndex];
        for(int i = 0; i < segment.Length; i++) {
            segment[i] = path[startIndex + i];
        }
        return segment;
    }
    private void CreateObstacles() {
        int startIndex = 50;
        while(startIndex < path.Length) {
            Vector3 spawnPos = path[startIndex];
            // The obstacle goes in a lane other than the path's lane at this index, so the coin
            // line stays clear.
            spawnPos.x = GetOtherRandomLaneXPos(spawnPos.x);

            GameObject g = (GameObject)Instantiate(obstaclePrefab[Random.Range(0, obstaclePrefab.Length)]);
            g.transform.parent = transform;
            g.transform.localPosition = spawnPos + new Vector3(0f, -0.5f, 0f);

            // Obstacles advance by a fresh row-length draw that is independent of the coin rows.
            startIndex += Mathf.FloorToInt(Random.Range(minMaxCoinPerRow.x, minMaxCoinPerRow.y) * coinDist);
        }

    }
    private float GetOtherRandomLaneXPos(float laneXPos) {
        int numLanes = LaneShifterController.Instance.NumLanes;
        // Requires at least two lanes. It lists every lane x except the given one and picks one at
        // random; the exact float comparison matches because laneXPos comes from the same formula.
        float[] availablePos = new float[numLanes - 1];
        for(int i = 0, index = 0; i < numLanes && index < availablePos.Length; i++) {
            float pos = -((numLanes - 1) * 0.5f * LaneShifterController.Instance.LaneDist) + i * LaneShifterController.Instance.LaneDist;

            if(pos != laneXPos) {
                availablePos[index] = pos;
                index++;
            }
        }
        return availablePos[UnityEngine.Random.Range(0, availablePos.Length)];
    }
}
