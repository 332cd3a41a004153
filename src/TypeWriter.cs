/*
 * Types out a level briefing one character at a time. Start chooses the message from the loaded
 * cutscene scene name or the saved "level" preference, clears the Text, and starts a coroutine.
 * The coroutine adds one character at a time, plays an optional click sound, and waits letterPause
 * seconds between characters.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TypeWriter : MonoBehaviour
{
    public float letterPause = 0.2f;
    public AudioClip typeSound1;
    public string message;
    public Text textComp;
    public float StartTimer;



    void Awake()
    {
        if (PlayerPrefs.GetInt("ads") == 0)
        {
        }

    }
  
    void Start()
    {
        if (PlayerPrefs.GetInt("ads") == 0)
        {
        }
        // If no scene name or "level" value matches, message keeps the value set in the inspector.
        if (Application.loadedLevelName == "GamePlay1nCut")
        {
            message = "Enemy helicopters are approaching your city,\n I am sending you their location destroy them before they will do any serious damage.";
        }
        else if (Application.loadedLevelName == "GamePlay2nCut")
        {
            message = "enemy is entered in our base, we are under attack.\n Take off quickly and save our base from their attack.";
        }
        else if (Application.loadedLevelName == "GamePlay3nCut")
        {
            message = "We have some intruders in our city, they came with their tank force \n as well as with helicopter fleet. Ruin their plans so that they will never do it again.";
        }
        else if (Application.loadedLevelName == "GamePlay4nCut")
        {
            message = "Eliminate enemy supply center from the island nearby your location.\n But be aware of their defensive tactics. They installed Anti-aircraft guns\n as well as their destroyers and gunship boats are patrolling all around that island.";
        }
        else if (Application.loadedLevelName == "GamePlay5nCut")
        {
            message = "Your Primary Target is to destroy Enemy Command and Control center.\n This is one of the most crucial mission because enemy's defensive approach is very high now,\n so you have to be careful.";
        }
        else if (PlayerPrefs.GetString("level") == "Scene6d")
        {
            message = "2 enemy fighter jets are approaching towards your base to attack. \nFail their attack by taking off from your base quickly.";
        }
        textComp.text = string.Empty;
        StartCoroutine(TypeText());
    }

    void Update()
    {

    }

    IEnumerator TypeText()
    {
        // Each letter waits one frame plus letterPause in scaled time, so at the default 0.2 s a
        // 100-character message takes at least 20 s.
        foreach (char letter in message.ToCharArray())
        {
            textComp.text += letter;
            if (typeSound1)
                AudioSource.PlayClipAtPoint(typeSound1, Camera.main.transform.position, PlayerPrefs.GetFloat("sound") / 6f);
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }
    }
}
