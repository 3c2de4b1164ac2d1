/*
 * Keeps game state across scene loads: level and zombie counts, story flags, the chosen character
 * and a high score stored in PlayerPrefs. Its private handlers have no direct callers here and
 * match Unity message names, so other objects drive it through SendMessage or BroadcastMessage.
 * LevelStart behaves differently on the first call after a reset. Die and Win save a larger zombie
 * count before loading another scene.
 */
using UnityEngine;

public class Data : MonoBehaviour
{
    public GameObject cs;
    public bool note;
    public bool news;
    public bool mom;
    public int levelCount;
    public int zombieCount;


    public GameObject data;
    public string character = "ChooseCharacter";
    public bool firstStart = true;
    public int HighScore;


    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.HasKey("HighScore"))
        {
            HighScore = PlayerPrefs.GetInt("HighScore");
        }
        else
        {
            // Creating the key here means the checks in Die and Win pass once Start has run.
            PlayerPrefs.SetInt("HighScore", 0);
        }

    }

    void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
        data = GameObject.Find("DataKeeper");
    }
    void LevelStart()
    {
        cs = GameObject.Find("CharacterSpawn");
        // Only the first level after a reset spawns the character and counts a level; later calls
        // remove the bus and play the second track.
        if (firstStart == true)
        {
            cs.SendMessage("Spawn", SendMessageOptions.DontRequireReceiver);
            firstStart = false;
            BroadcastMessage("addLevel", SendMessageOptions.DontRequireReceiver);
            GameObject.Find("OuyaGameObject").SendMessage("Audio1", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            Destroy(GameObject.Find("bus"));
            GameObject.Find("OuyaGameObject").SendMessage("Audio2", SendMessageOptions.DontRequireReceiver);
        }

    }


    void Note()
    {

        if (note == false)
        {
            note = true;
            GameObject.Find("Note").renderer.enabled = true;
        }
        else
        {
            note = false;
            GameObject.Find("Note").renderer.enabled = false;
        }

    }


    void charSelect(string name)
    {

        character = name;



    }



    void addLevel()
    {
        levelCount++;

    }

    void gotMumz()
    {
        mom = true;
    }

    void zombieKill()
    {


      
        zombieCount += 1;
        // The integer overload of Random.Range excludes its maximum, so pitch is 1 or 2.
        audio.pitch = Random.Range(1,3);
        audio.Play();
    }

    void Reset()
    {
        firstStart = true;
        levelCount = 0;
        zombieCount = 0;
        BroadcastMessage("levelReset", SendMessageOptions.DontRequireReceiver);
    }


      void Die()
    {
        if (PlayerPrefs.HasKey("HighScore"))
        {

            if (zombieCount > HighScore)
            {
                PlayerPrefs.SetInt("HighScore", zombieCount);
                HighScore = zombieCount;
                PlayerPrefs.Save();
            }
        }
        Destroy(GameObject.FindGameObjectWithTag("Player"));
        Destroy(GameObject.FindGameObjectWithTag("OuyaGO"));
        Destroy(GameObject.Find("PlayerGUI"));
        // A death loads scene index 4, while Win loads index 5.
        Application.LoadLevel(4);

    }

    void Win()
    {
        if (PlayerPrefs.HasKey("HighScore"))
        {

            if (zombieCount > HighScore)
            {
                PlayerPrefs.SetInt("HighScore", zombieCount);
                HighScore = zombieCount;
                PlayerPrefs.Save();
            }
        }
        Destroy(GameObject.Find("PlayerGUI"));
        // Calling addLevel directly counts the finished level before scene 5 loads.
        addLevel();
        Application.LoadLevel(5);

    }
}
