/*
 * Runs the endless-run spawning. Awake copies the inspector periods into working fields and spawns
 * the player. Start raises the difficulty once, then schedules one repeating Invoke per animal
 * kind plus a repeating difficulty step. Each difficulty step recomputes the spawn periods, herd
 * sizes and carnivore flags, and each spawner reschedules itself with the current period. Every
 * spawn writes type, lane and x into shared fields that AnimalSpawnManager.SpawnAnimal then reads.
 * Herds appear at an x below the player's and single animals at an x above it.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;

public class AIManager : MonoBehaviour
{

    //Public
    public static AIManager Instance { get; private set; }
    public AnimalSpawnManager AnimalSpawnManager;
    public float SheepSpawnFrequency;
    public float IbexSpawnFrequency;
    public float GazelleSpawnFrequency;
    public float WildeBeastHerdSpawnFrequency;
    public float ElephantHerdSpawnFrequency;
    public float LionSpawnFrequency;
    public float CoyoteSpawnFrequency;

    //Algo
    public float MaxDifficulty;
    public int MaxWildebeestSpawnedInHerd;
    public int MaxElephantSpawnedInHerd;
    public float AnimalFrequencyMultiplier;
    public float DifficultyLevelIncreaseTime;
    public float SheepSpawnRangeLow;
    public float SheepSpawnRangeHi;
    public float IbexSpawnRangeLow;
    public float IbexSpawnRangeHi;
    public float GazelleSpawnRangeLow;
    public float GazelleSpawnRangeHi;
    public float LionSpawnRangeLow;
    public float LionSpawnRangeHi;
    public float CoyoteeSpawnRangeLow;
    public float CoyoteeSpawnRangeHi;

    /// <summary>
    /// Scratch state shared by every spawn. SetAnimalType, SetStartLane and the position setters
    /// overwrite it before each SpawnAnimal call reads it, so a value left by an earlier spawn
    /// carries over until something writes it again.
    /// </summary>
    public Animal.eAnimalName _animalName;
    public LevelManager.eThreeLane _startingLane;
    public float _xOffset;
    public float _xAnimalPos;
    public float _xPlayerPos;


    private Player _player;
    /// <summary>
    /// Working spawn periods in seconds: the inspector values scaled by AnimalFrequencyMultiplier.
    /// Every InvokeRepeating call reads these rather than the public fields.
    /// </summary>
    private float _sheepSpawnFrequency;
    private float _ibexSpawnFrequency;
    private float _gazelleSpawnFrequency;
    private float _wildeBeastHerdSpawnFrequency;
    private float _elephantHerdSpawnFrequency;
    private float _lionSpawnFrequency;
    private float _coyoteSpawnFrequency;
    private float _sheepSpawnFrequencyTimer;
    private float _ibexSpawnFrequencyTimer;
    private float _gazelleSpawnFrequencyTimer;
    private float _wildeBeastHerdSpawnFrequencyTimer;
    private float _elephantHerdSpawnFrequencyTimer;
    private float _lionSpawnFrequencyTimer;
    private float _coyoteSpawnFrequencyTimer;
    private float _difficultyLevelIncreaseTime;
    /// <summary>
    /// Herd sizes and carnivore flags for the current difficulty tier, rewritten on every
    /// difficulty step by SetAnimalSpawnCriteria.
    /// </summary>
    private int _wildebeestCount;
    private int _elephantCount;
    /// <summary>
    /// When set, the next SpawnLion or SpawnCoyote spawns and clears it. In tiers that set only
    /// this flag, at most one carnivore spawns per difficulty step.
    /// </summary>
    private bool _spawnCornivores;
    private bool _spawnLion;
    private bool _spawnCoyote;

    public void Awake()
    {
        Instance = this;
        _sheepSpawnFrequency = SheepSpawnFrequency;
        _ibexSpawnFrequency = IbexSpawnFrequency;
        _gazelleSpawnFrequency = GazelleSpawnFrequency;
        _wildeBeastHerdSpawnFrequency = WildeBeastHerdSpawnFrequency;
        _elephantHerdSpawnFrequency = ElephantHerdSpawnFrequency;
        _lionSpawnFrequency = LionSpawnFrequency;
        _coyoteSpawnFrequency = CoyoteSpawnFrequency;
        _difficultyLevelIncreaseTime = DifficultyLevelIncreaseTime;

        _sheepSpawnFrequencyTimer = SheepSpawnFrequency;
        _ibexSpawnFrequencyTimer = IbexSpawnFrequency;
        _gazelleSpawnFrequencyTimer = GazelleSpawnFrequency;
        _wildeBeastHerdSpawnFrequencyTimer = WildeBeastHerdSpawnFrequency;
        _elephantHerdSpawnFrequencyTimer = ElephantHerdSpawnFrequency;
        _lionSpawnFrequencyTimer = LionSpawnFrequency;
        _coyoteSpawnFrequencyTimer = CoyoteSpawnFrequency;

        _wildebeestCount = 1;
        _elephantCount = 0;
        _spawnCornivores = false;
        _spawnLion = false;
        _spawnCoyote = false;

        AnimalFrequencyMultiplier = 1.0f;

        // SpawnPlayer must come before _player is read: PlayerPrefab then holds the spawned
        // instance, not the prefab asset.
        SpawnPlayer();
        _player = AnimalSpawnManager.PlayerPrefab.GetComponent<Player>();
    }

    // Use this for initialization
    void Start()
    {
        // Runs before the schedules below, so the first InvokeRepeating periods already use the
        // multiplier for the raised difficulty.
        IncreaseDifficultyAndReadjustStuff();
        InvokeRepeating("SpawnRightSingleAnimalSheep", _sheepSpawnFrequency, _sheepSpawnFrequency);
        InvokeRepeating("SpawnLion", _lionSpawnFrequency, _lionSpawnFrequency);
        InvokeRepeating("SpawnCoyote", _coyoteSpawnFrequency, _coyoteSpawnFrequency);
        InvokeRepeating("SpawnRightSingleAnimalIbex", _ibexSpawnFrequency, _ibexSpawnFrequency);
        InvokeRepeating("SpawnRightSingleAnimalGazelle", _gazelleSpawnFrequency, _gazelleSpawnFrequency);
        InvokeRepeating("SpawnWildeHerd", _wildeBeastHerdSpawnFrequency, _wildeBeastHerdSpawnFrequency);
        InvokeRepeating("SpawnElephantHerd", _elephantHerdSpawnFrequency, _elephantHerdSpawnFrequency);
        // This period comes from DifficultyLevelIncreaseTime and is never rescheduled, so unlike
        // the spawners it does not shrink with difficulty.
        InvokeRepeating("IncreaseDifficultyAndReadjustStuff", _difficultyLevelIncreaseTime, _difficultyLevelIncreaseTime);
    }

    /// <summary>
    /// Maps difficulty to a period multiplier, where smaller means more frequent spawns, and scales
    /// every base period by it. For example, a 4 s sheep period at difficulty 45 gets 0.6 and
    /// becomes 2.4 s.
    /// </summary>
    public void AdjustAnimalSpawnFrequencies()
    {
        int diffLevel = LevelManager.Instance.DifficultyLevel;
        // Tiers are checked from the top down. Below 10 no branch matches and the multiplier keeps
        // its previous value.
        if (diffLevel >= 80)
        {
            AnimalFrequencyMultiplier = 0.3f;
        }
        else if (diffLevel >= 60)
        {
            AnimalFrequencyMultiplier = 0.5f;
        }
        else if (diffLevel >= 40)
        {
            AnimalFrequencyMultiplier = 0.6f;
        }
        else if (diffLevel >= 20)
        {
            AnimalFrequencyMultiplier = 0.7f;
        }
        else if (diffLevel >= 10)
        {
            AnimalFrequencyMultiplier = 0.9f;
        }

        _sheepSpawnFrequency = SheepSpawnFrequency * AnimalFrequencyMultiplier;
        _ibexSpawnFrequency = IbexSpawnFrequency * AnimalFrequencyMultiplier;
        _gazelleSpawnFrequency = GazelleSpawnFrequency * AnimalFrequencyMultiplier;
        _wildeBeastHerdSpawnFrequency = WildeBeastHerdSpawnFrequency * AnimalFrequencyMultiplier;
        _elephantHerdSpawnFrequency = ElephantHerdSpawnFrequency * AnimalFrequencyMultiplier;
        _lionSpawnFrequency = LionSpawnFrequency * AnimalFrequencyMultiplier;
        _coyoteSpawnFrequency = CoyoteSpawnFrequency * AnimalFrequencyMultiplier;
    }

    /// <summary>
    /// Picks herd sizes and carnivore permissions by tier. Below 10: one wildebeest. From 10 to 19:
    /// two wildebeest and one carnivore token. From 20 to 49: three wildebeest, one elephant and
    /// one token. From 50 up: five wildebeest, two elephants, and both lion and coyote on every
    /// timer.
    /// </summary>
    public void SetAnimalSpawnCriteria()
    {
        int diffLevel = LevelManager.Instance.DifficultyLevel;

        if (diffLevel >= 50)
        {
            _wildebeestCount = 5;
            _elephantCount = 2;
            _spawnCornivores = false;
            _spawnLion = true;
            _spawnCoyote = true;
        }
        else if (diffLevel >= 20)
        {
            _wildebeestCount = 3;
            _elephantCount = 1;
            _spawnCornivores = true;
            _spawnLion = false;
            _spawnCoyote = false;
        }
        else if (diffLevel >= 10)
        {
            _wildebeestCount = 2;
            _elephantCount = 0;
            _spawnCornivores = true;
            _spawnLion = false;
            _spawnCoyote = false;
        }
        else
        {
            _wildebeestCount = 1;
            _elephantCount = 0;
            _spawnCornivores = false;
            _spawnLion = false;
            _spawnCoyote = false;
        }
    }

    public void SpawnEnemy()
    {
    }

    /// <summary>
    /// One difficulty step. It raises the level only while it is below MaxDifficulty, but always
    /// refreshes periods and criteria. It then sets the camera offset from FixedSpeed after
    /// IncreaseDifficultyLevel has run, finding the camera by tag on each call.
    /// </summary>
    public void IncreaseDifficultyAndReadjustStuff()
    {
        if (LevelManager.Instance.DifficultyLevel < MaxDifficulty)
        {
            IncreaseDifficultyLevel();
        }
        AdjustAnimalSpawnFrequencies();
        SetAnimalSpawnCriteria();

        CameraController cam = GameObject.FindWithTag("MainCamera").GetComponent<CameraController>();
        cam.SetXOffset(_player.FixedSpeed);
    }

    /// <summary>
    /// Runs on every timer tick but spawns only when the carnivore token or the lion flag is set.
    /// </summary>
    public void SpawnLion()
    {
        if (_spawnCornivores || _spawnLion)
        {
            SetAnimalType(Animal.eAnimalName.Lion);
            SetAnimalSpawnRange(LionSpawnRangeLow, LionSpawnRangeHi);
            AnimalSpawnManager.SpawnAnimal(_animalName, _startingLane, _xAnimalPos, new Quaternion(0, 0, 0, 0));
            _spawnCornivores = false;
        }

        // Cancelling and rescheduling picks up the current _lionSpawnFrequency; without it, the
        // period fixed in Start would stay. Every spawner ends this way.
        CancelInvoke("SpawnLion");
        InvokeRepeating("SpawnLion", _lionSpawnFrequency, _lionSpawnFrequency);
    }

    /// <summary>
    /// Uses the same gate as SpawnLion, so whichever of the two runs first after the token is set
    /// consumes it.
    /// </summary>
    public void SpawnCoyote()
    {
        if (_spawnCornivores || _spawnCoyote)
        {
            SetAnimalType(Animal.eAnimalName.Coyote);
            SetAnimalSpawnRange(CoyoteeSpawnRangeLow, CoyoteeSpawnRangeHi);
            AnimalSpawnManager.SpawnAnimal(_animalName, _startingLane, _xAnimalPos, new Quaternion(0, 0, 0, 0));
            _spawnCornivores = false;
        }

        CancelInvoke("SpawnCoyote");
        InvokeRepeating("SpawnCoyote", _coyoteSpawnFrequency, _coyoteSpawnFrequency);
    }

    /// <summary>
    /// Places the player in the middle lane at x 10. Awake relies on this running before it reads
    /// the Player component.
    /// </summary>
    public void SpawnPlayer()
    {
        SetAnimalType(Animal.eAnimalName.Player);
        _startingLane = LevelManager.eThreeLane.MiddleLane;
        _xAnimalPos = 10.0f;
        AnimalSpawnManager.SpawnAnimal(_animalName, _startingLane, _xAnimalPos, new Quaternion(0,0,0,0));
    }

    /// <summary>
    /// Clamps the tier count to MaxElephantSpawnedInHerd, storing the clamped value back in the
    /// field. For example, a tier count of 2 with a maximum of 1 spawns one elephant. Each elephant
    /// gets its own random offset.
    /// </summary>
    private void SpawnElephantHerd()
    {
        if (_elephantCount >= MaxElephantSpawnedInHerd)
        {
            _elephantCount = MaxElephantSpawnedInHerd;
        }

        for (int i = 0; i < _elephantCount; i++)
        {
            SpawnLeftElephant();
        }

        CancelInvoke("SpawnElephantHerd");
        InvokeRepeating("SpawnElephantHerd", _elephantHerdSpawnFrequency, _elephantHerdSpawnFrequency);
    }

    /// <summary>
    /// Same clamp-and-loop as the elephant herd; each wildebeest also draws its own lane.
    /// </summary>
    private void SpawnWildeHerd()
    {
        if (_wildebeestCount >= MaxWildebeestSpawnedInHerd)
        {
            _wildebeestCount = MaxWildebeestSpawnedInHerd;
        }

        for (int i = 0; i < _wildebeestCount; i++)
        {
            SpawnLeftWildebeast();
        }

        CancelInvoke("SpawnWildeHerd");
        InvokeRepeating("SpawnWildeHerd", _wildeBeastHerdSpawnFrequency, _wildeBeastHerdSpawnFrequency);
    }

    private void SpawnLeftElephant()
    {
        SetAnimalType(Animal.eAnimalName.Elephant);
        SetAnimalLeftPosition();
        AnimalSpawnManager.SpawnAnimal(_animalName, _startingLane, _xAnimalPos, new Quaternion(0, 0, 0, 0));
    }

    private void SpawnLeftWildebeast()
    {
        SetAnimalType(Animal.eAnimalName.Wildebeest);
        SetAnimalLeftPosition();
        AnimalSpawnManager.SpawnAnimal(_animalName, _startingLane, _xAnimalPos, new Quaternion(0, 0, 0, 0));
    }

    /// <summary>
    /// Places the animal at an x below the player's. With the player at x 100 and a roll of 20, the
    /// offset is 30 + 20 = 50, so the animal spawns at x 50.
    /// </summary>
    private void SetAnimalLeftPosition()
    {
        CalcWildebeastOffset();
        _xPlayerPos = _player.transform.position.x;
        _xAnimalPos = _xPlayerPos - _xOffset;
        SetStartLane();
    }

    /// <summary>
    /// CalcAnimalName always yields Sheep, so the lane rule for sheep in SetStartLane applies here.
    /// </summary>
    private void SpawnRightSingleAnimalSheep()
    {
        SetAnimalType(CalcAnimalName());
        SetAnimalSpawnRange(SheepSpawnRangeLow, SheepSpawnRangeHi);
        AnimalSpawnManager.SpawnAnimal(_animalName, _startingLane, _xAnimalPos, new Quaternion(0, 0, 0, 0));

        CancelInvoke("SpawnRightSingleAnimalSheep");
        InvokeRepeating("SpawnRightSingleAnimalSheep", _sheepSpawnFrequency, _sheepSpawnFrequency);
    }

    private void SpawnRightSingleAnimalGazelle()
    {

        SetAnimalType(Animal.eAnimalName.Gazelle);
        SetAnimalSpawnRange(GazelleSpawnRangeLow, GazelleSpawnRangeHi);
        AnimalSpawnManager.SpawnAnimal(_animalName, _startingLane, _xAnimalPos, new Quaternion(0, 0, 0, 0));

        CancelInvoke("SpawnRightSingleAnimalGazelle");
        InvokeRepeating("SpawnRightSingleAnimalGazelle", _gazelleSpawnFrequency, _gazelleSpawnFrequency);
    }

    private void SpawnRightSingleAnimalIbex()
    {
        SetAnimalType(Animal.eAnimalName.Ibex);
        SetAnimalSpawnRange(IbexSpawnRangeLow, IbexSpawnRangeHi);
        AnimalSpawnManager.SpawnAnimal(_animalName, _startingLane, _xAnimalPos, new Quaternion(0, 0, 0, 0));

        CancelInvoke("SpawnRightSingleAnimalIbex");
        InvokeRepeating("SpawnRightSingleAnimalIbex", _ibexSpawnFrequency, _ibexSpawnFrequency);
    }

    /// <summary>
    /// Difficulty and player speed always step together here.
    /// </summary>
    private void IncreaseDifficultyLevel()
    {
        LevelManager.Instance.DifficultyLevel++;
        _player.IncreasePlayerSpeed();
    }

    /// <summary>
    /// Places the animal at an x above the player's. With the player at x 100 and a range of 10–20
    /// rolling 15, the offset is 45, so the animal spawns at x 145.
    /// </summary>
    private void SetAnimalSpawnRange(float rangeLo, float rangeHi)
    {
        CalcOffset(rangeLo, rangeHi);
        _xPlayerPos = _player.transform.position.x;
        _xAnimalPos = _xPlayerPos + _xOffset;
        SetStartLane();
    }

    /// <summary>
    /// The integer Random.Range excludes its upper bound, so the offset is a whole number from 30
    /// to 179.
    /// </summary>
    private void CalcWildebeastOffset()
    {
        int maxWWOffset = 150;
        _xOffset = 30;
        _xOffset += Random.Range(0, maxWWOffset);
    }

    /// <summary>
    /// The float Random.Range includes both bounds, so the offset lies in [30 + rangeLo, 30 +
    /// rangeHi].
    /// </summary>
    private void CalcOffset(float rangeLo, float rangeHi)
    {
        _xOffset = 30;
        _xOffset += Random.Range(rangeLo, rangeHi);
    }

    private Animal.eAnimalName CalcAnimalName()
    {
        return Animal.eAnimalName.Sheep;
    }

    private void SetAnimalType(Animal.eAnimalName type)
    {
        _animalName = type;
    }

    /// <summary>
    /// Only sheep and wildebeest get a lane here. For any other type, _startingLane keeps the value
    /// left by the previous spawn or by SpawnPlayer.
    /// </summary>
    private void SetStartLane()
    {
        if (_animalName == Animal.eAnimalName.Sheep)
        {
            //SHEEP LOGIC
            if (LevelManager.Instance.DifficultyLevel > 5)
            {
                // Above difficulty 5, sheep avoid the player's lane. A player in the top lane
                // sends the sheep to the bottom lane; a player in the middle lane sends it to top
                // or bottom with even odds. With the player in the bottom lane, no branch runs and
                // the lane stays as it was.
                if (_player.CurrentLane == LevelManager.eThreeLane.TopLane)
                {
                    _startingLane = LevelManager.eThreeLane.BottomLane;
                }
                else if (_player.CurrentLane == LevelManager.eThreeLane.MiddleLane)
                {
                    int random = Random.Range(0, 2);
                    switch (random)
                    {
                        case 0:
                            _startingLane = LevelManager.eThreeLane.TopLane;
                            break;
                        case 1:
                            _startingLane = LevelManager.eThreeLane.BottomLane;
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                // Random.Range(0, 3) yields 0 to 2, so all three lanes are equally likely and
                // default never runs.
                int random = Random.Range(0, 3);
                switch (random)
                {
                    case 0:
                        _startingLane = LevelManager.eThreeLane.TopLane;
                        break;
                    case 1:
                        _startingLane = LevelManager.eThreeLane.MiddleLane;
                        break;
                    case 2:
                        _startingLane = LevelManager.eThreeLane.BottomLane;
                        break;
                    default:
                        break;
                }
            }
        }
        else if (_animalName == Animal.eAnimalName.Wildebeest)
        {
            //WILDEBEEST LOGIC
            int random = Random.Range(0, 3);
            switch (random)
            {
                case 0:
                    _startingLane = LevelManager.eThreeLane.TopLane;
                    break;
                case 1:
                    _startingLane = LevelManager.eThreeLane.MiddleLane;
                    break;
                case 2:
                    _startingLane = LevelManager.eThreeLane.BottomLane;
                    break;
                default:
                    break;
            }
        }
    }
}
