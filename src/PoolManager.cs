/*
 * Keeps pools of reusable GameObjects keyed by ePoolType. Start fills each pool with PooledAmount
 * inactive copies of its prefab. GetPooledObject hands out one that is not active in the hierarchy
 * and grows the pool if allowed; callers return an object simply by deactivating it.
 * DisablePoolObjects deactivates a whole pool at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoolManager : MonoBehaviour
{
    public static PoolManager Instance;

    public PoolInfo[]               PoolInfoArray;
    
    public enum ePoolType
    {
        ROPE_TRAIL_BASIC,
        SHOTGUN_BULLET_BASIC,
        SHOTGUN_BULLET_BASIC_EFFECT,
        SHOTGUN_BULLET_SUPER,
        SHOTGUN_BULLET_SUPER_EFFECT,
        RIFLE_BULLET_BASIC,
        RIFLE_BULLET_BASIC_EFFECT,
        RIFLE_BULLET_SUPER,
        RIFLE_BULLET_SUPER_EFFECT,
        CHALLENGE_COMPLETE_COINS,
        LEVEL_COINS,
        ANIMAL_SHEEP,
        ANIMAL_WILDEBEEST,
        ANIMAL_ELEPHANT,
        ANIMAL_COYOTEE,
        ANIMAL_LION,
        ANIMAL_IBEX,
        ANIMAL_GAZELLE
    };

    [System.Serializable]
    public struct PoolInfo
    {
        public ePoolType                Type;
        public bool                     WillGrow;
        /// <summary>
        /// Set in the inspector as the starting size; GetPooledObject raises it by one each time
        /// the pool grows, and it bounds the search for a free object.
        /// </summary>
        public int                      PooledAmount;
        public GameObject               PooledObject;
        public List<GameObject>         PooledObjectsList;
    }

    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        if (PoolInfoArray.Length < 0)
            return;
        
        int infoCount = PoolInfoArray.Length;
        for (int i = 0; i < infoCount; i++)
        {
            // Any list set in the inspector is replaced, so the pool holds only objects created
            // here.
            PoolInfoArray[i].PooledObjectsList = new List<GameObject>();
            for (int j = 0; j < PoolInfoArray[i].PooledAmount; j++)
            {
                GameObject obj = Instantiate(PoolInfoArray[i].PooledObject);
                obj.SetActive(false);
                PoolInfoArray[i].PooledObjectsList.Add(obj);
            }
        }
    }

    public GameObject GetPooledObject(ePoolType poolType)
    {
        if (PoolInfoArray.Length < 0)
            return null;

        int indexOfPooledObjects = GetIndexOfPool(poolType);

        for (int i = 0; i < PoolInfoArray[indexOfPooledObjects].PooledAmount; i++ )
        {
            // An object counts as free when it is not active in the hierarchy, which includes one
            // whose parent is inactive.
            if (!PoolInfoArray[indexOfPooledObjects].PooledObjectsList[i].activeInHierarchy)
                return PoolInfoArray[indexOfPooledObjects].PooledObjectsList[i];
        }

        // Growing instantiates a new copy, adds it to the list and bumps PooledAmount so later
        // scans reach it; without WillGrow an exhausted pool returns null.
        if (PoolInfoArray[indexOfPooledObjects].WillGrow)
        {
            GameObject newObj = Instantiate(PoolInfoArray[indexOfPooledObjects].PooledObject);
            PoolInfoArray[indexOfPooledObjects].PooledObjectsList.Add(newObj);
            PoolInfoArray[indexOfPooledObjects].PooledAmount++;
            return newObj;
        }
    
        return null;
    }

    /// <summary>
    /// Returns the index of the first entry whose Type matches, so later duplicates are never used;
    /// with no match the result is 0.
    /// </summary>
    public int GetIndexOfPool(ePoolType poolType)
    {
        int pooledObjectIndex = 0;
        int infoCount = PoolInfoArray.Length;
        for (int i = 0; i < infoCount; i++)
        {
            if (poolType == PoolInfoArray[i].Type)
            {
                pooledObjectIndex = i;
                break;
            }
        }

        return pooledObjectIndex;
    }

    public void DisablePoolObjects(ePoolType poolType)
    {
        // Same lookup as GetIndexOfPool, including the fallback to entry 0.
        int pooledObjectIndex = 0;
        int infoCount = PoolInfoArray.Length;
        for (int i = 0; i < infoCount; i++)
        {
            if (poolType == PoolInfoArray[i].Type)
            {
                pooledObjectIndex = i;
                break;
            }
        }

        int pooledListCount = PoolInfoArray[pooledObjectIndex].PooledObjectsList.Count;
        for (int i = 0; i < pooledListCount; i ++)
        {
            PoolInfoArray[pooledObjectIndex].PooledObjectsList[i].SetActive(false);
        }
    }
}
