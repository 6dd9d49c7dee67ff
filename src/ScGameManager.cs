/*
 * Keeps game state that outlives scene loads: one manager object persists through
 * DontDestroyOnLoad and holds flags, temporary save strings, cleared scene names, weapons and
 * keys. RequestLevelChange stores the player's save and an exit key in static fields before
 * loading the destination. Awake moves the player to the exit portal whose connectsTo matches that
 * key and, if a player save exists, loads it into the player.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Flags are stored as two lists kept at matching indices, so flagKeys[i] belongs to flagValues[i].
/// </summary>
public class ScGameManagerSave {
    public List<string> flagKeys;
    public List<bool> flagValues;

    public ScGameManagerSave() {
        flagKeys = new List<string>();
        flagValues = new List<bool>();
    }

}

public class ScGameManager : MonoBehaviour {
    public static ScGameManager instance;
    private Dictionary<string, bool> globalFlags;
    private Dictionary<string, bool> localFlags;
    /// <summary>
    /// Static, so the value survives scene loads. Until a level change sets it, MovePlayerToSpawn
    /// matches portals against this default.
    /// </summary>
    static string exitKey = "NewLevel";
    private Dictionary<string, string> tempSaves;
    /// <summary>
    /// Set by RequestLevelChange and read in Awake to restore the player's state.
    /// </summary>
    private static ScPlayerSave playerSave;
    private List<string> clearedLevels;
    private Dictionary<string, bool> weapons;
    private List<string> keys;
    private void Awake() {
        // A second manager destroys its own object, so the first remains the shared instance.
        if (instance == null) { print("setting instance"); instance = this; } else if (instance != this) {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
        MovePlayerToSpawn();
        SetWeapon("sword", true);
        if (playerSave != null) {
            GameObject.FindGameObjectWithTag("Player").GetComponent<ScPlayer>().LoadSave(playerSave);
        }
    }
    // Start is called before the first frame update
    void Start() {
        globalFlags = new Dictionary<string, bool>();
    }

    public void SetFlag(string s, bool value) {
        Debug.Log("Setting globalflag " + s + " to " + value);
        if (globalFlags == null) {
            globalFlags = new Dictionary<string, bool>();
        }
        globalFlags[s] = value;
    }

    public bool GetFlag(string s) {
        // An unknown flag is stored as false before being returned. Asking for a flag therefore
        // creates it, and GetSave will include it.
        if (globalFlags.ContainsKey(s)) {
            return globalFlags[s];
        } else {
            globalFlags[s] = false;
            return false;
        }
    }
    public string GetSave() {
        ScGameManagerSave saveObj = new ScGameManagerSave();
        foreach (KeyValuePair<string, bool> p in globalFlags) {
            saveObj.flagKeys.Add(p.Key);
            saveObj.flagValues.Add(p.Value);
        }
        return JsonUtility.ToJson(saveObj);

    }

    public void Load(string s) {
        ScGameManagerSave temp = JsonUtility.FromJson<ScGameManagerSave>(s);
        for (int i = 0; i < temp.flagKeys.Count; i++) {
            // Loaded values overwrite flags with the same key. Flags that are not in the save keep
            // their values.
            globalFlags[temp.flagKeys[i]] = temp.flagValues[i];
        }
    }

    public void AddTempSave(string key, string data) {
        if (tempSaves == null) {
            tempSaves = new Dictionary<string, string>();
        }
        tempSaves[key] = data;
    }

    public string GetTempSave(string key) {
        if (tempSaves == null) {
            tempSaves = new Dictionary<string, string>();
        }
        if (tempSaves.ContainsKey(key)) {
            return tempSaves[key];
        }
        return "";
    }

    public void RequestLevelChange(string dest, string ek) {
        // Either spelling of none cancels the change, so an exit can exist without a destination.
        if (dest == "none" || dest == "None") { return; }
        exitKey = ek;
        print("Moving level to " + dest + " with exit key " + exitKey);
        playerSave = GameObject.FindGameObjectWithTag("Player").GetComponent<ScPlayer>().GetSave();
        print(playerSave);
        SceneManager.LoadScene(dest);
    }

    public void MovePlayerToSpawn() {
        GameObject[] portals = GameObject.FindGameObjectsWithTag("Exit");
        foreach (GameObject p in portals) {
            string entryKey = p.GetComponent<ScExitScript>().connectsTo;
            print("entrykey:" + entryKey + " exitkey:" + exitKey);
            // Every matching portal moves the player, so with duplicate keys the last one found
            // wins. The player keeps its own z and is then offset 0.34 units along the portal's up
            // direction.
            if (entryKey == exitKey) {
                GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(p.transform.position.x, p.transform.position.y, GameObject.FindGameObjectWithTag("Player").transform.position.z);
                GameObject.FindGameObjectWithTag("Player").transform.position += p.transform.up * .34f;
            }
        }
    }


    public bool IsLevelCleared() {
        if (clearedLevels == null) { clearedLevels = new List<string>(); }
        // Cleared state is kept per scene name, so a scene that is loaded again is still cleared.
        return clearedLevels.Contains(SceneManager.GetActiveScene().name);
    }

    public void SetLevelCleared(bool val = true) {
        if (clearedLevels == null) { clearedLevels = new List<string>(); }
        if (val) {
            // The check keeps each name in the list at most once, so the single Remove below fully
            // un-clears the scene.
            if (!IsLevelCleared()) { clearedLevels.Add(SceneManager.GetActiveScene().name); }
        } else {
            if (clearedLevels.Contains(SceneManager.GetActiveScene().name)) {
                print("Unclearing Level");
                clearedLevels.Remove(SceneManager.GetActiveScene().name);
            }
        }
    }


    public void SetWeapon(string k, bool val) {
        if (weapons == null) {
            weapons = new Dictionary<string, bool>();
        }
        weapons[k] = val;
    }

    public bool HasWeapon(string k) {
        if (weapons == null) {
            weapons = new Dictionary<string, bool>();
        }
        // A weapon counts only if it is present and set true; Awake grants the sword.
        return weapons.ContainsKey(k) && weapons[k];
    }

    public void AddKey(string k) {
        if (keys == null) {
            keys = new List<string>();
        }
        // A key may be added more than once. HasKey only tests presence, so duplicates change
        // nothing.
        keys.Add(k);
    }
    public bool HasKey(string k) {
        if (keys == null) {
            keys = new List<string>();
        }
        return keys.Contains(k);
    }

}
