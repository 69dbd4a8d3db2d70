/*
 * Holds the horse's persistent state (appearance, stats, rank, bubbles, food stock and tutorial
 * progress) on an object kept across scenes. On Start it loads the ES2 save if an "exists" key is
 * present, otherwise it builds fresh defaults; either way it then saves at once. Each stat
 * increase clamps the stat to levelCap percent of that stat's cap and saves. Update recomputes
 * levelCap and health every frame. The other scripts here find it by the object name "PlayerData".
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// One food type. Only its amount is written to the save.
/// </summary>
[System.Serializable]
public class FoodStuff
{
    public string name;
    public int amount;
    public float value;

    public GameObject particles;
}

public class PlayerData : MonoBehaviour {

    /// <summary>
    /// Indexed by rank in setLevelCap, so it needs an entry for every reachable rank. Each entry
    /// acts as a percentage of the stat caps.
    /// </summary>
    public int[] levelCaps = new int[0];
    public Texture[] skinTextures;
    public Texture[] hairTextures;
    public Texture[] dirtTextures;

    public string[] firstNames;
    public string[] lastNames;

    public int skinId;
    public int hairId;

    public bool horn;

    public float food;
    public float fit;
    public float clean;
    public float love;

    /// <summary>
    /// Base caps. A stat's effective maximum is levelCap percent of its cap.
    /// </summary>
    public float foodCap = 30;
    public float cleanCap = 30;
    public float fitCap = 30;
    public float loveCap = 10;

    public float health = 1;

    /// <summary>
    /// When true, this instance destroys itself on the next scene load.
    /// </summary>
    public bool dummy;

    public bool inWorld = true;

    /// <summary>
    /// Set to now on each save and in processUpdate, and stored as a string under "lastUpdateTime".
    /// </summary>
    private DateTime lastUpdateTime;

    public string horseName;

    public DateTime bornTime;

    public int rank;
    public int levelCap;

    /// <summary>
    /// The field starts at 50, but new save data sets 20.
    /// </summary>
    public int bubbles = 50;

    public FoodStuff[] foodStuffs;

    public List<int> availableSkins = new List<int>();
    public List<int> availableHair = new List<int>();
    public List<int> availableSpecials = new List<int>();

    public int tutId;

    /// <summary>
    /// Nothing in this class clears it, so bornTime is stamped with now on every Start. Neither
    /// value is saved.
    /// </summary>
    public bool firstRun = true;

    public void Start()
    {
        DontDestroyOnLoad(this.gameObject);

        checkForSavedData();
        setComponents();
        processUpdate();
    }

    public void checkForSavedData()
    {
        // Saving right after a load refreshes the stored timestamp, so the next load measures time
        // from this session.
        if (ES2.Exists("exists"))
        {
            loadLocalData();
            saveLocalData();
        }
        else
        {
            createNewSaveData();
            saveLocalData();
        }

    }

    public void createNewSaveData()
    {
        UnityEngine.Debug.Log("PlayerData : create new save data");

        food = 0;
        clean = 0;
        fit = 0;
        love = 0;
        health = 0;

        skinId = 0;
        hairId = 0;

        rank = 0;

        bubbles = 20;

        horseName = generateNewName();


        // Needs at least four foodStuffs. A new player starts with 2 of the first food and 1 of
        // the second.
        foodStuffs[0].amount = 2;
        foodStuffs[1].amount = 1;
        foodStuffs[2].amount = 0;
        foodStuffs[3].amount = 0;

        tutId = 0;

        // Removes the old keys; both callers here then call saveLocalData, which writes them
        // again.
        ES2.Delete("exists");
        ES2.Delete("lastUpdateTime");
    }

    public void clearSaveData()
    {
        createNewSaveData();
        saveLocalData();
    }

    public void saveLocalData()
    {
        // The timestamp goes out via DateTime.ToString and comes back via DateTime.Parse, both
        // using the current culture.
        lastUpdateTime = System.DateTime.Now;


        ES2.Save("true", "exists");
        ES2.Save(lastUpdateTime.ToString(), "lastUpdateTime");

        // The save holds food amounts, bubbles, the four stats, name, rank and tutId. Skin, hair,
        // horn, health and the unlock lists are not stored.
        ES2.Save(foodStuffs[0].amount, "food_0_amount");
        ES2.Save(foodStuffs[1].amount, "food_1_amount");
        ES2.Save(foodStuffs[2].amount, "food_2_amount");
        ES2.Save(foodStuffs[3].amount, "food_3_amount");

        ES2.Save(bubbles, "bubbles_amount");

        ES2.Save(food, "food");
        ES2.Save(fit, "fit");
        ES2.Save(clean, "clean");
        ES2.Save(love, "love");

        ES2.Save(horseName, "horseName");

        ES2.Save(rank, "rank");

        ES2.Save(tutId, "tutId");

        UnityEngine.Debug.Log("game saved @ " + lastUpdateTime.ToString());
    }

    public void loadLocalData()
    {
        string str = ES2.Load<string>("lastUpdateTime");

        DateTime loadDateTime = DateTime.Parse(str);
        TimeSpan timeDiff = System.DateTime.Now - loadDateTime;

        // Elapsed time since the last save, measured in units of Utils.HOUR.
        float hoursDiff = (float)(timeDiff.TotalSeconds / Utils.HOUR);

        foodStuffs[0].amount = ES2.Load<int>("food_0_amount");
        foodStuffs[1].amount = ES2.Load<int>("food_1_amount");
        foodStuffs[2].amount = ES2.Load<int>("food_2_amount");
        foodStuffs[3].amount = ES2.Load<int>("food_3_amount");

        bubbles = ES2.Load<int>("bubbles_amount");

        food = ES2.Load<float>("food");
        fit = ES2.Load<float>("fit");
        clean = ES2.Load<float>("clean");
        love = ES2.Load<float>("love");

        horseName = ES2.Load<string>("horseName");

        rank = ES2.Load<int>("rank");

        tutId = ES2.Load<int>("tutId");

        // The four stats are halved once at most, however long the absence: 24 units or 100 both
        // take food from 20 to 10.
        if (hoursDiff >= 24)
        {
            food *= 0.5f;
            clean *= 0.5f;
            fit *= 0.5f;
            love *= 0.5f;
        }
    }

    public void setComponents()
    {
        if (firstRun)
            bornTime = System.DateTime.Now;

    }

    public string generateNewName()
    {
        int firstIndex = UnityEngine.Random.Range(0, firstNames.Length);
        int lastIndex = UnityEngine.Random.Range(0, lastNames.Length);

        string firstName = firstNames[firstIndex];
        string lastName = lastNames[lastIndex];

        return firstName + " " + lastName;
    }
    public void Update()
    {
        // setLevelCap runs before updateStats, so levelCap follows a rank change within the same
        // frame.
        setLevelCap();
        updateStats();
    }

    public void updateStats()
    {
        // health is the plain sum of the four stats.
        health = clean + fit + food + love;
    }

    public void setLevelCap()
    {
        // rank must stay below levelCaps.Length; rank 0 reads levelCaps[0].
        levelCap = levelCaps[rank];
    }


    public void setNewSkinId(int skinIdToUse)
    {
        skinId = skinIdToUse;
    }

    public void setNewHairId(int hairIdToUse)
    {
        hairId = hairIdToUse;
    }

    public Texture getHairTexture()
    {
        return hairTextures[hairId];
    }

    public Texture getSkinTexture()
    {
        return skinTextures[skinId];
    }
    public Texture getDirtTexture()
    {
        // Dirt is picked by skinId, so dirtTextures needs one entry per skin.
        return dirtTextures[skinId];
    }

    /// <summary>
    /// Unity calls this after a scene loads; a dummy instance destroys itself.
    /// </summary>
    public void OnLevelWasLoaded(int level)
    {
        if (dummy)
            Destroy(this.gameObject);
    }

    public void increaseFood(float val)
    {
        // Example: levelCap 50 and foodCap 30 give max 15, so food 12 plus 5 is clamped to 15.
        // Only the top is clamped; a negative val lowers food with no floor.
        float max = (levelCap / 100f) * foodCap;

        food += val;
        food = Mathf.Min(food, max);

        UnityEngine.Debug.Log("PlayerData : increase food level by " + val);
        saveLocalData();
    }

    public void increaseClean(float val)
    {
        float max = (levelCap / 100f) * cleanCap;

        clean += val;
        clean = Mathf.Min(clean, max);

        UnityEngine.Debug.Log("PlayerData : increase clean level by " + val);
        saveLocalData();
    }

    public void increaseFit(float val)
    {
        float max = (levelCap / 100f) * fitCap;

        fit += val;
        fit = Mathf.Min(fit, max);

        UnityEngine.Debug.Log("PlayerData : increase fit level by " + val);
        saveLocalData();
    }

    public void increaseLove(float val)
    {
        float max = (levelCap / 100f) * loveCap;

        love += val;
        love = Mathf.Min(love, max);

        UnityEngine.Debug.Log("PlayerData : increase love level by " + val);
        saveLocalData();
    }

    public void processUpdate()
    {
        lastUpdateTime = System.DateTime.Now;
    }


    public void giveRandomUnlock()
    {
        // Integer Random.Range excludes the upper bound, so this unlocks skin 0 or 1. Repeats add
        // duplicate entries.
        int randVal = UnityEngine.Random.Range(0, 2);
        unlockSkin(randVal);
    }

    public void unlockSkin(int skinId)
    {
        availableSkins.Add(skinId);
    }

    public bool hasSkin(object skinId)
    {
        // The argument is unboxed to int before the lookup.
        int tempId = availableSkins.IndexOf((int)skinId);

        bool retVal;

        if (tempId == -1)
            retVal = false;
        else
            retVal = true;


        return retVal;
    }


    public bool hasHair(int hairId)
    {
        int tempId = availableHair.IndexOf(hairId);

        bool retVal;

        if (tempId == -1)
            retVal = false;
        else
            retVal = true;


        return retVal;
    }

    public bool hasSpecial(int specialId)
    {
        int tempId = availableSpecials.IndexOf(specialId);

        bool retVal;

        if (tempId == -1)
            retVal = false;
        else
            retVal = true;


        return retVal;
    }

    public void selectSpecial(int specialId)
    {
        // Only id 0 (the horn) toggles anything; any id still refreshes the horse.
        if (specialId == 0)
        {
            if (horn)
                horn = false;
            else
                horn = true;
        }

        refreshHorse();
    }

    public void refreshHorse()
    {
        GameObject horse = GameObject.Find("Horse");
        // Needs an object named "Horse". Each component below it with a refresh method, such as
        // SpecialCustomiser, re-reads the state.
        horse.BroadcastMessage("refresh");
    }

    public bool isHorseDirty()
    {
        // Dirty while clean is below its full cap for this level. With levelCap 50 and cleanCap
        // 30, clean 14 is dirty and 15 is not.
        float dirtyValue = levelCap / 100f * cleanCap;

        bool retVal;

        if (clean < dirtyValue)
            retVal = true;
        else
            retVal = false;


        return retVal;
    }


    /// <summary>
    /// Does not save; the new rank and zeroed stats persist only when a later save runs.
    /// </summary>
    public void levelUp()
    {
        //reset all values
        UnityEngine.Debug.Log("RESET VALUES ON LEVEL UP");
        fit = 0;
        clean = 0;
        food = 0;
        love = 0;

        rank++;
    }

    public void tutorialStepComplete()
    {
        // tutId 0 marks a first play for NewbiePanel. Each completed step moves it on and saves at
        // once.
        tutId++;
        saveLocalData();
    }
}
