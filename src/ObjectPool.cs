/*
 * Reuses GameObjects by name. GetObject reactivates an idle pooled object or, failing that,
 * instantiates a matching prefab. ReleaseObject only deactivates an object so it can be handed out
 * again, and no object is ever removed from the list.
 */
using System.Collections.Generic;
using UnityEngine;


public class ObjectPool : MonoBehaviour
{

    [SerializeField] public GameObject[] objectPrefabs;
    public List<GameObject> pooledobjects = new List<GameObject>();

    public GameObject GetObject(string type)
    {
        foreach (GameObject obj in pooledobjects)
        {
            if (obj.name == type && !obj.activeInHierarchy)
            {
                obj.SetActive(true);
                return obj;
            }
        }
        for (int i = 0; i < objectPrefabs.Length; i++)
        {
            if (objectPrefabs[i].name == type)
            {
                GameObject obj = Instantiate(objectPrefabs[i]);
                pooledobjects.Add(obj);
                // Renaming drops the "(Clone)" suffix that Instantiate adds, so the name check
                // above matches this object once it is released.
                obj.name = type;
                return obj;
            }
        }
        return null;
    }

    public void ReleaseObject(GameObject gameObject)
    {
        gameObject.SetActive(false);
    }

}
