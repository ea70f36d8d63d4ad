/*
 * Creates one copy of each normal and super weapon, keeps them in static fields, and shows only
 * the copy matching the requested weapon and the level's super mode. Start finds the player
 * through AnimalSpawnManager.PlayerPrefab, spawns all six copies at the player's weapon location,
 * equips the rope, and then parents the copies to the player. PlayerPrefab must therefore exist
 * before Start runs, and EquipWeapon works only after Start.
 */
using UnityEngine;

public class WeaponManager : MonoBehaviour
{
    public enum eWeaponState
    {
        Equipped,
        ReadyToFire,
        Fired,
        Recoiling
    }

    private Player _player;
    private Vector2 _weaponPosVector;
    private Quaternion _weaponRot;
    
    // weapons prefabes
    public GameObject WeaponRopePrefabRef;
    public GameObject WeaponShotgunPrefabRef;
    public GameObject WeaponRiflePrefabRef;
    public GameObject SuperWeaponRopePrefabRef;
    public GameObject SuperWeaponShotgunPrefabRef;
    public GameObject SuperWeaponRiflePrefabRef;

    /// <summary>
    /// These are static, so every WeaponManager shares them, and each Start reassigns them to the
    /// copies it spawns.
    /// </summary>
    public static GameObject WeaponLocation;

    public static GameObject WeaponRopePrefab;
    public static GameObject WeaponShotgunPrefab;
    public static GameObject WeaponRiflePrefab;
    public static GameObject SuperWeaponRopePrefab;
    public static GameObject SuperWeaponShotgunPrefab;
    public static GameObject SuperWeaponRiflePrefab;
    
    public void Start ()
    {
        // _player is unset on the first Start, so it is looked up from the spawned player object
        // before its weapon location is read.
        if (!_player)
        {
            GetPlayer();
        }

        WeaponLocation = _player.WeaponLocation;
        // The position is sampled once; all six copies spawn there with identity rotation.
        _weaponPosVector = WeaponLocation.transform.position;
        _weaponRot = Quaternion.identity;

        // Instantiates weapon prefabs
        WeaponRopePrefab = Instantiate(WeaponRopePrefabRef, _weaponPosVector, _weaponRot);
        WeaponShotgunPrefab = Instantiate(WeaponShotgunPrefabRef, _weaponPosVector, _weaponRot);
        WeaponRiflePrefab = Instantiate(WeaponRiflePrefabRef, _weaponPosVector, _weaponRot);
        SuperWeaponRopePrefab = Instantiate(SuperWeaponRopePrefabRef, _weaponPosVector, _weaponRot);
        SuperWeaponShotgunPrefab = Instantiate(SuperWeaponShotgunPrefabRef, _weaponPosVector, _weaponRot);
        SuperWeaponRiflePrefab = Instantiate(SuperWeaponRiflePrefabRef, _weaponPosVector, _weaponRot);
        
        
        // EquipWeapon only toggles activity and hands a copy to the player, so it does not depend
        // on the parenting done next. Assigning transform.parent keeps each copy's world position.
        EquipWeapon(Player.eEqippedWeapon.Rope);
       AttachWeaponsToPlayer();
    }

    public void AttachWeaponsToPlayer()
    {
        WeaponRopePrefab.transform.parent = AnimalSpawnManager.PlayerPrefab.transform;
        WeaponShotgunPrefab.transform.parent = AnimalSpawnManager.PlayerPrefab.transform;
        WeaponRiflePrefab.transform.parent = AnimalSpawnManager.PlayerPrefab.transform;
        SuperWeaponRopePrefab.transform.parent = AnimalSpawnManager.PlayerPrefab.transform;
        SuperWeaponShotgunPrefab.transform.parent = AnimalSpawnManager.PlayerPrefab.transform;
        SuperWeaponRiflePrefab.transform.parent = AnimalSpawnManager.PlayerPrefab.transform;
    }
    
    public Player.eEqippedWeapon GetEquippedWeapon()
    {
        return _player.GetEquippedWeapon();
    }

    /// <summary>
    /// Hides all six copies, then activates the super or normal copy for the requested weapon and
    /// passes it to the player. A value other than Rope, Shotgun or Rifle leaves every copy hidden
    /// and the player not called.
    /// </summary>
    public void EquipWeapon(Player.eEqippedWeapon WeaponName)
    {
        //hide all prefabric weapons
        WeaponRopePrefab.SetActive(false);
        WeaponShotgunPrefab.SetActive(false);
        WeaponRiflePrefab.SetActive(false);
        SuperWeaponRopePrefab.SetActive(false);
        SuperWeaponShotgunPrefab.SetActive(false);
        SuperWeaponRiflePrefab.SetActive(false);

        //check for super weapon mode
        if (LevelManager.Instance.GetSuperMode())
        {

            if (WeaponName == Player.eEqippedWeapon.Rope)
            {
                SuperWeaponRopePrefab.SetActive(true);
                _player.EquipWeaponPrefab(SuperWeaponRopePrefab, WeaponName);
            }
            else if (WeaponName == Player.eEqippedWeapon.Shotgun)
            {
                SuperWeaponShotgunPrefab.SetActive(true);
                _player.EquipWeaponPrefab(SuperWeaponShotgunPrefab, WeaponName);
            }
            else if (WeaponName == Player.eEqippedWeapon.Rifle)
            {
                SuperWeaponRiflePrefab.SetActive(true);
                _player.EquipWeaponPrefab(SuperWeaponRiflePrefab, WeaponName);

            }
        }
        else
        {
            if (WeaponName == Player.eEqippedWeapon.Rope)
            {
                WeaponRopePrefab.SetActive(true);
                _player.EquipWeaponPrefab(WeaponRopePrefab, WeaponName);
            }
            else if (WeaponName == Player.eEqippedWeapon.Shotgun)
            {
                WeaponShotgunPrefab.SetActive(true);
                _player.EquipWeaponPrefab(WeaponShotgunPrefab, WeaponName);
            }
            else if (WeaponName == Player.eEqippedWeapon.Rifle)
            {
                WeaponRiflePrefab.SetActive(true);
                _player.EquipWeaponPrefab(WeaponRiflePrefab, WeaponName);
            }
        }
    }

    public void GetPlayer()
    {
        _player = AnimalSpawnManager.PlayerPrefab.GetComponent<Player>();
        // Debug.Assert only logs when the Player component is absent; execution continues with
        // _player still null.
        Debug.Assert(_player, "Player component not found");
    }
}
