/*
 * Scene waypoint that links to the sibling numbered one higher, wrapping from last to first, and
 * turns to face it. Start copies the serialized per-level avoider settings into hidden public
 * fields.
 */
using UnityEngine;

public class Waypoint : MonoBehaviour
{
    public Transform next;

    public GameObject ParentGO;
    public int WaypointID;

    public Transform GO1;

    [System.Serializable]
    public class LevelSettings
    {
        public bool ObstacleAvoider;
        public Vector3 avoider;
    }
    [SerializeField]
    private LevelSettings UseInLevel;


    void Start()
    {
        ObstacleAvoider = UseInLevel.ObstacleAvoider;
        avoider = UseInLevel.avoider;
    }

    [HideInInspector]
    public bool ObstacleAvoider;
    [HideInInspector]
    public Vector3 avoider;

    //Setup for waypoint editor
    bool EditorGizmosVar;
    Color Colors;
    int EditorGizmosParentID = 1;

    public void GetWaypointSettings()
    {
        int i = 0;
        ParentGO = transform.parent.gameObject;
        // The trailing number comes from the last two characters, or from the last one if those do
        // not parse: Waypoint12 gives 12, and Waypoint7 gives 7 because t7 fails.
        if (int.TryParse(ParentGO.name.Substring(ParentGO.name.Length - 2), out i))
        {
            EditorGizmosParentID = i;
        }
        else
            EditorGizmosParentID = int.Parse(ParentGO.name.Substring(ParentGO.name.Length - 1));


        if (int.TryParse(transform.name.Substring(transform.name.Length - 2), out i))
        {
            WaypointID = i;
        }
        else
            WaypointID = int.Parse(transform.name.Substring(transform.name.Length - 1));



        //Ai SetUp
        for (int childIndex = 0; childIndex < ParentGO.transform.childCount; childIndex++) 
        {
            i = 0;
            string childName = ParentGO.transform.GetChild(childIndex).name;
            if (int.TryParse(childName.Substring(childName.Length - 2), out i))
            {   
            }
            else
                i = int.Parse(childName.Substring(childName.Length - 1));


            // A sibling numbered one above becomes next. If the loop reaches the last child
            // without a match, next falls back to the first child, closing the route.
            if (i == WaypointID +1)
            {
                next = ParentGO.transform.GetChild(childIndex);
                break;
            }
            if (childIndex == 0)
            {
                GO1 = ParentGO.transform.GetChild(childIndex);
            }
            if (childIndex == ParentGO.transform.childCount - 1)
            {
                next = GO1;
            }
        }

        Vector3 targetPos = (next.position - transform.position);
        targetPos.y = 0;
        Quaternion rotation = Quaternion.LookRotation(targetPos);
        // The node faces its successor flat on the ground plane.
        transform.rotation = rotation;
    }




    public void OnDrawGizmos()
    {
    }

}
