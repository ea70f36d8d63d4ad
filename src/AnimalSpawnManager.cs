/*
 * Places the player or one non-player animal at a given x, with y 0, a rotation and a lane. The
 * player is instantiated fresh and kept in the static PlayerPrefab. Every other animal is taken
 * from PoolManager by its matching pool type, then positioned, given its lane, activated, and made
 * to play its sound. If the pool has nothing available, that spawn is skipped without error. Names
 * with no branch do nothing.
 */
using UnityEngine;

public class AnimalSpawnManager : MonoBehaviour
{
    // ref prefab for spawn
    public GameObject PlayerPrefabRef;
    public GameObject SheepPrefabRef;
    public GameObject WildebeastPrefabRef;
    public GameObject ElephantPrefabRef;
    public GameObject IbexPrefabRef;
    public GameObject GazellePrefabRef;
    public GameObject LionPrefabRef;
    public GameObject CoyotePrefabRef;
    /// <summary>
    /// Static, so the most recently spawned player instance is reachable without a reference to
    /// this manager.
    /// </summary>
    public static GameObject PlayerPrefab = null;


    //---------------------------------
    //	Spawn all animal and our player
    //---------------------------------
    public void SpawnAnimal(Animal.eAnimalName name,LevelManager.eThreeLane lane,float posX, Quaternion startRot)
    {
        if (name == Animal.eAnimalName.Player)
        {
            // With no player prefab assigned, the request is ignored.
            if(PlayerPrefabRef != null)
            {
                //object will be active by default, because we need it to configure it at awake()
                PlayerPrefab = Instantiate(PlayerPrefabRef, new Vector2(posX,0), startRot);
                // Instantiate has already returned here, so the player's Awake ran before this
                // lane was set.
                PlayerPrefab.GetComponent<Player>().CurrentLane = lane;
            }
        }
        else if (name == Animal.eAnimalName.Sheep)
        {
			// The pool decides availability; a null result means no sheep is free.
			GameObject obj = PoolManager.Instance.GetPooledObject (PoolManager.ePoolType.ANIMAL_SHEEP);

            if (obj == null)
            {
                return;
            }

            obj.transform.position = new Vector2 (posX, 0);
            obj.transform.rotation = startRot;
            obj.GetComponent<Sheep>().CurrentLane = lane;
            // Position, rotation and lane are all set while the object is inactive, so they are
            // already in place when activation triggers its enable callbacks.
            obj.SetActive (true);

            // The sound plays only after activation, because an inactive object's components do
            // not run.
            obj.GetComponent<Sheep>().PlayAnimalSound();
        }
        else if (name == Animal.eAnimalName.Wildebeest)
        {
			GameObject obj = PoolManager.Instance.GetPooledObject (PoolManager.ePoolType.ANIMAL_WILDEBEEST);

            if (obj == null)
            {
                return;
            }

            obj.transform.position = new Vector2(posX, 0);
            obj.transform.rotation = startRot;
            obj.GetComponent<Wildebeast>().CurrentLane = lane;
            obj.SetActive (true);

            obj.GetComponent<Wildebeast>().PlayAnimalSound();
        }
        else if (name == Animal.eAnimalName.Elephant)
        {
			GameObject obj = PoolManager.Instance.GetPooledObject (PoolManager.ePoolType.ANIMAL_ELEPHANT);

            if (obj == null)
            {
                return;
            }

            obj.transform.position = new Vector2(posX, 0);
            obj.transform.rotation = startRot;
            obj.GetComponent<Elephant>().CurrentLane = lane;
            obj.SetActive (true);

            obj.GetComponent<Elephant>().PlayAnimalSound();
        }
        else if (name == Animal.eAnimalName.Ibex)
        {
			GameObject obj = PoolManager.Instance.GetPooledObject (PoolManager.ePoolType.ANIMAL_IBEX);

            if (obj == null)
            {
                return;
            }

            obj.transform.position = new Vector2(posX, 0);
            obj.transform.rotation = startRot;
            obj.GetComponent<Ibex>().CurrentLane = lane;
            obj.SetActive (true);
            obj.GetComponent<Ibex>().PlayAnimalSound();
        }
        else if (name == Animal.eAnimalName.Gazelle)
        {
			GameObject obj = PoolManager.Instance.GetPooledObject (PoolManager.ePoolType.ANIMAL_GAZELLE);

            if (obj == null)
            {
                return;
            }

            obj.transform.position = new Vector2(posX, 0);
            obj.transform.rotation = startRot;
            obj.GetComponent<Gazelle>().CurrentLane = lane;
            obj.SetActive (true);
            obj.GetComponent<Gazelle>().PlayAnimalSound();
        }
        else if (name == Animal.eAnimalName.Lion)
        {
			// A spawned lion becomes visible to layer-masked raycasts only once it is activated.
			GameObject obj = PoolManager.Instance.GetPooledObject (PoolManager.ePoolType.ANIMAL_LION);

            if (obj == null)
            {
                return;
            }

            obj.transform.position = new Vector2(posX, 0);
            obj.transform.rotation = startRot;
            obj.GetComponent<Lion>().CurrentLane = lane;
            obj.SetActive (true);
            obj.GetComponent<Lion>().PlayAnimalSound();
        }
        else if (name == Animal.eAnimalName.Coyote)
        {
			GameObject obj = PoolManager.Instance.GetPooledObject (PoolManager.ePoolType.ANIMAL_COYOTEE);

            if (obj == null)
            {
                return;
            }

            obj.transform.position = new Vector2(posX, 0);
            obj.transform.rotation = startRot;
            obj.GetComponent<Coyote>().CurrentLane = lane;
            obj.SetActive(true);
            obj.GetComponent<Coyote>().PlayAnimalSound();
        }
    }

}
